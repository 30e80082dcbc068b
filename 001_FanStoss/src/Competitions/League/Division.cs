/*
 * Builds one level of a country's league pyramid from an XML node. Create reads the name
 * attribute, the TV money child and the list of parallel leagues, and throws a custom exception
 * naming the expected XML path when one of them is missing. The division object is built before
 * its leagues, so each League.Create call receives the finished Result as its parent; the leagues
 * are then appended to the list the object already holds. Higher and lower neighbours are left
 * null by the constructor and can only be set afterwards through the settable properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FanStoss.Universum;

namespace FanStoss.Competitions.League
{
    [Serializable]
    class Division
    {
        // Division.Level -> 1 = Erste Liga, 2 = Zweite Liga, 3 = Dritte Liga
        //                -> 4 = Landesliga, 5 = Bezirksliga, 6 = Sonstige tiefere Ligen

        private string p_Name;
        private Country p_Country;
        private byte p_Level;
        private List<Competitions.League.League> p_Parallels;
        private Division p_HigherDivision;
        private Division p_LowerDivision;
        private uint p_TvFinances;

        public string Name { get { return this.p_Name; } }
        public Country Country { get { return this.p_Country; } }
        public byte Level { get { return this.p_Level; } }
        /// <summary>
        /// Returns a read-only wrapper over the live list, so callers see leagues added later but
        /// cannot add or remove leagues themselves.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<Competitions.League.League> Parallels { get { return this.p_Parallels.AsReadOnly(); } }
        /// <summary>
        /// Convert.ToByte throws OverflowException if the list ever held more than 255 leagues.
        /// </summary>
        public byte ParallelsCount { get { return Convert.ToByte(this.p_Parallels.Count); } }
        public Division HigherDivision { get { return this.p_HigherDivision; } set { this.p_HigherDivision = value; } }
        public Division LowerDivision { get { return this.p_LowerDivision; } set { this.p_LowerDivision = value; } }
        public uint TvFinances { get { return this.p_TvFinances; } }

        private Division(string Name, Country Country, byte Level, List<Competitions.League.League> Parallels, uint TvFinances)
        {
            this.p_Name = Name;
            this.p_Country = Country;
            this.p_Level = Level;
            this.p_Parallels = Parallels;
            this.p_HigherDivision = null;
            this.p_LowerDivision = null;
            this.p_TvFinances = TvFinances;
        }

        public static Division Create(XmlNode Node, Country Country, byte Level)
        {
            //Name
            string Name;
            // Any failure while reading the attribute is turned into
            // XmlAttributeNotFoundException, including a missing attribute that makes
            // Attributes["name"] null.
            try
            {
                Name = Node.Attributes["name"].Value;
            }
            catch (Exception)
            {
                throw new XmlAttributeNotFoundException("Das Xml-Attribut /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse/name konnte nicht gefunden werden");
            }

            //TvFinances
            XmlNode TmpNode = ExtendedXmlNode.FindChildNode("fernsehgelder", Node);

            if (TmpNode == null)
            {
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Name + "}/fernsehgelder konnte nicht gefunden werden");
            }

            // The text must be a non-negative integer that fits in uint. Otherwise Convert throws
            // FormatException or OverflowException, and neither is wrapped here.
            uint TvFinances = Convert.ToUInt32(TmpNode.InnerText);

            //Leagues
            TmpNode = ExtendedXmlNode.FindChildNode("staffeln", Node);

            if (TmpNode == null)
            {
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Name + "}/staffeln konnte nicht gefunden werden");
            }

            List<Competitions.League.League> Leagues = new List<Competitions.League.League>();

            // The still-empty list is handed over by reference, so the leagues added in the loop
            // below show up in Result.Parallels.
            Division Result = new Division(Name, Country, Level, Leagues, TvFinances);

            // Every child node is passed to League.Create without any filtering by name or node
            // type.
            foreach (XmlNode NodeLeagues in TmpNode.ChildNodes)
            {
               Leagues.Add(Competitions.League.League.Create(NodeLeagues, Country, Result));
            }

            return Result;

        }
    }
}
