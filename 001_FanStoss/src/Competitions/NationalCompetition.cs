using System;
using FanStoss.Universum;

namespace FanStoss.Competitions
{
    /// <summary>
    /// Abstrakte Elternklasse fuer nationale Wettbewerbe
    /// </summary>
    [Serializable]
    abstract class NationalCompetition : Competition
    {
        /// <summary>
        /// Referenz zum Land
        /// </summary>
        protected Universum.Country p_Country;
        public Universum.Country Country { get { return p_Country; } }

        /// <summary>
        /// geschuetzter Konstruktor
        /// </summary>
        /// <param name="Name"></param>
        protected NationalCompetition(string Name, Country Country)
            : base(Name)
        {
            // The country is only stored here; teams, dates and match days come from the subclass.
            this.p_Country = Country;
        }
    }
}
