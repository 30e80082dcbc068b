/*
 * Starts the game. It reads the configuration and loads the language that the configuration names.
 * It then either loads the savegame whose path is the first command-line argument or prepares a
 * season for a new game, and opens the main window. Any exception while loading or preparing is
 * shown in a message box and ends the program before a window exists. MainWindow gets the
 * configuration and the Logic instance and fills its list once, in its constructor.
 */
using System;
using System.Windows.Forms;
using FanStoss.Game;
using FanStoss.Universum;
using FanStoss.Objects.Matches;

namespace FanStoss
{
    /// <summary>
    /// Startet das Spiel
    /// </summary>
    static class Program
    {
        /// <param name="Args">optional der Pfad eines Spielstands</param>
        [STAThread]
        static void Main(string[] Args)
        {
            Configuration Configuration = Configuration.load();
            Language.Load(Configuration.Language);

            // Spielstand laden, sonst ein neues Spiel erstellen und die Saison vorbereiten
            Logic Logic;
            try
            {
                if (Args.Length > 0)
                    Logic.LoadSavegame(Args[0]);
                else
                    Logic.GetInstance().SeasonPreparations();
                // LoadSavegame is called statically and nothing it returns is kept, so the game in
                // play is fetched from GetInstance after either branch.
                Logic = Logic.GetInstance();
            }
            catch (Exception Exception)
            {
                // Only the message is shown, and the program then exits without starting the
                // message loop.
                MessageBox.Show(Exception.Message);
                return;
            }

            Application.EnableVisualStyles();
            Application.Run(new MainWindow(Configuration, Logic));
        }
    }

    /// <summary>
    /// Hauptfenster: zeigt das Spieldatum und den naechsten Spieltag jeder Liga
    /// </summary>
    class MainWindow : Form
    {
        public MainWindow(Configuration Configuration, Logic Logic)
        {
            // Fullscreen means a borderless, maximized window; otherwise Settings supplies the
            // default size.
            if (Configuration.FullscreenMode)
            {
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
            }
            else
                Size = Settings.WindowSizeDefault;
            Text = Logic.Calendar.DateAsString;

            ListBox List = new ListBox();
            List.Dock = DockStyle.Fill;
            foreach (Country Country in Logic.Planet.Countries)
            {
                // Walks each country's divisions from the first one downward; the loop ends when
                // LowerDivision is null at the lowest division.
                for (Competitions.League.Division Division = Country.FirstDivision; Division != null; Division = Division.LowerDivision)
                {
                    foreach (Competitions.League.League League in Division.Parallels)
                    {
                        List.Items.Add(League.Name + " - " + League.RoundName);
                        // A league with no next match day, as after its last round, shows only its
                        // name and round line.
                        if (League.NextMatchDay == null)
                            continue;
                        // Free rounds are written as spielfrei in place of a guest name, so Guest
                        // is not read for them.
                        foreach (Match Match in League.NextMatchDay.MatchList)
                            List.Items.Add(Match.Home.Name + " - " + (Match.IsFreeFromPlay ? "spielfrei" : Match.Guest.Name));
                    }
                }
            }
            Controls.Add(List);
        }
    }
}
