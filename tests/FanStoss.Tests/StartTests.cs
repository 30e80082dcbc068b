/*
 * Checks the fixtures of a freshly prepared game and a user taking over a club.
 */
using System.Collections.Generic;
using System.Linq;
using FanStoss.Competitions.League;
using FanStoss.Game;
using FanStoss.Objects.Club;
using FanStoss.Objects.Humans;
using FanStoss.Objects.Matches;
using Xunit;

namespace FanStoss.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewGameGetsFixturesWithFreeRoundsForOddLeague()
        {
            Logic Logic = TestGame.Create();
            // League 0 of the second division has 5 clubs. A 6-slot plan has 5 rounds, and playing
            // it twice gives the 10 match days.
            League League = Logic.Planet.Countries[0].GetLeague(2, 0);

            Assert.Equal(5, League.Size);
            Assert.Equal(10, League.MatchDays.Count);
            Assert.Same(League.MatchDays[0], League.NextMatchDay);
            List<Match> AllMatches = new List<Match>();
            foreach (MatchDay MatchDay in League.MatchDays)
            {
                // Each match day has two real matches and one free match, whose Home is the
                // resting club.
                Assert.Equal(2, MatchDay.MatchList.Count(Match => !Match.IsFreeFromPlay));
                Match Free = Assert.Single(MatchDay.MatchList, Match => Match.IsFreeFromPlay);
                Assert.NotNull(Free.Home);
                AllMatches.AddRange(MatchDay.MatchList);
            }
            foreach (Team Team in League.Teams)
            {
                // Over the season each club rests twice and hosts every other club exactly once.
                Assert.Equal(2, AllMatches.Count(Match => Match.IsFreeFromPlay && Match.Home == Team));
                foreach (Team Other in League.Teams.Where(Other => Other != Team))
                    Assert.Equal(1, AllMatches.Count(Match => Match.Home == Team && Match.Guest == Other));
            }
            // This first-division league has no free matches, only two matches per match day.
            Assert.All(Logic.Planet.Countries[0].GetLeague(1, 0).MatchDays, MatchDay => Assert.Equal(2, MatchDay.MatchList.Count));
        }

        [Fact]
        public void UserTakesOverClub()
        {
            Logic Logic = TestGame.Create();
            Club Club = Logic.Planet.Countries[0].GetClub(4);
            User User = new User("Max", "Mustermann", Gender.Male, new System.DateTime(1980, 1, 1));
            // InGame stays false until a user is added to the game.
            Assert.False(Logic.InGame());

            User.ChangeManagedTeam(Club);
            User.ChangeTrainedTeam(Club.FirstTeam);
            Logic.AddUser(User);

            Assert.True(Logic.InGame());
            Assert.Same(Club, User.ManagedClub);
            // The user's country and league follow from the managed club and its first team.
            Assert.Same(Club.Country, User.Country);
            Assert.Same(Logic.Planet.Countries[0], User.Country);
            Assert.Same(Club.FirstTeam.League, User.League);
            Assert.Equal(5, User.League.Size);
        }
    }
}
