using System;
using System.Globalization;

namespace FanStoss.Game
{
    /// <summary>
    /// Holds a single game date. The text properties use the current culture's month and day names.
    /// </summary>
    [Serializable]
    class Calendar
    {
        #region Felder

        private DateTime p_Date;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Liefert das Datum.
        /// </summary>
        public DateTime Date {
            get { return this.p_Date; }
        }

        /// <summary>
        /// Liefert den Monat als Text.
        /// </summary>
        public String MonthAsString {
            get { return this.p_Date.ToString("MMMM"); }
        }

        /// <summary>
        /// Liefert den Wochentag als Text.
        /// </summary>
        public String WeekdayAsString {
            get { return this.p_Date.ToString("dddd"); }
        }

        /// <summary>
        /// Liefert die Kalenderwoche.
        /// </summary>
        public byte CalendarWeek {
            get {
                System.Globalization.Calendar Calendar = CultureInfo.CurrentCulture.Calendar;
                // The week counts from Monday, and week 1 is the first week with at least four
                // days in the new year. Week numbers are at most 53, so the byte conversion cannot
                // overflow.
                return Convert.ToByte(Calendar.GetWeekOfYear(this.p_Date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));
            }
        }

        /// <summary>
        /// Liefert Ja, falls der Erste vom Monat ist, ansonsten ist es Nein.
        /// </summary>
        public bool IsFirstDayOfMonth {
            get { return this.p_Date.Day == 1; }
        }

        /// <summary>
        /// Liefert Ja, falls der Letzte vom Monat ist, ansonsten ist es Nein.
        /// </summary>
        public bool IsLastDayOfMonth {
            // Adding one day gives day 1 exactly when this is the last day of the month. For
            // example, 28 Feb 2023 plus one day is 1 Mar 2023, while 28 Feb 2024 plus one day is
            // 29 Feb 2024.
            get { return (this.p_Date.AddDays(1).Day == 1); }
        }

        /// <summary>
        /// Liefert das Datum in form ES["ddd., dd. MMMM yyyy" = "Mi., 08. Mai 1681"].
        /// </summary>
        public String DateAsString {
            // Day and month names come from the current culture, so the output changes with the
            // system language.
            get { return this.p_Date.ToString("ddd., dd. MMMM yyyy"); }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="Date">ES: DatumsV, GB: DateTime.</param>
        public Calendar(DateTime Date) {
            this.p_Date = Date;
        }

        /// <summary>
        /// Kopierkonstruktor.
        /// </summary>
        /// <param name="Day">Tag.</param>
        /// <param name="Month">Monat.</param>
        /// <param name="Year">Jahr.</param>
        public Calendar(byte Day, byte Month, short Year) : this(new DateTime(Year, Month, Day))
        {
        }

        /// <summary>
        /// Geht zum naechsten Tag ueber.
        /// </summary>
        public void NextDay() {
            // The stored date is replaced. Values already read from Date keep the old day, because
            // DateTime is a value type.
            this.p_Date = this.p_Date.AddDays(1);
        }

        /// <summary>
        /// Liefert die Kalenderwoche vom angegebenen Datum.
        /// </summary>
        /// <param name="Date">ES: KalenderW. GB: CalendarWeek</param>
        /// <returns>ES: KalenderW. GB: CalendarWeek</returns>
        public static byte GetCalendarWeek(DateTime Date) {
            System.Globalization.Calendar Calendar = CultureInfo.CurrentCulture.Calendar;
            // Uses the same rule as CalendarWeek, but for any date.
            return Convert.ToByte(Calendar.GetWeekOfYear(Date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));
        }

        #endregion
    }
}
