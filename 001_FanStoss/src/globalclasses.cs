/*
 * Shared helpers used by several classes. Language loads an XML document from ./languages/ and
 * keeps its root element. ExtendedXmlNode finds direct child elements by exact name, which
 * DataPool.Create, PlayerPool.Create and Team.Create use to walk the game's XML. PlayerStatistics
 * keeps two counters that only go up. DataPool parses first names with gender and last names from
 * XML once, then hands out random picks that PlayerPool.Create and Team.Create use to name
 * generated players and trainers.
 */
using System;
using System.Xml;
using System.Collections.Generic;

/// <summary>
///  This file is a combination of all classes/structures/methods,
///  which are used by more than one class.
/// </summary>

namespace FanStoss
{
    class Language
    {
        #region Felder

        private System.Xml.XmlNode Node;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor: Erstellt eine Sprache aus dem XML-Node.
        /// </summary>
        private Language(System.Xml.XmlNode Node) {
            this.Node = Node;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Laed eine bestimmte Sprachdatei.
        /// </summary>
        /// <param name="Language">die zu ladende Sprache.</param>
        /// <returns>die geladene Sprachdatei.</returns>
        public static Language Load(String Language) {
            System.Xml.XmlDocument Doc = new XmlDocument();
            try {
                // The path is relative to the process's current directory; any load or parse
                // failure shows a message box with the error text and returns null, so callers
                // must check for null.
                Doc.Load(@"./languages/" + Language + ".xml");
            } catch (Exception e) {
                System.Windows.Forms.MessageBox.Show("Die Sprachdatei ./languages/" + Language + ".xml konnte nicht geladen werden. Folgender Fehler ist aufgetreten:\r\n" + e.Message);
                return null;
            }
            // Only the document's root element is kept.
            return new Language(Doc.DocumentElement);
        }

        #endregion
    }

    #region ExtendedXmlNode

    static class ExtendedXmlNode {
        /// <summary>
        /// Returns the first direct child whose Name matches exactly, case included, or null;
        /// deeper descendants are not searched.
        /// </summary>
        public static System.Xml.XmlNode FindChildNode(String Name, System.Xml.XmlNode ParentNode) {
            // ohne Elternknoten gibt es auch keinen Kindknoten
            if (ParentNode == null)
                return null;
            foreach (XmlNode ChildNode in ParentNode.ChildNodes) {
                if (ChildNode.Name.Equals(Name))
                    return ChildNode;
            }
            return null;
        }

        /// <summary>
        /// Collects every direct child with that exact name in document order, giving an empty list
        /// when none match; ParentNode must not be null, since unlike FindChildNode there is no
        /// null check.
        /// </summary>
        public static System.Collections.Generic.List<System.Xml.XmlNode> FindChildNodes(String Name, System.Xml.XmlNode ParentNode) {
            List<System.Xml.XmlNode> Result = new List<System.Xml.XmlNode>();
            foreach (XmlNode ChildNode in ParentNode.ChildNodes) {
                if (ChildNode.Name.Equals(Name))
                    Result.Add(ChildNode);
            }
            return Result;
        }
    }

    #endregion
}

namespace FanStoss.Game.Statistics {
    [Serializable]
    class PlayerStatistics {
        
        #region Felder

        /// <summary>
        /// Both start at zero and change only through the Increase methods, one step per call.
        /// </summary>
        private short p_PlayedMatches,
                      p_YellowCards;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Liefert die Anzahl von den gespielten Spielen.
        /// </summary>
        public short PlayedMatches {
            get { return this.p_PlayedMatches; }
        }

        public short YellowCards {
            get { return this.p_YellowCards; }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public PlayerStatistics()
        {
            this.p_PlayedMatches = 0;
            this.p_YellowCards = 0;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Erhoeht die gespielten Spielen.
        /// </summary>
        public void IncreasePlayedMatches() {
            this.p_PlayedMatches++;
        }

        /// <summary>
        /// Erhoeht die gelben Karten.
        /// </summary>
        public void IncreaseYellowCards() {
            this.p_YellowCards++;
        }

        #endregion
    }
}

namespace FanStoss.Game {
    [Serializable]
    class DataPool {
        #region Felder

        /// <summary>
        /// Static, so one generator serves every DataPool and is not part of the serialized state.
        /// </summary>
        private static System.Random Rnd = new Random();

