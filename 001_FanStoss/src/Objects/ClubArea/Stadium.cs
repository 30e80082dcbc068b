/*
 * Models a club's stadium. Create reads the name and capacity child nodes from XML and throws
 * XmlNodeNotFoundException with the expected path when either is missing, then builds the object
 * tied to its team. Ticket prices are kept in a fixed array of four price categories that all
 * start at zero. getPrice and setPriceCategorie index that array after a range check.
 */
using System;
using FanStoss.Objects.Club;
using System.Xml;

namespace FanStoss.Objects.ClubArea
{
    [Serializable]
    class Stadium
    {
        private string p_Name;
        private uint p_Capacity;
        private Team p_Team;

        const byte PriceCategoriesSize = 4;
        /// <summary>
        /// The array length comes from the constant, so the bounds checks in getPrice and
        /// setPriceCategorie stay in step with it; the valid categories are 0 to 3.
        /// </summary>
        private byte[] PriceCategories = new byte[PriceCategoriesSize];

        public string Name { get { return this.p_Name; } }
        public uint Capacity { get { return this.p_Capacity; } }
        public Team Team { get { return this.p_Team; } }

        private Stadium(string Name, uint Capacity, Team Team)
        {
            this.p_Name = Name;
            this.p_Capacity = Capacity;
            this.p_Team = Team;

            for (int i = 0; i < PriceCategoriesSize; i++)
            {
                this.PriceCategories[i] = 0;
            }
        }

        public static Stadium Create(XmlNode Node, Team Team)
        {
            //Name
            XmlNode TmpNode = ExtendedXmlNode.FindChildNode("name", Node);
            string Name;
            uint Capacity;

            if (TmpNode == null)
            {
                // Building this message reads Team.Club.Country.Name, so Team, its Club and the
                // club's Country must be non-null. Otherwise a NullReferenceException is thrown
                // instead of this exception.
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Team.Club.Country.Name + "}/vereine/verein{" + Team.Club.Name + "}/stadion/name konnte nicht gefunden werden");
            }

            Name = TmpNode.InnerText;

            //Capacity
            TmpNode = ExtendedXmlNode.FindChildNode("groesse", Node);

            if (TmpNode == null)
            {
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Team.Club.Country.Name + "}/vereine/verein{" + Team.Club.Name + "}/stadion{" + Name + "}/groesse konnte nicht gefunden werden");
            }

            // The capacity text must parse as a non-negative integer within uint, otherwise
            // Convert throws FormatException or OverflowException.
            Capacity = Convert.ToUInt32(TmpNode.InnerText);

            return new Stadium(Name, Capacity, Team);
        }

        /// <summary>
        /// Get the price for entrance in the stadium in one price category
        /// </summary>
        public byte getPrice(byte PriceCategorie)
        {
            // A byte cannot be negative, so only the upper bound needs checking: category 4 is
            // rejected and 3 is the last valid one.
            if (PriceCategorie >= PriceCategoriesSize)
            {
                throw new ArgumentOutOfRangeException("Es gibt nur " + PriceCategoriesSize + " Preiskategorien!");
            }
            return this.PriceCategories[PriceCategorie];
        }

        /// <summary>
        /// Set a new price in one price category
        /// </summary>
        public void setPriceCategorie(byte PriceCategorie, byte Price)
        {
            if (PriceCategorie >= PriceCategoriesSize)
            {
                throw new ArgumentOutOfRangeException("Es gibt nur " + PriceCategoriesSize + " Preiskategorien!");
            }
            this.PriceCategories[PriceCategorie] = Price;
        }

    }
}
