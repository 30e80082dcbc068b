using System;


using FanStoss.Objects.Club;
using FanStoss.Universum;

namespace FanStoss.Objects.Humans
{
    /// <summary>
    /// Klasse fuer einen verwaltbaren User
    /// </summary>
    [Serializable]
    class User : Human
    {
        /// <summary>
        /// geführter Club
        /// </summary>
        private Club.Club p_ManagedClub;
        public Club.Club ManagedClub { get { return p_ManagedClub; } }

        /// <summary>
        /// geführtes Team (laeuft bei Inaktivitaet in die Aufstellung)
        /// </summary>
        private Team p_TrainedTeam;
        public Team TrainedTeam { get { return p_TrainedTeam; } }

        /// <summary>
        /// Ermittelt das Land
        /// </summary>
        public Country Country { get { return p_ManagedClub.Country; } }

        /// <summary>
        /// Ermittelt die aktuelle Liga
        /// </summary>
        public Competitions.League.League League { get { return p_TrainedTeam.League; } }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Surname"></param>
        /// <param name="Lastname"></param>
        /// <param name="Gender"></param>
        /// <param name="DayOfBirth"></param>
        public User(string Surname, string Lastname, Gender Gender, DateTime DayOfBirth)
            : base(Surname, Lastname, Gender, DayOfBirth)
        {
            // Country and League read through these references, so both fail until a club and a
            // team are assigned.
            p_ManagedClub = null;
            p_TrainedTeam = null;
        }

        /// <summary>
        /// Aendert den geführten Verein
        /// </summary>
        /// <param name="NewClub">neuer Club</param>
        public void ChangeManagedTeam(Club.Club NewClub)
        {
            if (p_ManagedClub != null) // wenn bereits ein Club geführt wird
                p_ManagedClub.ChangeManager(null);
            p_ManagedClub = NewClub;
            // The old club is cleared first, so it never keeps this user as manager after the
            // switch. NewClub must not be null.
            NewClub.ChangeManager(this);
        }

        /// <summary>
        /// Aendert den geführten Team
        /// </summary>
        /// <param name="NewTeam">neuer Team</param>
        public void ChangeTrainedTeam(Team NewTeam)
        {
            if (p_TrainedTeam != null) // wenn bereits ein Team geführt wird
                p_TrainedTeam.ChangeTrainer(null);
            p_TrainedTeam = NewTeam;
            // This uses the same order as ChangeManagedTeam: the old team's trainer is cleared
            // first. NewTeam must not be null.
            NewTeam.ChangeTrainer(this);
        }
    }
}
