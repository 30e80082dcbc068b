/*
 * Tests buying from and selling to the transfer market, whose list holds 1000 players at the
 * start. It also checks that a failed buy leaves money, squad and list untouched.
 */
using System;
using System.Linq;
using FanStoss.Game;
using FanStoss.Objects.Club;
using FanStoss.Objects.Humans;
using Xunit;

namespace FanStoss.Tests
{
    public class TransfermarketTests
    {
        [Fact]
        public void BuyThenSellMovesPlayerAndMoney()
        {
            Logic Logic = TestGame.Create();
            Team Team = Logic.Planet.Countries[0].GetClub(0).FirstTeam;
            Transfermarket Market = Logic.Transfermarket;
            Player Player = Market.Players[3];
            // The club is first given the market value, so the purchase cannot fail for lack of
            // money; the balance is read afterwards.
            Team.Club.Finances.GetMoney(Player.Marketvalue);
            long Money = Team.Club.Finances.Current;

            Market.BuyPlayer(3, Team);

            Assert.DoesNotContain(Player, Market.Players);
            Assert.Equal(999, Market.PlayersOnListCount);
            Assert.Contains(Player, Team.PlayerPool.AllPlayers);
            Assert.Same(Team, Player.Team);
            Assert.Equal(Money - Player.Marketvalue, Team.Club.Finances.Current);

            // Selling takes the player's slot in AllPlayers as a byte and pays back the market
            // value, restoring the balance from before the buy.
            Market.SellPlayer(Convert.ToByte(Array.IndexOf(Team.PlayerPool.AllPlayers, Player)), Team);

            Assert.Contains(Player, Market.Players);
            Assert.DoesNotContain(Player, Team.PlayerPool.AllPlayers);
            Assert.Null(Player.Team);
            Assert.Equal(Money, Team.Club.Finances.Current);
        }

        [Fact]
        public void FailedBuyChangesNothing()
        {
            Logic Logic = TestGame.Create();
            Transfermarket Market = Logic.Transfermarket;
            // Picks the index of the first player worth more than a million, so a club left with
            // 1000 cannot afford him.
            ushort Index = Convert.ToUInt16(Enumerable.Range(0, 1000).First(i => Market.Players[i].Marketvalue > 1000000));
            Player Player = Market.Players[Index];

            Team Poor = Logic.Planet.Countries[0].GetClub(8).FirstTeam;
            Poor.Club.Finances.PayMoney(Poor.Club.Finances.Current - 1000);
            Assert.Throws<NotEnoughMoneyException>(() => Market.BuyPlayer(Index, Poor));
            Assert.Equal(1000, Poor.Club.Finances.Current);
            Assert.Equal(18, Poor.PlayerPool.CountAllPlayers);

            Team Full = Logic.Planet.Countries[0].GetClub(0).FirstTeam;
            while (Full.PlayerPool.CountAllPlayers < PlayerPool.PlayerPoolSize)
                Full.PlayerPool.Add(new Player("Max", "Muster", Gender.Male, Player.FieldPositions.Forward, 50));
            // The full club gets the market value, so only the full squad can make this buy fail,
            // and the balance must stay as it was.
            Full.Club.Finances.GetMoney(Player.Marketvalue);
            long Money = Full.Club.Finances.Current;
            Assert.Throws<FullPlayerPoolException>(() => Market.BuyPlayer(Index, Full));
            Assert.Equal(Money, Full.Club.Finances.Current);

            // The player stays at the same index with no team, and the list keeps all 1000.
            Assert.Same(Player, Market.Players[Index]);
            Assert.Equal(1000, Market.PlayersOnListCount);
            Assert.Null(Player.Team);
        }
    }
}
