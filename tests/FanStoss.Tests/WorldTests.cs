/*
 * Covers the calendar, the league structure of the first country and its season run, loading
 * configuration and language from the current directory, and a human's death.
 */
using System;
using System.IO;
using FanStoss.Competitions.League;
using FanStoss.Game;
using FanStoss.Objects.Humans;
using FanStoss.Universum;
using Xunit;

namespace FanStoss.Tests
{
    public class WorldTests
    {
        [Fact]
        public void CalendarDaysAndWeeks()
        {
            // The constructor takes day, month and year in that order, as the date after NextDay
            // shows.
            Calendar Calendar = new Calendar(30, 6, 2026);
            Assert.False(Calendar.IsFirstDayOfMonth);
            Assert.True(Calendar.IsLastDayOfMonth);
            Assert.Equal(27, Calendar.CalendarWeek);

            Calendar.NextDay();
            Assert.Equal(new DateTime(2026, 7, 1), Calendar.Date);
            Assert.True(Calendar.IsFirstDayOfMonth);
            Assert.False(Calendar.IsLastDayOfMonth);

            // The Sunday before the year's first Monday still belongs to week 53, and that Monday
            // starts week 1, as in ISO 8601 week numbering.
            Assert.Equal(53, Calendar.GetCalendarWeek(new DateTime(2027, 1, 3)));
            Assert.Equal(1, Calendar.GetCalendarWeek(new DateTime(2027, 1, 4)));
        }

        [Fact]
        public void LeagueSystemOfACountry()
        {
            Country Country = TestGame.Create().Planet.Countries[0];

            // Divisions are counted from 1, parallel leagues from 0, and clubs from 0 to 8. Each
            // division links both up and down, and the links at the ends are null.
            Assert.Equal(2, Country.DivisionCount);
            Division First = Country.GetDivision(1);
            Assert.Same(Country.FirstDivision, First);
            Assert.Same(Country.GetDivision(2), First.LowerDivision);
            Assert.Null(First.LowerDivision.LowerDivision);
            Assert.Same(First, First.LowerDivision.HigherDivision);
            Assert.Null(First.HigherDivision);
            Assert.Throws<ArgumentOutOfRangeException>(() => Country.GetDivision(3));
            Assert.Same(First.Parallels[0], Country.GetLeague(1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => Country.GetLeague(1, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => Country.GetLeague(3, 0));
            Assert.Equal("Kickers Oberau", Country.GetClub(8).Name);
            Assert.Throws<ArgumentOutOfRangeException>(() => Country.GetClub(9));

            League League = Country.GetLeague(1, 0);
            DateTime Date = League.MatchDays[0].Date;
            // IsMatchDay holds only on a match day's date.
            Assert.True(League.IsMatchDay(Date));
            Assert.False(League.IsMatchDay(Date.AddDays(1)));
            Assert.Equal("1.Spieltag", League.RoundName);
            // After RoundsCount calls to GotoNextRound the season is over, the round name changes
            // and NextMatchDay is null.
            for (int Round = 0; Round < League.RoundsCount; Round++)
            {
                Assert.False(League.SeasonEnded);
                League.GotoNextRound();
            }
            Assert.True(League.SeasonEnded);
            Assert.Equal("Saison beendet", League.RoundName);
            Assert.Null(League.NextMatchDay);
        }

        [Fact]
        public void ConfigurationAndLanguageLoad()
        {
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(Folder, "languages"));
            // The configuration is read from config.xml in the current directory, and the language
            // file by name from its languages subfolder.
            File.WriteAllText(Path.Combine(Folder, "config.xml"), "<config><fullscreen>false</fullscreen><language>englisch</language><design>dunkel</design></config>");
            File.WriteAllText(Path.Combine(Folder, "languages", "englisch.xml"), "<sprache />");
            Environment.CurrentDirectory = Folder;

            Configuration Configuration = Configuration.load();
            Assert.False(Configuration.FullscreenMode);
            Assert.Equal("englisch", Configuration.Language);
            Assert.Equal("dunkel", Configuration.Design);
            // Even a language file with an empty root element loads to a non-null result.
            Assert.NotNull(Language.Load(Configuration.Language));
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void HumanDies()
        {
            Human Human = new Human("Max", "Muster", Gender.Male, new DateTime(1950, 1, 1));
            Assert.True(Human.IsAlive);

            // Dies takes day, month and year, as DayOfDeath shows.
            Human.Dies(3, 4, 2030);

            Assert.False(Human.IsAlive);
            Assert.Equal(new DateTime(2030, 4, 3), Human.DayOfDeath);
        }
    }
}
