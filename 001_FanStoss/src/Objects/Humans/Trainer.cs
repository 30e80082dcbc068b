using System;

using FanStoss.Objects.Club;

namespace FanStoss.Objects.Humans
{
    /// <summary>
    /// Klasse fuer einen Trainer
    /// </summary>
    [Serializable]
    class Trainer : Human
    {
        /// <summary>
        /// trainiertes Team
        /// </summary>
        private Team p_TrainedTeam;
        public Team TrainedTeam { get { return p_TrainedTeam; } }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="Surname"></param>
        /// <param name="Lastname"></param>
        /// <param name="Gender"></param>
        /// <param name="DayOfBirth"></param>
        public Trainer(string Surname, string Lastname, Gender Gender, DateTime DayOfBirth)
            : base(Surname, Lastname, Gender, DayOfBirth)
        {
            p_TrainedTeam = null;
        }

        /// <summary>
        /// Aendert den trainierten Team
        /// </summary>
        /// <param name="NewTeam">neuer Team</param>
        public void ChangeTrainedTeam(Team NewTeam)
        {
            // Only the trainer side is set; the team's own trainer reference is not touched here.
            p_TrainedTeam = NewTeam;
        }

        /// <summary>
        /// Stellt das Team auf
        /// </summary>
        public void SetLineUp()
        {
            // This requires a trained team, which the constructor leaves null.
            p_TrainedTeam.PlayerPool.SetBestRegularPlayers();
        }
    }
}
