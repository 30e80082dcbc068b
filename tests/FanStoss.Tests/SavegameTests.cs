/*
 * Saves a game in which a user runs club 6, drops the singleton and loads the file. It then checks
 * that the date, user, club links, squad and fixtures come back and point into the loaded world.
 */
using System.IO;
using System.Linq;
using FanStoss.Competitions.League;
using FanStoss.Game;
using FanStoss.Objects.Club;
using FanStoss.Objects.Humans;
using Xunit;

namespace FanStoss.Tests
{
    public class SavegameTests
    {
        [Fact]
        public void SavedGameLoadsAgain()
        {
            Logic Saved = TestGame.Create();
            Club Club = Saved.Planet.Countries[0].GetClub(6);
            User User = new User("Erika", "Muster", Gender.Female, new System.DateTime(1985, 5, 5));
            User.ChangeManagedTeam(Club);
            User.ChangeTrainedTeam(Club.FirstTeam);
            Saved.AddUser(User);
            // Advancing a day makes the compared date differ from the start date a fresh game
            // would have.
            Saved.Calendar.NextDay();
            string File = Path.GetTempFileName();

            Logic.SaveSavegame(File);
            // Removing the instance first means the loaded game cannot be the saved object, which
            // the NotSame check relies on.
            Logic.RemoveInstance();
            Logic.LoadSavegame(File);
            System.IO.File.Delete(File);

            Logic Loaded = Logic.GetInstance();
            Assert.NotSame(Saved, Loaded);
            Assert.True(Logic.InGame());
            Assert.Equal(Saved.Calendar.Date, Loaded.Calendar.Date);
            User LoadedUser = Assert.Single(Loaded.Users);
            Assert.Equal("Erika", LoadedUser.Surname);
            Assert.Same(Loaded.Planet.Countries[0].GetClub(6), LoadedUser.ManagedClub);
            Assert.Same(LoadedUser.ManagedClub.FirstTeam, LoadedUser.TrainedTeam);
            Assert.Same(LoadedUser, LoadedUser.TrainedTeam.Trainer);
            // Players are compared by last name and basic strength in slot order. An empty slot
            // yields an empty string, so gaps must match too.
            Assert.Equal(Club.FirstTeam.PlayerPool.AllPlayers.Select(Player => Player?.Lastname + Player?.BasicStrength),
                LoadedUser.TrainedTeam.PlayerPool.AllPlayers.Select(Player => Player?.Lastname + Player?.BasicStrength));
            League League = User.League, LoadedLeague = LoadedUser.League;
            // Guest?.Name covers free matches, which have no guest.
            Assert.Equal(League.MatchDays.SelectMany(MatchDay => MatchDay.MatchList).Select(Match => Match.Date + Match.Home.Name + Match.Guest?.Name),
                LoadedLeague.MatchDays.SelectMany(MatchDay => MatchDay.MatchList).Select(Match => Match.Date + Match.Home.Name + Match.Guest?.Name));
        }
    }
}
