using System;
using System.Collections.Generic;
using FanStoss.Objects.Club;
using FanStoss.Standings;
using FanStoss.Objects.Matches;

namespace FanStoss.Competitions
{
    /// <summary>
    /// Abstrakte Elternklasse fuer Wettbewerbe
    /// </summary>
    [Serializable]
    abstract class Competition
    {
        /// <summary>
        /// Name des Wettbewerbs
        /// </summary>
        protected string p_Name;
        public string Name { get { return p_Name; } }

        /// <summary>
        /// aktuelle Runde
        /// </summary>
        protected byte p_Round;
        public byte Round { get { return p_Round; } }

        /// <summary>
        /// beinhaltet die am Wettbewerb teilnehmenden Teams
        /// </summary>
        protected List<Team> p_Teams;
        public System.Collections.ObjectModel.ReadOnlyCollection<Team> Teams { get { return p_Teams.AsReadOnly(); } }

        /// <summary>
        /// Runden-Datums spezifikation
        /// </summary>
        protected RoundDate[] RoundDates;

        /// <summary>
        /// Gibt das naechste Spieltag-Objekt wieder
        /// Wenn <code>Null</code> wird zurueckgegeben, dann ist der Wettbewerb beendet
        /// </summary>
        public MatchDay NextMatchDay
        {
            get
            {
                // Rounds count from 1, so round n uses index n - 1. Once the round passes the last
                // match day, the competition is over and null is returned.
                if (p_Round > p_MatchDays.Count)
                    return null;
                return p_MatchDays[p_Round - 1];
            }
        }

        /// <summary>
        /// Spieltage
        /// </summary>
        protected List<MatchDay> p_MatchDays;
        public System.Collections.ObjectModel.ReadOnlyCollection<MatchDay> MatchDays { get { return p_MatchDays.AsReadOnly(); } }

        /// <summary>
        /// geschuetzter Konstruktor
        /// </summary>
        /// <param name="Name"></param>
        protected Competition(string Name)
        {
            this.p_Name = Name;
            // Rounds start at 1, which matches the 1-based lookup in NextMatchDay.
            this.p_Round = 1;
            // Teams, round dates and match days are left for the subclass to set; League fills all
            // three in its constructor.
            this.p_Teams = null;
            this.RoundDates = null;
        }

        /// <summary>
        /// ermittelt ob ein Spieltag an einem bestimmten Datum stattfindet
        /// wird zur Erstellung des Spielplanes benoetigt
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        public abstract bool IsMatchDay(DateTime Date);

        [Serializable]
        /// <summary>
        /// Struktur fuer eine Rundendefinition
        /// speichert den Kalenderwoche und den Wochentag des Spieltages
        /// </summary>
        public struct RoundDate
        {
            public byte CalendarWeek;
            public DayOfWeek DayOfWeek;
        }

        /// <summary>
        /// Ermittelt ein Team aus der Team Liste
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Team GetTeam(byte Index)
        {
            // Index is 0-based into the team list, in the order the subclass supplied it.
            return p_Teams[Index];
        }

        /// <summary>
        /// Wechselt in die naechste Runde
        /// </summary>
        public void GotoNextRound()
        {
            // Nothing is bounded here; moving past the last round makes NextMatchDay return null.
            p_Round++;
        }
    }
}
