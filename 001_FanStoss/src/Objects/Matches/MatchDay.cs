/*
 * One round of a competition: its number, date and the matches played that day, set once in the
 * constructor with no setter afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FanStoss.Competitions;
using FanStoss.Game;

namespace FanStoss.Objects.Matches
{
    [Serializable]
    class MatchDay
    {
        #region Felder

        private Competition p_Competition;
        private byte p_Round;
        private List<Match> p_MatchList;
        private DateTime p_Date;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Liefert das zugehoerige Turnier.
        /// </summary>
        public Competition Competition {
            get { return this.p_Competition; }
        }

        /// <summary>
        /// Liefert den Spieltag.
        /// </summary>
        public byte Round {
            get { return this.p_Round; }
        }

        /// <summary>
        /// Liefert die Spiele.
        /// </summary>
        public ReadOnlyCollection<Match> MatchList {
            // Builds a read-only view over the stored list on each call; Team.NextMatch scans it
            // to find a team's match.
            get { return this.p_MatchList.AsReadOnly(); }
        }

        /// <summary>
        /// Liefert den Tag des Spieltages.
        /// </summary>
        public DateTime Date {
            get { return this.p_Date; }
        }
        #endregion

        public MatchDay(Competition Competition, byte Round, List<Match> MatchList, DateTime Date) {
            this.p_Competition = Competition;
            this.p_Round = Round;
            // Keeps the caller's list by reference, so later changes to that list show through
            // MatchList.
            this.p_MatchList = MatchList;
            this.p_Date = Date;
        }
    }
}
