/*
 * Checks the plan from MatchPlan.Create for an odd and an even team count: each slot appears once
 * per round and each pair meets exactly once.
 */
using System.Collections.Generic;
using System.Linq;
using MatchPlans;
using Xunit;

namespace FanStoss.Tests
{
    public class MatchPlanTests
    {
        [Theory]
        [InlineData(5)]
        [InlineData(6)]
        public void EveryClubPlaysOnceARoundAndEveryPairOnce(byte TeamCount)
        {
            List<List<List<byte>>> Plan = MatchPlan.Create(TeamCount);
            // An odd count gets an extra slot, so 5 teams give 6 slots, 5 rounds and 15 pairs,
            // with slots numbered from 1.
            int Slots = TeamCount + TeamCount % 2;

            Assert.Equal(Slots - 1, Plan.Count);
            HashSet<string> Pairs = new HashSet<string>();
            foreach (List<List<byte>> Round in Plan)
            {
                Assert.Equal(Enumerable.Range(1, Slots), Round.SelectMany(Pairing => Pairing).Select(Number => (int)Number).OrderBy(Number => Number));
                foreach (List<byte> Pairing in Round)
                    Assert.True(Pairs.Add(System.Math.Min(Pairing[0], Pairing[1]) + "-" + System.Math.Max(Pairing[0], Pairing[1])));
            }
            Assert.Equal(Slots * (Slots - 1) / 2, Pairs.Count);
        }
    }
}
