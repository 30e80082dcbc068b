using System;
using FanStoss.Game;
using FanStoss.Objects.Humans;
using FanStoss.Objects.Matches;

namespace FanStoss.Objects.Club
{
    /// <summary>
    /// League, stadium and pool are set after construction. Until then, Create and the change
    /// methods leave them null.
    /// </summary>
    [Serializable]
    class Team
    {
        #region Felder

        private Club p_Club;
        private KindOfTeam p_Kind;
        private FanStoss.Competitions.League.League p_League;
        private Human p_Trainer;
        private ClubArea.Stadium p_Stadium;
        private PlayerPool p_PlayerPool;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Liefert den Vereinsnamen.
        /// </summary>
        public String Name {
            // Only one kind exists, and every kind falls through to the club's name.
            get {
                switch (this.p_Kind) {
                    case KindOfTeam.MaleFirstTeam:
                    default:
                        return this.p_Club.Name;
                }
            }
        }

        /// <summary>
        /// Liefert das Kürzel vom Verein.
        /// </summary>
        public String Shortname {
            get {
                switch (this.p_Kind) {
                    case KindOfTeam.MaleFirstTeam:
                    default:
                        return this.p_Club.Shortname;
                }
            }
        }

        /// <summary>
        /// Liefert den zum Team zugehörigen Verein.
        /// </summary>
        public Club Club {
            get { return this.p_Club; }
        }

        /// <summary>
        /// Liefert die Art vom Team.
        /// </summary>
        public KindOfTeam Kind {
            get { return this.p_Kind; }
        }

        /// <summary>
        /// Liefert die aktuelle Liga von Team.
        /// </summary>
        public FanStoss.Competitions.League.League League {
            get { return this.p_League; }
        }

        /// <summary>
        /// Liefert den aktuellen Trainer.
        /// <returns>Trainer</returns>
        /// </summary>
        public Human Trainer {
            get { return this.p_Trainer; }
        }

        /// <summary>
        /// Liefert das aktuelle Stadion.
        /// </summary>
        public FanStoss.Objects.ClubArea.Stadium Stadium {
            get { return this.p_Stadium; }
        }

        /// <summary>
        /// Liefert den Spielerkader.
        /// </summary>
        public PlayerPool PlayerPool {
            get { return this.p_PlayerPool; }
        }

        /// <summary>
        /// Liefert das nächste Spiel.
        /// </summary>
        public Match NextMatch {
            // Returns the first match of the league's next match day in which this team is home or
            // guest. Returns null without a league, without a next match day, or when the team is
            // absent that day.
            get {
                if (this.p_League == null || this.p_League.NextMatchDay == null)
                    return null;
                foreach (Match Match in this.p_League.NextMatchDay.MatchList) {
                    if (Match.Home == this || Match.Guest == this)
                        return Match;
                }
                return null;
            }
        }

        /// <summary>
        /// Liefert den nächsten Konkurrenten vom Team.
        /// </summary>
        public Team NextOpponent {
            get {
                Match NextMatch = this.NextMatch;
                // A match free from play has no opponent.
                if (NextMatch == null || NextMatch.IsFreeFromPlay)
                    return null;
                return (NextMatch.Home == this) ? NextMatch.Guest : NextMatch.Home;
            }
        }

        #endregion

        #region Aufzählungstypen

        /// <summary>
        /// Art vom Team
        /// </summary>
        public enum KindOfTeam {
            MaleFirstTeam
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Kopierkonstruktor.
        /// </summary>
        /// <param name="Club">Der zugehoerige Verein.</param>
        /// <param name="KindOfTeam">Die Teamart.</param>
        /// <param name="Trainer">Der Trainer.</param>
        private Team(Club Club, KindOfTeam KindOfTeam, Trainer Trainer) {
            this.p_Club = Club;
            this.p_Kind = KindOfTeam;
            this.p_League = null;
            this.p_Trainer = Trainer;
            this.p_Stadium = null;
            this.p_PlayerPool = null;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Erstellt ein Team aus dem XML-Node + Vereinsobjekt + Datenpool.
        /// </summary>
        /// <param name="Node">Der XML-Noded.</param>
        /// <param name="Club">Der Zugehoerige Verein.</param>
        /// <param name="DataPool">Der DatenPool.</param>
        /// <returns>ein fertiges Teamobjekt</returns>
        public static Team Create(System.Xml.XmlNode Node, Club Club, FanStoss.Game.DataPool DataPool) {				
            // The trainer is created first and linked back once the team exists. Its birth date is
            // the DateTime default of 1 Jan 0001.
            Surname Surname = DataPool.GetRandomSurname();
            Trainer Trainer = new Trainer(Surname.Name, DataPool.GetRandomLastname().Name, Surname.Gender, new DateTime());
            Team Team = new Team(Club, KindOfTeam.MaleFirstTeam, Trainer);
            Trainer.ChangeTrainedTeam(Team);

            // The pool needs the team for its error message and its back reference, so it is built
            // after the team.
            Team.p_PlayerPool = PlayerPool.Create(Node, Team, DataPool);

            // A missing "stadion" node throws after the pool is already built.
            System.Xml.XmlNode StadiumNode = FanStoss.ExtendedXmlNode.FindChildNode("stadion", Node);
            if (StadiumNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Club.Country.Name + "}/vereine/verein{" + Club.Name + "}/stadion konnte nicht gefunden werden");
            Team.p_Stadium = FanStoss.Objects.ClubArea.Stadium.Create(StadiumNode, Team);

            return Team;				
        }
        
        /// <summary>
        /// Accepts null. NextMatch then returns null.
        /// </summary>
        public void ChangeLeague(FanStoss.Competitions.League.League NewLeague) {
            this.p_League = NewLeague;
        }

        /// <summary>
        /// Accepts any Human, not only a Trainer.
        /// </summary>
        public void ChangeTrainer(FanStoss.Objects.Humans.Human NewTrainer) {
            this.p_Trainer = NewTrainer;
        }

        #endregion
    }
}
