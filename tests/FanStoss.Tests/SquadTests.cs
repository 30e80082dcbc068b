/*
 * Tests line-up selection, stake strength after a match, and the ordering of a squad as players
 * are added and removed. AssertSorted defines the order: filled slots come first, sorted by field
 * position and, within a position, by Surname.
 */
using System.Linq;
using FanStoss.Objects.Club;
using FanStoss.Objects.Humans;
using Xunit;

namespace FanStoss.Tests
{
    public class SquadTests
    {
        [Fact]
        public void TrainerSetsUpTheBestLineUp()
        {
            Team Team = TestGame.Create().Planet.Countries[0].GetClub(0).FirstTeam;
            // The line-up is set through the team's trainer, which must be exactly a Trainer that
            // points back to this team.
            Trainer Trainer = Assert.IsType<Trainer>(Team.Trainer);
            Assert.Same(Team, Trainer.TrainedTeam);

            Trainer.SetLineUp();

            PlayerPool PlayerPool = Team.PlayerPool;
            Assert.True(PlayerPool.IsCompleteLineUp());
            // The starters form a 1-3-4-3 line-up of eleven: one goalkeeper, three defenders, four
            // midfielders and three forwards.
            Assert.Equal(new[] { 1, 3, 4, 3 }, new[] { Player.FieldPositions.Goalkeeper, Player.FieldPositions.Defense, Player.FieldPositions.Midfield, Player.FieldPositions.Forward }
                .Select(Position => PlayerPool.RegularPlayers.Count(Player => Player.FieldPosition == Position)));
            Assert.All(PlayerPool.RegularPlayers, Player => Assert.Equal(Player.PlayerPoolStati.Regular, Player.PlayStatus));
            foreach (Player Rest in PlayerPool.RestPlayers.Where(Player => Player != null))
            {
                Assert.Equal(Player.PlayerPoolStati.None, Rest.PlayStatus);
                // No rest player may be stronger than a starter in the same position.
                Assert.All(PlayerPool.RegularPlayers.Where(Player => Player.FieldPosition == Rest.FieldPosition), Regular => Assert.True(Regular.StakeStrength >= Rest.StakeStrength));
            }
            Assert.True(PlayerPool.StakeStrengthRegular > 0);
        }

        [Fact]
        public void StakeStrengthFollowsTheFormAfterAMatch()
        {
            Team Team = TestGame.Create().Planet.Countries[0].GetClub(1).FirstTeam;
            Team.PlayerPool.SetBestRegularPlayers();
            Player Player = Team.PlayerPool.RegularPlayers[5];
            float Before = Player.StakeStrength;

            Team.PlayerPool.CalculateNewPlayerValues(true);

            // The match lowers stamina. The stored stake strength must equal a fresh calculation
            // from the player's current values, so it is recomputed rather than kept.
            Assert.True(Player.StakeStrength < Before);
            Assert.Equal(new PlayerValues.PlayerValues().CalculateStakeStrength(Player.BasicStrength, Player.DailyForm, Player.BasicForm, Player.Motivation, Player.Playpraxis, Player.Stamina), Player.StakeStrength);
        }

        [Fact]
        public void SortAddAndRemoveKeepTheSquadInOrder()
        {
            PlayerPool PlayerPool = TestGame.Create().Planet.Countries[0].GetClub(2).FirstTeam.PlayerPool;
            PlayerPool.Sort();
            // The pool holds 18 players, and both arrays are checked because each must be sorted
            // on its own.
            AssertSorted(PlayerPool.AllPlayers, 18);
            AssertSorted(PlayerPool.RestPlayers, 18);

            Player Bought = new Player("Aaron", "Zander", Gender.Male, Player.FieldPositions.Defense, 50);
            PlayerPool.Add(Bought);
            AssertSorted(PlayerPool.AllPlayers, 19);
            AssertSorted(PlayerPool.RestPlayers, 19);
            // The new player is placed by the sort rather than appended: it is expected at index
            // 2, not at the end.
            Assert.Same(Bought, PlayerPool.AllPlayers[2]);

            Player Sold = PlayerPool.AllPlayers[7];
            PlayerPool.Remove(Sold);
            AssertSorted(PlayerPool.AllPlayers, 18);
            AssertSorted(PlayerPool.RestPlayers, 18);
            Assert.DoesNotContain(Sold, PlayerPool.AllPlayers);
            Assert.Throws<PlayerNotInPlayerPoolException>(() => PlayerPool.Remove(Sold));

            // Filling up to PlayerPoolSize makes the next Add throw FullPlayerPoolException, even
            // for a player that was in the pool before.
            while (PlayerPool.CountAllPlayers < PlayerPool.PlayerPoolSize)
                PlayerPool.Add(new Player("Max", "Muster", Gender.Male, Player.FieldPositions.Forward, 50));
            Assert.Throws<FullPlayerPoolException>(() => PlayerPool.Add(Bought));
        }

        private static void AssertSorted(Player[] Players, int Count)
        {
            Assert.All(Players.Take(Count), Player => Assert.NotNull(Player));
            Assert.All(Players.Skip(Count), Player => Assert.Null(Player));
            // string.CompareTo is culture-sensitive, so ties within a position follow the current
            // culture's order of surnames.
            for (int i = 1; i < Count; i++)
                Assert.True(Players[i - 1].FieldPosition < Players[i].FieldPosition ||
                    (Players[i - 1].FieldPosition == Players[i].FieldPosition && Players[i - 1].Surname.CompareTo(Players[i].Surname) <= 0));
        }
    }
}
