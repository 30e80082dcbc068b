using System;
using FanStoss.Objects.Humans;
using FanStoss.Game;
using System.Xml;

namespace FanStoss.Objects.Club
{
    /// <summary>
    /// Klasse zur Verwaltung von Clubs
    /// </summary>
    [Serializable]
    class Club
    {
        /// <summary>
        /// Referenz zum Land
        /// </summary>
        private Universum.Country p_Country;
        public Universum.Country Country { get { return p_Country; } }

        /// <summary>
        /// Clubname; bsp. FC Union-Paradisiacco 92.29.Spandau
        /// </summary>
        private string p_Name;
        public string Name { get { return p_Name; } }

        /// <summary>
        /// Clubkurzname; bsp. FCUP.Spandau
        /// </summary>
        private string p_Shortname;
        public string Shortname { get { return p_Shortname; } }

        /// <summary>
        /// Pfad zur Vereinslogodatei
        /// </summary>
        private string p_EmblemPath;
        public string EmblemPath { get { return p_EmblemPath; } }

        /// <summary>
        /// Referenz zum President
        /// </summary>
        private Human p_President;
        public Human President { get { return p_President; } }

        /// <summary>
        /// Referenz zum Manager
        /// </summary>
        private Human p_Manager;
        public Human Manager { get { return p_Manager; } }

        /// <summary>
        /// Referenz zu den Finanzen
        /// </summary>
        private Finances p_Finances;
        public Finances Finances { get { return p_Finances; } }

        /// <summary>
        /// Referenz zum TeamObjekt
        /// </summary>
        private Team p_FirstTeam;
        public Team FirstTeam { get { return p_FirstTeam; } }

        /// <summary>
        /// Idiotscher Konstruktor
        /// </summary>
        private Club()
        {
        }

        /// <summary>
        /// Ermittelt einen Verein von gesamte Nationen
        /// </summary>
        /// <param name="Node">XML-Top-Node</param>
        /// <returns></returns>
        public static Club Create(XmlNode Node, Universum.Country Country, DataPool DataPool)
        {
            // The private constructor is used so that the fields can be filled step by step from
            // the XML.
            Club Club = new Club();
            // Country is set first because the error messages below use its name.
            Club.p_Country = Country;
            XmlNode currentNode;

            // Name
            currentNode = ExtendedXmlNode.FindChildNode("name", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/vereine/verein/name konnte nicht gefunden werden");
            // The name is read before the other nodes because their error messages include it.
            Club.p_Name = currentNode.InnerText;

            // Kurzname
            currentNode = ExtendedXmlNode.FindChildNode("kurzname", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/vereine/verein{" + Club.p_Name + "}/kurzname konnte nicht gefunden werden");
            Club.p_Shortname = currentNode.InnerText;

            // Wappendatei
            currentNode = ExtendedXmlNode.FindChildNode("wappendatei", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/vereine/verein{" + Club.p_Name + "}/wappendatei konnte nicht gefunden werden");
            // This is plain string concatenation, so Settings.EmblemFolder must end with a path
            // separator.
            Club.p_EmblemPath = Settings.EmblemFolder + currentNode.InnerText;

            // Finanzen
            currentNode = ExtendedXmlNode.FindChildNode("finanzen", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/vereine/verein{" + Club.p_Name + "}/finanzen konnte nicht gefunden werden");
            // Finances get a back reference to this club. FirstTeam is still null at this point;
            // it is created next from the whole club node, not from a child.
            Club.p_Finances = Finances.Create(currentNode, Club);

            // First-Team
            Club.p_FirstTeam = Team.Create(Node, Club, DataPool);

            return Club;
        }

        /// <summary>
        /// Aendert den Trainer des Vereins
        /// </summary>
        /// <param name="NewManager">neuer Manager</param>
        public void ChangeManager(Humans.Human NewManager)
        {
            // Null clears the manager; User.ChangeManagedTeam uses that for the club it leaves.
            p_Manager = NewManager;
        }
    }
}
