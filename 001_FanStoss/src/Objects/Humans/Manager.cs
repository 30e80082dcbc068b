/*
 * A Human that can be tied to one club; the link is null from construction until ChangeManagedClub
 * sets it.
 */
using System;
using FanStoss.Objects.Club;

namespace FanStoss.Objects.Humans
{
    [Serializable]
    class Manager : Human
    {
        #region Felder

        private FanStoss.Objects.Club.Club p_ManagedClub;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Liefert den Verein, welcher gemanagt wird.
        /// </summary>
        public FanStoss.Objects.Club.Club ManagedClub {
            get { return this.p_ManagedClub; }
        }

        #endregion

        #region Konstruktoren

        public Manager(String Surname, String Lastname, Gender Gender, DateTime DayOfBirth)
            : base(Surname, Lastname, Gender, DayOfBirth) {
            this.p_ManagedClub = null;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Replaces the link outright, and passing null unties the manager again; nothing here
        /// updates the club side.
        /// </summary>
        public void ChangeManagedClub(FanStoss.Objects.Club.Club NewClub) {
            this.p_ManagedClub = NewClub;
        }

        #endregion
    }
}
