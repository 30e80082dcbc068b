/*
 * Reads the display settings (fullscreen, language, design) from ./config.xml into a Configuration
 * object whose properties can be changed afterwards. Load starts from built-in defaults and
 * overwrites them in file order; a failure shows a message box and still returns an object.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using FanStoss;

namespace FanStoss
{
    /// <summary>
    /// Singleton-Objekt, welches die Konfigurationsdaten verwaltet und das Auslesen dieser beinhaltet
    /// </summary>
    class Configuration
    {
        /// <summary>
        /// Vollbildmodus benutzen
        /// </summary>
        private bool p_FullscreenMode;
        public bool FullscreenMode { get { return p_FullscreenMode; } set { p_FullscreenMode = value; } }
        
        /// <summary>
        /// Genutzte Sprache
        /// </summary>
        private string p_Language;
        public string Language { get { return p_Language; } set { p_Language = value; } }

        /// <summary>
        /// Genutztes Design
        /// </summary>
        private string p_Design;
        public string Design { get { return p_Design; } set { p_Design = value; } }

        /// <summary>
        /// Privater Konstruktor
        /// </summary>
        /// <param name="FullscreenMode"></param>
        /// <param name="Language"></param>
        /// <param name="Design"></param>
        private Configuration(bool FullscreenMode, string Language, string Design)
        {
            this.p_FullscreenMode = FullscreenMode;
            this.p_Language = Language;
            this.p_Design = Design;
        }

        /// <summary>
        /// Erzeugt ein neues Konfigurations-Objekt, mit den geladenen Einstellungen
        /// </summary>
        /// <returns></returns>
        public static Configuration load()
        {
            // Defaults for every setting that is not read from the file.
            bool FullscreenMode = true;
            string Language = "deutsch";
            string Design = "default";

            XmlDocument XmlDoc = new XmlDocument();
            try
            {
                // The path is relative to the process working directory; a missing or malformed
                // file is reported by the outer catch and all three defaults are kept.
                XmlDoc.Load("./config.xml");

                try
                {
                    // fuer den Ausnahmefall des Nichtvorhandenseins des Attributes
                    XmlNode currentNode;

                    // Nodes are read in a fixed order and the first missing one stops the rest: if
                    // fullscreen is read but language is missing, FullscreenMode comes from the
                    // file while Language stays deutsch and Design stays default.
                    currentNode = ExtendedXmlNode.FindChildNode("fullscreen", XmlDoc.DocumentElement); 
                    if (currentNode == null)
                        throw new XmlNodeNotFoundException("Der Xml-Knoten /config/fullscreen konnte nicht gefunden werden");
                    // Convert.ToBoolean accepts True or False in any letter case; other text such
                    // as 1 throws FormatException, which the inner catch reports.
                    FullscreenMode = Convert.ToBoolean(currentNode.InnerXml);
                    currentNode = ExtendedXmlNode.FindChildNode("language", XmlDoc.DocumentElement);
                    if (currentNode == null)
                        throw new XmlNodeNotFoundException("Der Xml-Knoten /config/language konnte nicht gefunden werden");
                    // InnerXml keeps markup and escaped characters as written in the file, unlike
                    // InnerText.
                    Language = currentNode.InnerXml;
                    currentNode = ExtendedXmlNode.FindChildNode("design", XmlDoc.DocumentElement);
                    if (currentNode == null)
                        throw new XmlNodeNotFoundException("Der Xml-Knoten /config/design konnte nicht gefunden werden");
                    Design = currentNode.InnerXml;
                }
                catch (Exception Exception)
                {
                    MessageBox.Show("Beim Auslesen der Konfigurationsdatei ./config.xml ist folgender Fehler aufgetreten:\r\n" +
                        Exception.Message);
                }
            }
            catch (Exception Exception)
            {
                MessageBox.Show("Beim Laden der Konfigurationsdatei ./config.xml ist folgender Fehler aufgetreten:\r\n" +
                    Exception.Message);
            }

            // Reached after success and after either error message alike.
            return new Configuration(FullscreenMode, Language, Design);
        }
    }
}
