using System;
using System.Xml;
using FanStoss;

namespace FanStoss.Objects.Club
{
    /// <summary>
    /// Vereinsfinanzen
    /// </summary>
    [Serializable]
    class Finances
    {
        /// <summary>
        /// Referenz zum Club-Objekt
        /// </summary>
        private Club Club;

        /// <summary>
        /// aktueller Geldbetrag
        /// </summary>
        private long p_Current;
        public long Current { get { return p_Current; } }

        /// <summary>
        /// privater Konstruktor
        /// </summary>
        /// <param name="Club">Referenz zum Club-Objekt</param>
        /// <param name="Current">aktueller Geldbetrag</param>
        private Finances(Club Club, long Current)
        {
            this.Club = Club;
            this.p_Current = Current;
        }

        /// <summary>
        /// Ermittelt die Finanzen eines Vereins
        /// </summary>
        /// <param name="Node">XML-Top-Node</param>
        /// <param name="Club">Referenz zum Verein</param>
        /// <returns></returns>
        public static Finances Create(XmlNode Node, Club Club)
        {
            // The node text must be a whole number in long range, or Convert.ToInt64 throws.
            return new Finances(Club, Convert.ToInt64(Node.InnerText));
        }

        /// <summary>
        /// Bezahlt die Gehaelter zur Monatsmitte
        /// </summary>
        public void PaySalary()
        {
            Team FirstTeam = Club.FirstTeam;
            PlayerPool PlayerPool = FirstTeam.PlayerPool;

            // This walks every slot of the pool; empty slots are null and skipped.
            for(byte i = 0; i < PlayerPool.PlayerPoolSize; i++)
            {
                // Deducts one twelfth of each Salary; for example, 120000 gives 10000 per call.
                // There is no balance check, so Current may go below zero.
                if (PlayerPool.AllPlayers[i] != null) p_Current -= PlayerPool.AllPlayers[i].Salary / 12;
            }
        }

        /// <summary>
        /// Erhoeht die Finanzen des Clubs
        /// </summary>
        /// <param name="Amount">Betrag</param>
        public void GetMoney(long Amount)
        {
            p_Current += Amount;
        }

        /// <summary>
        /// Verringert die Finanzen des Clubs
        /// Eine Exception wird geworfen falls nicht genügend Geldmittel vorhanden sind
        /// </summary>
        /// <param name="Amount"></param>
        public void PayMoney(long Amount)
        {
            // Paying exactly the balance is allowed and leaves 0.
            if (Amount > p_Current)
                throw new NotEnoughMoneyException("Nicht genügend Geld vorhanden!");
            p_Current -= Amount;
        }
    }
}
