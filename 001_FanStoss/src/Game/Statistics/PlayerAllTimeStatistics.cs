/*
 * Adds nothing to PlayerStatistics; it reuses both zero-initialized counters unchanged.
 */
using System;
using FanStoss.Objects.Club;

namespace FanStoss.Game.Statistics
{
    [Serializable]
    class PlayerAllTimeStatistics : PlayerStatistics
    {
        public PlayerAllTimeStatistics() : base() {
        }
    }
}
