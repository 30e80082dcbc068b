/*
 * Tests club money, player development and stadium prices on games built by TestGame, each test
 * taking a club of the first country by its index. The salary check builds its expected deduction
 * from the squad itself. The development check compares against PlayerValues, so both stay tied to
 * those rules.
 */
using System;
using System.Linq;
using FanStoss.Objects.Club;
using FanStoss.Objects.ClubArea;
using FanStoss.Objects.Humans;
using Xunit;

namespace FanStoss.Tests
{
    public class ClubTests
    {
        [Fact]
        public void FinancesPaySalaryAndMoney()
        {
            Club Club = TestGame.Create().Planet.Countries[0].GetClub(3);
            long Money = Club.Finances.Current;

            Club.Finances.PaySalary();
            // Expected deduction: each filled slot's yearly Salary is divided by 12 with integer
            // division before summing, so a salary of 50000 contributes 4166.
            long Salary = Club.FirstTeam.PlayerPool.AllPlayers.Where(Player => Player != null).Sum(Player => Player.Salary / 12);
            Assert.True(Salary > 0);
            Assert.Equal(Money - Salary, Club.Finances.Current);

            Money = Club.Finances.Current;
            // Paying one more than the balance throws NotEnoughMoneyException and leaves the
            // balance as it was; paying exactly the balance brings it to 0.
            Assert.Throws<NotEnoughMoneyException>(() => Club.Finances.PayMoney(Money + 1));
            Assert.Equal(Money, Club.Finances.Current);
            Club.Finances.PayMoney(Money);
            Assert.Equal(0, Club.Finances.Current);
        }

        [Fact]
        public void PlayersDevelopAfterAMatchAndOnADayWithout()
        {
            PlayerPool PlayerPool = TestGame.Create().Planet.Countries[0].GetClub(5).FirstTeam.PlayerPool;
            PlayerPool.SetBestRegularPlayers();
            Player Regular = PlayerPool.RegularPlayers[9];
            Player Rest = PlayerPool.RestPlayers.First(Player => Player != null);
            byte RegularStamina = Regular.Stamina, RestStamina = Rest.Stamina, RestPraxis = Rest.Playpraxis;

            // true means a match day. A regular must lose 12 to 16 stamina and end with Playpraxis
            // 100. A rest player gains at most 2 stamina, capped at 100, and keeps its Playpraxis.
            PlayerPool.CalculateNewPlayerValues(true);
            Assert.InRange(Regular.Stamina, RegularStamina - 16, RegularStamina - 12);
            Assert.Equal(100, Regular.Playpraxis);
            Assert.InRange(Rest.Stamina, RestStamina, Math.Min(100, RestStamina + 2));
            Assert.Equal(RestPraxis, Rest.Playpraxis);

            byte DailyForm = Regular.DailyForm, BasicForm = Regular.BasicForm, Stamina = Regular.Stamina;
            // false means a day without a match. BasicForm must equal CalculateBasicForm of the
            // old daily and basic form. DailyForm must land within 5 of the mean of the old daily
            // form and the new basic form, so 80 and 90 allow 80 to 90.
            PlayerPool.CalculateNewPlayerValues(false);
            Assert.Equal(new PlayerValues.PlayerValues().CalculateBasicForm(DailyForm, BasicForm), Regular.BasicForm);
            Assert.InRange(Regular.DailyForm, (DailyForm + Regular.BasicForm) / 2 - 5, (DailyForm + Regular.BasicForm) / 2 + 5);
            Assert.InRange(Regular.Stamina, Stamina, Stamina + 2);
            Assert.Equal(100, Regular.Playpraxis);
        }

        [Fact]
        public void StadiumPriceCategories()
        {
            Stadium Stadium = TestGame.Create(false).Planet.Countries[0].GetClub(0).FirstTeam.Stadium;
            Assert.Equal("Hafenstadion", Stadium.Name);
            Assert.Equal(18000u, Stadium.Capacity);

            for (byte Categorie = 0; Categorie < 4; Categorie++)
                Stadium.setPriceCategorie(Categorie, (byte)(10 + Categorie));
            for (byte Categorie = 0; Categorie < 4; Categorie++)
                Assert.Equal(10 + Categorie, Stadium.getPrice(Categorie));
            // Price categories run from 0 to 3, so index 4 is out of range both for setting and
            // for reading a price.
            Assert.Throws<ArgumentOutOfRangeException>(() => Stadium.setPriceCategorie(4, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Stadium.getPrice(4));
        }
    }
}