        /// <summary>
        /// First names carry a gender; last names carry only text.
        /// </summary>
        private List<Objects.Humans.Surname> Surnames;
        private List<Objects.Humans.Lastname> Lastnames;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Kopierkonstruktor.
        /// </summary>
        /// <param name="Surnames">Vornamen</param>
        /// <param name="Lastnames">Nachnamen</param>
        private DataPool(List<Objects.Humans.Surname> Surnames, List<Objects.Humans.Lastname> Lastnames) {
            this.Surnames = Surnames;
            this.Lastnames = Lastnames;
        }

        /// <summary>
        /// Erstellt den DatenPool aus dem XML-Node.
        /// </summary>
        /// <param name="Node">Der XML-Node.</param>
        /// <returns>ein fertiger DatenPool.</returns>
        public static DataPool Create(System.Xml.XmlNode Node) {
            /* Vornamen */
            List<Objects.Humans.Surname> Surnames = new List<Objects.Humans.Surname>();
            // FindChildNode returns null for a null parent, so a missing namen element and a
            // missing vornamen element both end up in this one check.
            System.Xml.XmlNode NamesNode = FanStoss.ExtendedXmlNode.FindChildNode("vornamen", FanStoss.ExtendedXmlNode.FindChildNode("namen", Node));
            if (NamesNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /datenpool/namen/vornamen konnte nicht gefunden werden");
            // Every child node is read as a first name, whatever its tag.
            foreach (XmlNode NameNode in NamesNode.ChildNodes) {
                Objects.Humans.Surname Surname = new Objects.Humans.Surname();
                Surname.Name = NameNode.InnerText;
                String Gender;
                try {
                    // A missing attribute makes the indexer yield null and .Value throw; the catch
                    // turns that, or any other failure here, into XmlAttributeNotFoundException.
                    Gender = NameNode.Attributes["geschlecht"].Value;
                } catch (Exception) {
                    throw new XmlAttributeNotFoundException("Das Xml-Attribut /datenpool/namen/vornamen/vorname{" + Surname.Name + "}/geschlecht konnte nicht gefunden werden");
                }
                // Only the exact values m and w are accepted; anything else, such as M, throws
                // UnknownGenderException.
                if (Gender.Equals("m")) {
                    Surname.Gender = Objects.Humans.Gender.Male;
                } else if (Gender.Equals("w")) {
                    Surname.Gender = Objects.Humans.Gender.Female;
                } else {
                    throw new UnknownGenderException("Das Xml-Attribut /datenpool/namen/vornamen/vorname{" + Surname.Name + "}/geschlecht definiert ein unbekanntes Geschlecht");
                }
                Surnames.Add(Surname);
            }

            /* Nachnamen */
            List<Objects.Humans.Lastname> Lastnames = new List<Objects.Humans.Lastname>();
            // The namen lookup is repeated with the same null handling, so a missing nachnamen
            // element gets its own message.
            NamesNode = FanStoss.ExtendedXmlNode.FindChildNode("nachnamen", FanStoss.ExtendedXmlNode.FindChildNode("namen", Node));
            if (NamesNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /datenpool/namen/nachnamen konnte nicht gefunden werden");
            // Last names need no attribute; each child node's inner text is taken as is.
            foreach (XmlNode NameNode in NamesNode.ChildNodes) {
                Objects.Humans.Lastname Lastname = new Objects.Humans.Lastname();
                Lastname.Name = NameNode.InnerText;
                Lastnames.Add(Lastname);
            }

            return new DataPool(Surnames, Lastnames);
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Liefert ein Zufallsvorname.
        /// </summary>
        /// <returns>Vorname.</returns>
        public Objects.Humans.Surname GetRandomSurname() {
            // Next(Count) gives an index from 0 to Count - 1; for an empty list Next(0) returns 0
            // and the indexer throws ArgumentOutOfRangeException, and Create does not reject empty
            // lists.
            return this.Surnames[DataPool.Rnd.Next(this.Surnames.Count)];
        }

        /// <summary>
        /// Liefert ein Zufallsnachname.
        /// </summary>
        /// <returns>Nachname.</returns>
        public Objects.Humans.Lastname GetRandomLastname() {
            // Same draw over the last names, from the shared generator.
            return this.Lastnames[DataPool.Rnd.Next(this.Lastnames.Count)];
        }

        #endregion
    }
}
