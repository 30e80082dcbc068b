/*
 * Builds one league group of a division from its XML data and turns it into dated match days.
 * Create reads the name, the promotion and relegation counts, the team list and one
 * calendar-week/weekday pair per round, checks that the pair count equals the round count, then
 * registers the new league with each of its teams. CreateMatchDays later pairs teams from the
 * generated match plan and places each round on the next date that IsMatchDay accepts, starting
 * from the game calendar's current date. NextMatchDay and the round counter in the base class then
 * walk through the p_MatchDays list it fills.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using FanStoss.Objects.Club;
using FanStoss.Objects.Matches;
using FanStoss.Standings;
using FanStoss.Game;
using FanStoss.Universum;

namespace FanStoss.Competitions.League
{
    /// <summary>
    /// Klasse fuer Ligastaffeln
    /// </summary>
    [Serializable]
    class League : NationalCompetition
    {
        /// <summary>
        /// zugehoerige Liga
        /// </summary>
        private Division p_Division;
        public Division Division { get { return p_Division; } }

        /// <summary>
        /// Liga Aufstiegsplaetze
        /// </summary>
        private byte p_PromotionsCount;
        public byte PromotionsCount { get { return p_PromotionsCount; } }

        /// <summary>
        /// Liga Abstiegsplaetze
        /// </summary>
        private byte p_RelegationsCount;
        public byte RelegationsCount { get { return p_RelegationsCount; } }

        /// <summary>
        /// ermittelt die Teilnehmerzahl
        /// </summary>
        public byte Size { get { return Convert.ToByte(Teams.Count); } }

        /// <summary>
        /// ermittelt die Rundenanzahl
        /// </summary>
        public byte RoundsCount { get { return Convert.ToByte((Teams.Count - 1 + Teams.Count % 2) * 2); } }

        /// <summary>
        /// prueft ob die Saison beendet ist
        /// </summary>
        public bool SeasonEnded { get { return p_Round > RoundsCount; } }

        /// <summary>
        /// ermittelt den Rundennamen
        /// </summary>
        public string RoundName { get { return (!SeasonEnded) ? p_Round + ".Spieltag" : "Saison beendet"; } }

        /// <summary>
        /// geschuetzter Konstruktor
        /// </summary>
        private League(string Name, Country Country, Division Division, List<Team> Teams, byte PromotionsCount, byte RelegationsCount, RoundDate[] Dates)
            : base(Name, Country)
        {
            this.p_Division = Division;
            // The team list is kept as given, and its order fixes the 1-based numbers the match
            // plan uses for each team.
            this.p_Teams = Teams;
            this.p_PromotionsCount = PromotionsCount;
            this.p_RelegationsCount = RelegationsCount;
            // Starts empty, so NextMatchDay returns null until CreateMatchDays has run (round 1 is
            // greater than a count of 0).
            p_MatchDays = new List<MatchDay>();
            RoundDates = Dates;
        }
        /// <summary>
        /// Ermittelt eine Liga aus der Datenbank
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="Country"></param>
        /// <param name="Division"></param>
        /// <returns></returns>
        public static League Create(XmlNode Node, Country Country, Division Division)
        {
            string Name;
            try
            {
                // A missing attribute makes the indexer return null, so the Value access fails and
                // is rethrown below as an XmlAttributeNotFoundException naming the XML path.
                Name = Node.Attributes["name"].Value;
            }
            catch (Exception)
            {
                throw new XmlAttributeNotFoundException("Das Xml-Attribut /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Division.Name + "}/staffel/name konnte nicht gefunden werden");
            }

            // fuer den Ausnahmefall des Nichtvorhandenseins des Attributes
            XmlNode currentNode;

            // Node Aufsteiger definieren falls nicht vorhanden Exception werfen
            currentNode = ExtendedXmlNode.FindChildNode("aufsteiger", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Division.Name + "}/staffel{" + Name + "}/aufsteiger konnte nicht gefunden werden");
            // Convert.ToByte throws for non-numeric text or values outside 0 to 255; these
            // exceptions are not wrapped.
            byte PromotionsCount = Convert.ToByte(currentNode.InnerText);
            // Only the top division (Level 1) must have zero promotions; lower levels accept any
            // byte value.
            if (Division.Level == 1 && PromotionsCount > 0)
                throw new ArgumentOutOfRangeException("In der ersten Ligaklasse darf es keine Aufsteiger geben!");

            // Node Absteiger definieren falls nicht vorhanden Exception werfen
            currentNode = ExtendedXmlNode.FindChildNode("absteiger", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Division.Name + "}/staffel{" + Name + "}/absteiger konnte nicht gefunden werden");
            byte RelegationsCount = Convert.ToByte(currentNode.InnerText);

            // Ligazusammensetzung auslesen
            currentNode = ExtendedXmlNode.FindChildNode("zusammensetzung", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Division.Name + "}/staffel{" + Name + "}/zusammensetzung konnte nicht gefunden werden");
            List<Team> Teams = new List<Team>();
            foreach (XmlNode TeamNode in currentNode)
            {
                // Each child holds a 0-based index into the country's club list; GetClub throws
                // ArgumentOutOfRangeException past the end, and the club's first team is what
                // joins the league.
                Teams.Add(Country.GetClub(Convert.ToUInt16(TeamNode.InnerText)).FirstTeam);
            }

            // Spieltagsdaten auslesen
            byte RoundsCount = Convert.ToByte((Teams.Count - 1 + Teams.Count % 2) * 2);
            // The round count is a double round robin: with n teams, n - 1 + n % 2 rounds per
            // half, doubled. Example: 18 teams give 17 * 2 = 34; 17 teams give (16 + 1) * 2 = 34,
            // the odd count adding a bye slot. Above 128 teams the value exceeds 255 and
            // Convert.ToByte throws OverflowException.
            RoundDate[] Dates = new RoundDate[RoundsCount];

            currentNode = ExtendedXmlNode.FindChildNode("spieltagwochen", Node);
            if (currentNode == null)
                throw new XmlNodeNotFoundException("Der Xml-Knoten /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Division.Name + "}/staffel{" + Name + "}/spieltagwochen konnte nicht gefunden werden");
            // Exactly one entry per round is required, so every slot of Dates gets filled and each
            // round has a defined week and weekday.
            if (currentNode.ChildNodes.Count != RoundsCount)
                throw new ArgumentOutOfRangeException("Die Liste der Spieltagsdaten für Liga " + Division.Name + " " + Name + " in " + Country.Name + " hat nicht " + Convert.ToString(RoundsCount) + " Einträge!");

            byte i = 0;
            foreach (XmlNode childNode in currentNode)
            {
                string RawDayOfWeek;
                try
                {
                    // Each entry needs a tag attribute holding the weekday number, while the
                    // entry's text is the calendar week.
                    RawDayOfWeek = childNode.Attributes["tag"].Value;
                }
                catch (Exception)
                {
                    throw new XmlAttributeNotFoundException("Das Xml-Attribut /daten/laender/land{" + Country.Name + "}/maenner/ligasystem/klasse{" + Division.Name + "}/staffel{" + Name + "}/spieltagwochen/spieltag/tag konnte nicht gefunden werden");
                }
                // The weekday number follows System.DayOfWeek, where 0 is Sunday and 6 is
                // Saturday.
                Dates[i] = new RoundDate();
                // byte -> RoundDay.DayOfWeek umwandeln
                Dates[i].DayOfWeek = (DayOfWeek)Enum.ToObject(typeof(DayOfWeek), Convert.ToByte(RawDayOfWeek));
                Dates[i].CalendarWeek = Convert.ToByte(childNode.InnerText);
                i++;
            }

            // Erzeuge Liga
            {
                // Teams learn their league only after everything was read, so an exception earlier
                // in Create leaves no team pointing to a half-built league.
                League League = new League(Name, Country, Division, Teams, PromotionsCount, RelegationsCount, Dates);
                foreach (Team Team in Teams)
                {
                    Team.ChangeLeague(League);
                }
                return League;
            }
        }

        /// <summary>
        /// ermittelt ob an einem bestimmten Datum ein Spieltag stattfindet
        /// wird zur Erstellung des Spielplanes benoetigt
        /// </summary>
        public override bool IsMatchDay(DateTime Date)
        {
            // A date matches when any configured round has the same calendar week and weekday; the
            // year is not compared, so the same pair matches in every year.
            foreach (RoundDate RoundDate in RoundDates)
            {
                if (RoundDate.CalendarWeek == Calendar.GetCalendarWeek(Date) &&
                    RoundDate.DayOfWeek == Date.DayOfWeek) 
                    return true;
            }
            return false;
        }

        /// <summary>
        /// erstellt aus einem Spielplaneintrag die konkreten Spieltage
        /// die Methode betrachtet ausschliesslich den Liga- nicht den Koepfentag
        /// </summary>
        public void CreateMatchDays()
        {
            // The plan is indexed as match day, then match, then a pair of 1-based team numbers
            // whose first entry is home in the first half of the season.
            List<List<List<byte>>> MatchPlan = MatchPlans.MatchPlan.Create(this.Size);

            // CreateMatchDays reads the date through the shared Logic instance, so that instance
            // must already exist when this runs.
            DateTime Date = Logic.GetInstance().Calendar.Date;

            for (byte i = 0; i < RoundsCount; i++)
            {
                // Move forward one day at a time until a configured week and weekday is reached;
                // the first round can fall on the start date itself.
                while (!IsMatchDay(Date))
                {
                    Date = Date.AddDays(1);
                }

                List<Match> Matches = new List<Match>();
                // Round numbers are 1-based; the Matches list is filled after it has been handed
                // to the MatchDay.
                MatchDay MatchDay = new MatchDay(this, Convert.ToByte(i + 1), Matches, Date);

                // If the plan has fewer days than RoundsCount, the modulo wraps to its start: with
                // a 17-day plan, i = 17 picks plan day 0 again.
                List<List<byte>> MatchPlanMatchDay = MatchPlan[i % MatchPlan.Count];
                for (byte j = 0; j < MatchPlanMatchDay.Count; j++)
                {
                    List<byte> MatchPlanMatch = MatchPlanMatchDay[j];
                    Team HomeTeam, AwayTeam;
                    // die Nummer Size + 1 steht fuer spielfrei und hat kein Team
                    if (i < RoundsCount / 2)
                    {
                        // In the first half entry 0 is home. A number above Size is the bye: with
                        // 17 teams, number 18 gives null instead of an index.
                        HomeTeam = (MatchPlanMatch[0] > Size) ? null : p_Teams[MatchPlanMatch[0] - 1];
                        AwayTeam = (MatchPlanMatch[1] > Size) ? null : p_Teams[MatchPlanMatch[1] - 1];
                    }
                    else
                    {
                        // In the second half the same pair plays with home and away swapped, so
                        // with a 17-day plan for 18 teams, round 18 (i = 17) reverses round 1.
                        HomeTeam = (MatchPlanMatch[1] > Size) ? null : p_Teams[MatchPlanMatch[1] - 1];
                        AwayTeam = (MatchPlanMatch[0] > Size) ? null : p_Teams[MatchPlanMatch[0] - 1];
                    }

                    // A bye is stored as a match whose second team is null, with the team that has
                    // the bye in first place.
                    if (HomeTeam == null)
                    {
                        // der AwayTeam hat spielfrei
                        Matches.Add(new Match(AwayTeam, null, Date));
                    }
                    else if (AwayTeam == null)
                    {
                        // der HomeTeam hat spielfrei
                        Matches.Add(new Match(HomeTeam, null, Date));
                    }
                    else
                    {
                        Matches.Add(new Match(HomeTeam, AwayTeam, Date));
                    }
                }
                p_MatchDays.Add(MatchDay);
                // Step past the date just used, so the next round cannot be placed on the same
                // day.
                Date = Date.AddDays(1);
            }
        }
    }
}
