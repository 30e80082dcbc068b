/*
 * Checks that defects in the data file are reported with the path of the offending node.
 * CreateGameFrom loads the data.xml from the test output folder and lets a test alter it. It saves
 * the copy into a data subfolder of a new temporary folder, makes that folder the current
 * directory and builds a fresh Logic there, returning the exception this throws. The current
 * directory and the Logic singleton are shared by the whole process, which is why TestGame turns
 * off parallel test runs for the assembly.
 */
using System;
using System.IO;
using System.Xml;
using FanStoss.Game;
using Xunit;

namespace FanStoss.Tests
{
    public class DataFileTests
    {
        /// <summary>
        /// Aendert die mitgelieferte data.xml und erstellt daraus ein Spiel
        /// </summary>
        private static Exception CreateGameFrom(Action<XmlDocument> Change)
        {
            XmlDocument Document = new XmlDocument();
            Document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "data.xml"));
            Change(Document);
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Folder, "data"));
            Document.Save(Path.Combine(Folder, "data", "data.xml"));
            Environment.CurrentDirectory = Folder;
            // Without dropping the existing instance, GetInstance would hand back the game of an
            // earlier test instead of reading the changed file.
            Logic.RemoveInstance();
            try
            {
                // Record.Exception returns null when nothing is thrown, which then fails the type
                // assertion in the callers.
                return Record.Exception(() => Logic.GetInstance());
            }
            finally
            {
                // Restoring the directory and deleting the folder in finally keeps a failed build
                // from leaving later tests inside a deleted folder.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>
        /// Each row gives the node or attribute to remove, the exact exception type expected and a
        /// fragment of its message. The messages name the path, with the identifying value of an
        /// enclosing element in braces. Rows expecting typeof(Exception) need exactly that type,
        /// since Assert.IsType does not accept subclasses. The last row removes a whole spieltag
        /// element and expects a wrong entry count instead of a missing node.
        /// </summary>
        [Theory]
        [InlineData("/daten/datenpool", typeof(Exception), "/daten/datenpool konnte")]
        [InlineData("/daten/datenpool/namen/nachnamen", typeof(Exception), "/datenpool/namen/nachnamen konnte")]
        [InlineData("/daten/datenpool/namen/vornamen/vorname[1]/@geschlecht", typeof(Exception), "vorname{Thomas}/geschlecht konnte")]
        [InlineData("/daten/allgemein/startjahr", typeof(Exception), "/daten/allgemein/startjahr konnte")]
        [InlineData("/daten/laender/land/vereine", typeof(XmlNodeNotFoundException), "land{Deutschland}/vereine konnte")]
        [InlineData("/daten/laender/land/vereine/verein[2]/finanzen", typeof(XmlNodeNotFoundException), "verein{FC Eintracht Muehlbach}/finanzen konnte")]
        [InlineData("/daten/laender/land/vereine/verein[1]/staerke", typeof(XmlNodeNotFoundException), "verein{SV Blau-Weiss Nordhafen}/staerke konnte")]
        [InlineData("/daten/laender/land/vereine/verein[1]/stadion", typeof(XmlNodeNotFoundException), "verein{SV Blau-Weiss Nordhafen}/stadion konnte")]
        [InlineData("/daten/laender/land/vereine/verein[1]/stadion/groesse", typeof(XmlNodeNotFoundException), "stadion{Hafenstadion}/groesse konnte")]
        [InlineData("/daten/laender/land/maenner/ligasystem/klasse[1]/@name", typeof(XmlAttributeNotFoundException), "ligasystem/klasse/name konnte")]
        [InlineData("/daten/laender/land/maenner/ligasystem/klasse[2]/fernsehgelder", typeof(XmlNodeNotFoundException), "klasse{Verbandsliga}/fernsehgelder konnte")]
        [InlineData("/daten/laender/land/maenner/ligasystem/klasse[1]/staffeln/staffel/absteiger", typeof(XmlNodeNotFoundException), "klasse{Oberliga}/staffel{Nord}/absteiger konnte")]
        [InlineData("/daten/laender/land/maenner/ligasystem/klasse[2]/staffeln/staffel/spieltagwochen/spieltag[1]/@tag", typeof(XmlAttributeNotFoundException), "staffel{Sued}/spieltagwochen/spieltag/tag konnte")]
        [InlineData("/daten/laender/land/maenner/ligasystem/klasse[2]/staffeln/staffel/spieltagwochen/spieltag[1]", typeof(ArgumentOutOfRangeException), "hat nicht 10 Eintr")]
        public void MissingNodeNamesItsPath(string XPath, Type ExceptionType, string Message)
        {
            Exception Exception = CreateGameFrom(Document =>
            {
                XmlNode Node = Document.SelectSingleNode(XPath);
                // An attribute is not a child of its element in the DOM, so it is removed through
                // OwnerElement.Attributes. SelectSingleNode picks the first match, for example the
                // clubs of the first country.
                if (Node is XmlAttribute Attribute)
                    Attribute.OwnerElement.Attributes.Remove(Attribute);
                else
                    Node.ParentNode.RemoveChild(Node);
            });

            Assert.IsType(ExceptionType, Exception);
            Assert.Contains(Message, Exception.Message);
        }

        [Fact]
        public void UnknownGenderAndPromotedClubsInFirstDivision()
        {
            Exception Exception = CreateGameFrom(Document => Document.SelectSingleNode("//vorname[2]/@geschlecht").Value = "x");
            Assert.Contains("vorname{Michael}/geschlecht definiert ein unbekanntes Geschlecht", Exception.Message);
            // The same bad gender given straight to DataPool.Create, in a pool with a single first
            // name, yields the specific UnknownGenderException.
            Assert.IsType<UnknownGenderException>(Record.Exception(() => DataPool.Create(Document("<datenpool><namen><vornamen><vorname geschlecht='x'>A</vorname></vornamen></namen></datenpool>"))));

            // Giving the top class one promoted club must be refused with an
            // ArgumentOutOfRangeException.
            Exception = CreateGameFrom(Document => Document.SelectSingleNode("//klasse[1]//aufsteiger").InnerText = "1");
            Assert.IsType<ArgumentOutOfRangeException>(Exception);
            Assert.Contains("keine Aufsteiger", Exception.Message);
        }

        /// <summary>
        /// Returns the root element rather than the document, because DataPool.Create is given a
        /// node.
        /// </summary>
        private static XmlNode Document(string Xml)
        {
            XmlDocument Document = new XmlDocument();
            Document.LoadXml(Xml);
            return Document.DocumentElement;
        }
    }
}
