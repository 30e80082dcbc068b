/*
 * Holds the running game as one lazily created Logic instance, next to two static values in Rules.
 * Construction loads ./data/data.xml and builds, in order, the data pool, the calendar from the
 * start year, the transfer market and the planet; market and planet both receive the data pool, so
 * it must come first. The whole instance can be written to a file and read back with
 * BinaryFormatter, replacing the shared instance on load. SeasonPreparations then builds match
 * days for every league group of every country.
 */
using System;
using System.Collections.Generic;
using FanStoss.Universum;
using FanStoss.Game;
using System.Xml;
using FanStoss.Objects.Humans;

namespace FanStoss.Game
{
    /// <summary>
    /// Tabellenpunktwerteregeln
    /// </summary>
    static class Rules
    {
        public static byte ValuatedForGoals = 3;
        public static byte ValuatedAgainstGoals = 0;
    }

    /// <summary>
    /// Serialization covers everything reachable from the instance (users, calendar, market,
    /// planet, data pool), so each of those types must be serializable; the static Instance field
    /// is not part of the stream.
    /// </summary>
    [Serializable]
    class Logic
    {
        /// <summary>
        /// Singleton-Instanz
        /// </summary>
        private static Logic Instance;

        /// <summary>
        /// Name des Spiels
        /// </summary>
        private string p_Name;
        public string Name { get { return p_Name; } }

        /// <summary>
        /// Benutzer Liste
        /// </summary>
        private List<User> p_Users;
        public System.Collections.ObjectModel.ReadOnlyCollection<User> Users { get { return p_Users.AsReadOnly(); } }

        /// <summary>
        /// Kalender
        /// </summary>
        private Calendar p_Calendar;
        public Calendar Calendar { get { return p_Calendar; } }

        /// <summary>
        /// Transfermarkt
        /// </summary>
        private Transfermarket p_Transfermarket;
        public Transfermarket Transfermarket { get { return p_Transfermarket; } }

        /// <summary>
        /// Planet
        /// </summary>
        private Universum.Planet p_Planet;
        public Universum.Planet Planet { get { return p_Planet; } }

        /// <summary>
        /// Datenbank
        /// </summary>
        private DataPool p_DataPool;
        public DataPool DataPool { get { return p_DataPool; } }

        /// <summary>
        /// Privater Konstruktor
        /// </summary>
        private Logic(string Name)
        {
            this.p_Name = Name;
            this.p_Users = new List<User>();

            // Datenbank laden
            XmlDocument XmlDoc = new XmlDocument();
            try
            {
                // Load and read errors are rethrown as a plain Exception carrying only the
                // original message, not the original exception object.
                XmlDoc.Load("./data/data.xml");
            }
            catch (Exception Exception)
            {
                throw new Exception("Beim Laden der Datenbank ./data/data.xml ist folgender Fehler aufgetreten:\r\n" + Exception.Message);
            }

            // DataPool auslesen
            XmlNode Node;

            try
            {
                Node = ExtendedXmlNode.FindChildNode("datenpool", XmlDoc.DocumentElement);
                if (Node == null)
                    throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/datenpool konnte nicht gefunden werden");
                p_DataPool = DataPool.Create(Node);
            }
            catch (Exception Exception)
            {
                throw new Exception("Beim Auslesen der Datenbank ./data/data.xml ist folgender Fehler aufgetreten:\r\n" + Exception.Message);
            }

            // Kalender erstellen
            // fuer den Ausnahmefall des Nichtvorhandenseins des Attributes
            XmlNode currentNode;
            short Year;
            try
            {
                currentNode = ExtendedXmlNode.FindChildNode("startjahr", ExtendedXmlNode.FindChildNode("allgemein", XmlDoc.DocumentElement));
                if (currentNode == null)
                    throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/allgemein/startjahr konnte nicht gefunden werden");
                // Convert.ToInt16 throws on non-numeric text or values outside -32768 to 32767;
                // the catch below turns that into the same kind of message.
                Year = Convert.ToInt16(currentNode.InnerText);
            }
            catch (Exception Exception)
            {
                throw new Exception("Beim Auslesen der Datenbank ./data/data.xml ist folgender Fehler aufgetreten:\r\n" + Exception.Message);
            }
            // Built only once the year was read; its date is where League.CreateMatchDays starts
            // scheduling.
            p_Calendar = new Calendar(1, 7, Year);

            // Nationendatenbank Node ermitteln
            XmlNode Nation;
            try
            {
                Nation = ExtendedXmlNode.FindChildNode("laender", XmlDoc.DocumentElement);
                if (Nation == null)
                    throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender konnte nicht gefunden werden");
            }
            catch (Exception Exception)
            {
                throw new Exception("Beim Auslesen der Datenbank ./data/data.xml ist folgender Fehler aufgetreten:\r\n" + Exception.Message);
            }

            // Both calls need the data pool created above; Planet.Create also receives the laender
            // node.
            p_Transfermarket = Game.Transfermarket.Create(DataPool);
            p_Planet = Universum.Planet.Create(Nation, DataPool);
        }

