using System;

namespace FanStoss.Objects.Humans
{
    /// <summary>
    /// Implementierung IHuman fuer alle Menschtypen
    /// </summary>
    [Serializable]
    class Human : IHuman
    {
        /// <summary>
        /// Vorname
        /// </summary>
        protected string p_Surname;
        public string Surname { get { return p_Surname; } }

        /// <summary>
        /// Nachname
        /// </summary>
        protected string p_Lastname;
        public string Lastname { get { return p_Lastname; } }

        /// <summary>
        /// Geschlecht
        /// </summary>
        protected Gender p_Gender;
        public Gender Gender { get { return p_Gender; } }

        /// <summary>
        /// Geburtsdatum
        /// </summary>
        protected DateTime p_DayOfBirth;
        public DateTime DayOfBirth { get { return p_DayOfBirth; } }

        /// <summary>
        /// Sterbedatum
        /// </summary>
        protected DateTime p_DayOfDeath;
        public DateTime DayOfDeath { get { return p_DayOfDeath; } }

        /// <summary>
        /// ermittelt ob der Human lebendig ist
        /// </summary>
        public bool IsAlive { get { return p_DayOfDeath.CompareTo(new DateTime()) == 0; } }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Surname">Vorname</param>
        /// <param name="Lastname">Nachname</param>
        /// <param name="Gender">Geschlecht</param>
        /// <param name="DayOfBirth">Geburtsdatum</param>
        public Human(string Surname, string Lastname, Gender Gender, DateTime DayOfBirth)
        {
            this.p_Surname = Surname;
            this.p_Lastname = Lastname;
            this.p_Gender = Gender;
            this.p_DayOfBirth = DayOfBirth;
            // The default DateTime marks a living person. IsAlive compares against it, so a death
            // date equal to DateTime.MinValue would still read as alive.
            this.p_DayOfDeath = new DateTime();
        }

        /// <summary>
        /// Human ist gestorben
        /// </summary>
        /// <param name="Day"></param>
        /// <param name="Month"></param>
        /// <param name="Year"></param>
        public void Dies(byte Day, byte Month, short Year)
        {
            // DateTime takes year, month, day, the reverse of this method's parameter order. An
            // impossible date such as 31 February throws ArgumentOutOfRangeException.
            p_DayOfDeath = new DateTime(Year, Month, Day);
        }
    }
}
