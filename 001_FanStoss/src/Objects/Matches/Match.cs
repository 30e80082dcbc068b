/*
 * Holds one fixture between a home and a guest team on a date, with its result, spectators and
 * price category. A new match starts unplayed, uncanceled and with zero values. The stadium is
 * taken from the home team, and a null guest marks a match without an opponent. When a match is
 * valuated against one side, HomeGoals and GuestGoals ignore the stored goals and report the Rules
 * scores instead.
 */
using System;
using FanStoss.Objects.Club;
using FanStoss.Competitions.League;
using FanStoss.Objects.ClubArea;
using FanStoss.Game;

namespace FanStoss.Objects.Matches
{
    [Serializable]
    class Match
    {
        private DateTime p_Date;

        private Team p_Home;
        private Team p_Guest;

        private Boolean p_IsPlayed;
        private Boolean p_IsCanceled;
        private bool p_IsValuatedAgainstHome;
        private bool p_IsValuatedAgainstGuest;

        private byte p_HomeGoals;
        private byte p_GuestGoals;
        private uint p_Spectators;
        private byte p_PriceCategory;

        public DateTime Date { get { return this.p_Date; } }
        public Team Home { get { return this.p_Home; } }
        public Team Guest { get { return this.p_Guest; } }
        /// <summary>
        /// Reads through Home, so Home must be non-null to get the stadium.
        /// </summary>
        public Stadium Stadium { get { return this.p_Home.Stadium; } }
        public Boolean IsPlayed { get { return this.p_IsPlayed; } }
        public Boolean IsCanceled { get { return this.p_IsCanceled; } }
        public bool IsValuatedAgainstHome { get { return this.p_IsValuatedAgainstHome; } }
        public bool IsValuatedAgainstGuest { get { return p_IsValuatedAgainstGuest; } }
        public bool IsFreeFromPlay { get { return p_Guest == null; } }
        public byte HomeGoals
        {
            get
            {
                // Example: when valuated against home, HomeGoals gives Rules.ValuatedAgainstGoals
                // and GuestGoals gives ValuatedForGoals, whatever was stored. If both flags were
                // set, both getters check home first, so the pair stays consistent.
                if (p_IsValuatedAgainstHome)
                    return Rules.ValuatedAgainstGoals;

                if (p_IsValuatedAgainstGuest)
                    return Rules.ValuatedForGoals;

                return this.p_HomeGoals;
            }
        }

        public byte GuestGoals
        {
            get
            {
                if (p_IsValuatedAgainstHome)
                    return Rules.ValuatedForGoals;

                if (p_IsValuatedAgainstGuest)
                    return Rules.ValuatedAgainstGoals;

                return this.p_GuestGoals;
            }
        }

        public uint Spectators { get { return this.p_Spectators; } }
        public byte PriceCategory { get { return this.p_PriceCategory; } }

        /// <summary>
        /// Guest may be null, which makes IsFreeFromPlay true.
        /// </summary>
        public Match(Team Home, Team Guest, DateTime Date)
        {
            this.p_Date = Date;
            this.p_Home = Home;
            this.p_Guest = Guest;
            p_IsPlayed = false;
            p_IsCanceled = false;
            p_IsValuatedAgainstHome = false;
            p_IsValuatedAgainstGuest = false;
            this.p_HomeGoals = 0;
            this.p_GuestGoals = 0;
            this.p_Spectators = 0;
            this.p_PriceCategory = 0;
        }
    }
}
