/*
 * Wraps a DateTime as an in-game calendar date. It parses and saves in the fixed "dd.MM.yyyy"
 * invariant format, steps forward by days, and compares against another GameDate, a DateTime or a
 * date string. String comparisons parse the string on each call. Every operator reports false when
 * the string cannot be parsed, so both == and != are false for a bad string.
 */
using System;
using System.Globalization;

namespace StreamGame.Base
{
    public struct GameDate
    {
        /// <summary>
        /// The only state. Next and AddDays return new instances instead of changing this value.
        /// </summary>
        readonly DateTime _date;

        public GameDate(string date)
        {
            // When parsing fails, TryParseExact leaves _date at DateTime.MinValue, so a bad string
            // yields that date rather than an exception.
            DateTime.TryParseExact(date, "dd.MM.yyyy", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out _date);
        }

        public GameDate(DateTime date)
        {
            _date = date;
        }

        public int Year => _date.Year;
        public int Month => _date.Month;
        public int Day => _date.Day;
        public DayOfWeek DayOfWeek => _date.DayOfWeek;
        public int DayOfYear => _date.DayOfYear;

        public GameDate Next()
        {
            return new GameDate(_date.AddDays(1));
        }

        public GameDate AddDays(int days)
        {
            return new GameDate(_date.AddDays(days));
        }

        public override string ToString()
        {
            // Display text follows the current culture and is not meant to be parsed back;
            // ToSaveString is the round-trip form.
            return _date.ToString("d", CultureInfo.CurrentCulture);
        }

        public string ToSaveString()
        {
            // Uses the same format and culture as the string constructor, so the result reads back
            // into an equal date.
            return _date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }

        public static bool operator >=(GameDate d1, string d2)
        {
            int? delta = DeltaDays(d1, d2);
            return delta != null && delta >= 0;
        }

        public static bool operator <=(GameDate d1, string d2)
        {
            int? delta = DeltaDays(d1, d2);
            return delta != null && delta <= 0;
        }

        public static bool operator >(GameDate d1, string d2)
        {
            int? delta = DeltaDays(d1, d2);
            return delta != null && delta > 0;
        }

        public static bool operator <(GameDate d1, string d2)
        {
            int? delta = DeltaDays(d1, d2);
            return delta != null && delta < 0;
        }

        public static bool operator ==(GameDate d1, string d2)
        {
            int? delta = DeltaDays(d1, d2);
            return delta != null && delta == 0;
        }

        public static bool operator !=(GameDate d1, string d2)
        {
            int? delta = DeltaDays(d1, d2);
            return delta != null && delta != 0;
        }

        /// <summary>
        /// Returns the whole days from d2 to d1, or null for a null or unparseable string.
        /// TimeSpan.Days truncates, so a gap of less than a full day counts as 0. If this date lies
        /// four days after the parsed string, the result is 4, which makes &gt; and &gt;= true.
        /// </summary>
        static int? DeltaDays(GameDate d1, string d2)
        {
            if (d2 == null) return null;
            if (!DateTime.TryParseExact(d2, "dd.MM.yyyy", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out DateTime date))
            {
                return null;
            }
            return (d1._date - date).Days;
        }

        public static bool operator >=(GameDate d1, DateTime d2)
        {
            return d1._date >= d2;
        }

        public static bool operator <=(GameDate d1, DateTime d2)
        {
            return d1._date <= d2;
        }

        public static bool operator >(GameDate d1, DateTime d2)
        {
            return d1._date > d2;
        }

        public static bool operator <(GameDate d1, DateTime d2)
        {
            return d1._date < d2;
        }

        public static bool operator ==(GameDate d1, DateTime d2)
        {
            return d1._date == d2;
        }

        public static bool operator !=(GameDate d1, DateTime d2)
        {
            return d1._date != d2;
        }

        public static bool operator >=(GameDate d1, GameDate d2)
        {
            return d1._date >= d2._date;
        }

        public static bool operator <=(GameDate d1, GameDate d2)
        {
            return d1._date <= d2._date;
        }

        public static bool operator >(GameDate d1, GameDate d2)
        {
            return d1._date > d2._date;
        }

        public static bool operator <(GameDate d1, GameDate d2)
        {
            return d1._date < d2._date;
        }

        public static bool operator ==(GameDate d1, GameDate d2)
        {
            return d1._date == d2._date;
        }

        public static bool operator !=(GameDate d1, GameDate d2)
        {
            return d1._date != d2._date;
        }
    }
}
