using System;
using FanStoss.Game;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FanStoss.Tests
{
    /// <summary>
    /// Erstellt ein neues Spiel aus den mitgelieferten Dateien im Ausgabeordner
    /// </summary>
    static class TestGame
    {
        public static Logic Create(bool PrepareSeason = true)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Logic.RemoveInstance();
            Logic Game = Logic.GetInstance();
            if (PrepareSeason)
                Game.SeasonPreparations();
            return Game;
        }
    }
}
