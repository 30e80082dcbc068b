/*
 * Checks that a team's next match and opponent follow the league's current match day, and that a
 * free round gives a match without an opponent.
 */
using System.Linq;
using FanStoss.Competitions.League;
using FanStoss.Objects.Club;
using FanStoss.Objects.Matches;
using Xunit;

namespace FanStoss.Tests
{
    public class NextMatchTests
    {
        [Fact]
        public void NextMatchAndOpponentFollowTheRounds()
        {
            Team Team = TestGame.Create(false).Planet.Countries[0].GetClub(1).FirstTeam;
            // Before season preparations there are no fixtures, so both values are null.
            Assert.Null(Team.NextMatch);
            Assert.Null(Team.NextOpponent);

            FanStoss.Game.Logic.GetInstance().SeasonPreparations();
            League League = Team.League;
            for (int Round = 0; Round < 2; Round++)
            {
                Match Match = League.MatchDays[Round].MatchList.Single(Candidate => Candidate.Home == Team || Candidate.Guest == Team);
                Assert.Same(Match, Team.NextMatch);
                Assert.Same(Match.Home == Team ? Match.Guest : Match.Home, Team.NextOpponent);
                Assert.NotNull(Team.NextOpponent);
                // Advancing the round moves NextMatch to the team's match on the following match
                // day.
                League.GotoNextRound();
            }
        }

        [Fact]
        public void FreeRoundHasNoOpponent()
        {
            League League = TestGame.Create().Planet.Countries[0].GetLeague(2, 0);
            // This 5-club league has exactly one free match per match day.
            Match Free = League.NextMatchDay.MatchList.Single(Match => Match.IsFreeFromPlay);

            Assert.Same(Free, Free.Home.NextMatch);
            Assert.Null(Free.Home.NextOpponent);
        }
    }
}
