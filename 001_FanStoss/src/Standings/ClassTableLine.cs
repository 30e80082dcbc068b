namespace FanStoss.Standings
{
    /// <summary>
    /// Eine Zeile der Tabelle
    /// </summary>
    class ClassTableLine
    {
    }
}
