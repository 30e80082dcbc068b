using System;
using System.Collections.Generic;
using FanStoss.Objects.Humans;
using FanStoss.Objects.Club;

namespace FanStoss.Game
{
    [Serializable]
    class Transfermarket
    {
        /// <summary>
        /// Zufallsobjekt
        /// </summary>
        private static Random Rnd = new Random();

        /// <summary>
        /// Liste der zu Verkaufenden Spieler
        /// </summary>
        private List<Player> p_Players;

        /// <summary>
        /// Ermittelt die Anzahl der Spielerlistenelement
        /// </summary>
        public UInt16 PlayersOnListCount { get { return Convert.ToUInt16(p_Players.Count); } }
        
        /// <summary>
        /// Ermittelt die Liste von Spieler
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<Player> Players { get { return p_Players.AsReadOnly(); } }

        /// <summary>
        /// privater Konstruktor
        /// </summary>
        private Transfermarket(DataPool DataPool)
        {
            this.p_Players = new List<Player>();
            // Settings.TransfermarketSizeDefault players are generated once, when the market is
            // created.
            for (UInt16 i = 0; i < Settings.TransfermarketSizeDefault; i++)
            {
                Surname Surname = DataPool.GetRandomSurname();
                Lastname Lastname = DataPool.GetRandomLastname();
                // Next(4) yields 0 to 3, the first four FieldPositions values.
                Player.FieldPositions FieldPosition = (Player.FieldPositions)Enum.ToObject(typeof(Player.FieldPositions), Rnd.Next(4));
                // Next(101) yields a skill from 0 to 100.
                byte Skill = Convert.ToByte(Rnd.Next(101));

                Player Player = new Player(Surname.Name, Lastname.Name, Surname.Gender, FieldPosition, Skill);
                p_Players.Add(Player);
            }
        }

        /// <summary>
        /// Erzeugt einen Spielmarkt
        /// </summary>
        /// <returns></returns>
        public static Transfermarket Create(DataPool DataPool)
        {
            return new Transfermarket(DataPool);
        }

        /// <summary>
        /// Kauft einen Spieler
        /// </summary>
        /// <param name="index"></param>
        /// <param name="Team"></param>
        public void BuyPlayer(UInt16 index, Team Team)
        {
            // An index outside the list throws before any money moves.
            Player Player = this.p_Players[index];
            long Marketvalue = Player.Marketvalue;

            // Payment comes first, so NotEnoughMoneyException leaves the squad, the market and the
            // funds unchanged.
            Team.Club.Finances.PayMoney(Marketvalue);
            try
            {
                Team.PlayerPool.Add(Player);
            }
            catch (FullPlayerPoolException)
            {
                // Kader voll: das Geld geht zurueck
                Team.Club.Finances.GetMoney(Marketvalue);
                // The full-squad error is rethrown to the caller after the refund, and the player
                // stays on the market.
                throw;
            }
            Player.ChangeClub(Team);
            // The player is removed last, so it only leaves the list after every earlier step has
            // succeeded.
            this.p_Players.RemoveAt(index);
        }

        /// <summary>
        /// Verkauft einen Spieler
        /// </summary>
        /// <param name="index"></param>
        /// <param name="Team"></param>
        public void SellPlayer(byte index, Team Team)
        {
            Player Player = Team.PlayerPool.AllPlayers[index];

            Team.PlayerPool.Remove(Player);
            Player.ChangeClub(null);
            Team.Club.Finances.GetMoney(Player.Marketvalue);
            // The sold player is appended to the end of the market list.
            this.p_Players.Add(Player);
        }
    }
}
