/*
 * A serializable season-level statistics type that adds only a parameterless constructor to
 * PlayerStatistics.
 */
using System;
using FanStoss.Competitions.League;

namespace FanStoss.Game.Statistics
{
    [Serializable]
    class PlayerSeasonStatistics : PlayerStatistics
    {
        public PlayerSeasonStatistics()
        {
        }
    }
}
