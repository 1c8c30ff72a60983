using System;
using System.Globalization;

namespace Playnite
{
    /// <summary>
    /// A date known to the year, to the month, or to the day. It is written as "yyyy", "yyyy-MM"
    /// or "yyyy-MM-dd", and two dates are equal when they are known to the same part and agree on it.
    /// </summary>
    public class PartialDate : IEquatable<PartialDate>
    {
        private static readonly string[] formats = { "yyyy", "yyyy-MM", "yyyy-MM-dd" };

        private readonly DateTime date;
        /// <summary>
        /// How many of year, month and day are known: 1, 2 or 3.
        /// </summary>
        private readonly int knownParts;

        private PartialDate(DateTime date, int knownParts)
        {
            this.date = date;
            this.knownParts = knownParts;
        }

        public PartialDate GetCopy()
        {
            return new PartialDate(date, knownParts);
        }

        public string Serialize()
        {
            return date.ToString(formats[knownParts - 1], CultureInfo.InvariantCulture);
        }

        public static PartialDate Deserialize(string text)
        {
            var parts = text.Split('-').Length;
            if (parts <= formats.Length &&
                DateTime.TryParseExact(text, formats[parts - 1], CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                return new PartialDate(date, parts);
            }

            throw new FormatException($"Can't deserialize PartialDate from \"{text}\".");
        }

        public bool Equals(PartialDate other)
        {
            return other is not null && date == other.date && knownParts == other.knownParts;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PartialDate);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(date, knownParts);
        }
    }
}
