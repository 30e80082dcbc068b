using System;
using System.Collections.Generic;
using System.Xml;
using FanStoss.Game;
using FanStoss.Objects.Club;
using FanStoss.Competitions.League;

namespace FanStoss.Universum
{
    /// <summary>
    /// Ein Land
    /// </summary>
    [Serializable]
    class Country
    {
        /// <summary>
        /// Liste der Vereine
        /// </summary>
        private List<Club> Clubs;
        
        /// <summary>
        /// Name des Landes
        /// </summary>
        private string p_Name;
        public string Name { get { return p_Name; } }

        /// <summary>
        /// Referenz zum Planeten vom Universum
        /// </summary>
        private Planet p_Planet;
        public Planet Planet { get { return p_Planet; } }

        /// <summary>
        /// Hoechste Liga
        /// </summary>
        private Division p_FirstDivision;
        public Division FirstDivision { get { return p_FirstDivision; } }

        /// <summary>
        /// Ermittelt die Ligenhoehe
        /// </summary>
        public byte DivisionCount
        {
            get
            {
                // Counts the links from the top division; with no divisions the result is 0.
                Division Division = p_FirstDivision;
                byte DivisionCount = 0;

                while (Division != null)
                {
                    Division = Division.LowerDivision;
                    DivisionCount++;
                }

                return DivisionCount;
            }
        }

        /// <summary>
        /// privater Konstruktor
        /// </summary>
        /// <param name="Name">Name des Landes</param>
        /// <param name="Planet">Referenz zum Planeten-Objekt vom Universum</param>
        private Country(string Name, Planet Planet)
        {
            p_Name = Name;
            p_Planet = Planet;
            p_FirstDivision = null;

            // Vereinsliste
            Clubs = new List<Club>();
        }

        /// <summary>
        /// Ermittelt ein Land von der Planetendatenbank
        /// </summary>
        /// <param name="Node">XML-Top-Node</param>
        /// <param name="Planet"></param>
        /// <returns></returns>
        public static Country Create(XmlNode Node, Planet Planet, DataPool DataPool)
        {
            // fuer den Ausnahmefall des Nichtvorhandenseins des Attributes
            XmlNode currentNode;

            // Neues Land
            currentNode = ExtendedXmlNode.FindChildNode("name", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land/name konnte nicht gefunden werden");
            string Name = currentNode.InnerText;
            // The country exists before its clubs so that each club can hold a reference back to
            // it.
            Country Country = new Country(Name, Planet);

            // Neue Vereine
            currentNode = ExtendedXmlNode.FindChildNode("vereine", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Name + "}/vereine konnte nicht gefunden werden");
            // Clubs must be read before the leagues, because league composition refers to clubs by
            // their 0-based position in this list, which is document order.
            foreach (XmlNode childNode in currentNode)
            {
                Country.Clubs.Add(Club.Create(childNode, Country, DataPool));
            }

            // Ligen auslesen
            currentNode = ExtendedXmlNode.FindChildNode("ligasystem", ExtendedXmlNode.FindChildNode("maenner", Node));
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Name + "}/maenner/ligasystem konnte nicht gefunden werden");
            // Levels count from 1 in document order, so the first class is the top division.
            byte DivLevel = 1;
            foreach (XmlNode childNode in currentNode)
            {
                Division Division = Division.Create(childNode, Country, DivLevel);
                if (DivLevel == 1)
                    Country.p_FirstDivision = Division;
                else
                {
                    // GetDivision walks the LowerDivision links, so the previous level must
                    // already be linked. This holds because classes are linked in order.
                    Division.HigherDivision = Country.GetDivision(Convert.ToByte(DivLevel - 1));
                    Division.HigherDivision.LowerDivision = Division;
                }

                DivLevel++;
            }

            return Country;
        }

        /// <summary>
        /// Ermittelt eine Liga aus der Ligenkette
        /// </summary>
        /// <param name="Level"></param>
        /// <returns></returns>
        public Division GetDivision(byte Level)
        {
            Division Division = FirstDivision;
            while (Division != null && Division.Level != Level)
                Division = Division.LowerDivision;
            
            // Level 0, or a level beyond the chain, finds nothing and throws.
            if (Division == null)
                throw new ArgumentOutOfRangeException(Name + " hat lediglich eine Ligentiefe von " + DivisionCount);

            return Division;
        }

        /// <summary>
        /// Ermittelt eine Liga aus der Ligenkette
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="Parallel"></param>
        /// <returns></returns>
        public League GetLeague(byte Level, byte Parallel)
        {
            Division Division = GetDivision(Level);

            int ParallelCount = Division.Parallels.Count;
            // Parallel is 0-based.
            if (Parallel >= ParallelCount)
                throw new ArgumentOutOfRangeException("Die " + Convert.ToString(Level) + ".Klasse in " + Name + " hat nur " + Convert.ToString(ParallelCount) + " Staffeln!");

            return Division.Parallels[Parallel];
        }

        /// <summary>
        /// Ermittelt ein Club im Feld
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public Club GetClub(ushort Index)
        {
            // Index is 0-based, matching the club numbers in league composition.
            if (Index >= Clubs.Count)
                throw new ArgumentOutOfRangeException(Name + " hat nur " + Convert.ToString(Clubs.Count) + " Vereine!");

            return Clubs[Index];
        }
    }
}