        /// <summary>
        /// Ermittelt die Instanz vom Singleton
        /// </summary>
        /// <returns></returns>
        public static Logic GetInstance()
        {
            // The first call builds the game from data.xml with an empty name; an exception from
            // the constructor propagates and leaves Instance null, so the next call tries again.
            if (Instance == null)
                Instance = new Logic("");
            return Instance;
        }

        /// <summary>
        /// Entfernt die Singleton-Instanz
        /// </summary>
        public static void RemoveInstance()
        {
            // Afterwards InGame returns false and the next GetInstance reloads data.xml from
            // scratch.
            Instance = null;
        }

        /// <summary>
        /// Laedt einen Spielstand
        /// </summary>
        /// <param name="SaveGame"></param>
        public static void LoadSavegame(string SaveGame)
        {
            // FileMode.Open throws if the file does not exist.
            using (System.IO.FileStream FileStream = new System.IO.FileStream(SaveGame, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Instance is replaced only after Deserialize returns, so a failing read leaves
                // the current game in place.
                Instance = (Logic)BinaryFormatter.Deserialize(FileStream);
            }
        }

        /// <summary>
        /// Speichert den laufenden Spielstand
        /// </summary>
        /// <param name="SaveGame"></param>
        public static void SaveSavegame(string SaveGame)
        {
            // FileMode.Create truncates an existing file of the same name.
            using (System.IO.FileStream FileStream = new System.IO.FileStream(SaveGame, System.IO.FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                BinaryFormatter.Serialize(FileStream, Instance);
            }
        }

        /// <summary>
        /// Prueft ob ein laufendes Spiel existiert
        /// </summary>
        /// <returns></returns>
        public static bool InGame()
        {
            // A game counts as running only with an instance and at least one user.
            return Instance != null && Instance.Users.Count > 0;
        }

        /// <summary>
        /// Haengt einen Benutzer an die Liste an
        /// </summary>
        /// <param name="User"></param>
        public void AddUser(User User)
        {
            p_Users.Add(User);
        }

        /// <summary>
        /// Vorbereitungen fuer die kommende Saison treffen
        /// </summary>
        public void SeasonPreparations()
        {
            foreach (Country Land in Planet.Countries)
            {
                // Divisions are visited from the top through LowerDivision until the chain ends at
                // null.
                for (Competitions.League.Division Liga = Land.FirstDivision; Liga != null; Liga = Liga.LowerDivision)
                {
                    foreach (Competitions.League.League Staffel in Liga.Parallels)
                    {
                        // CreateMatchDays reads the date through GetInstance rather than through
                        // this object, so the shared instance's calendar decides the schedule.
                        Staffel.CreateMatchDays();
                    }
                }
            }
        }
    }
}
