using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Playnite
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Compares two sets as sets. Two nulls are equal; a null and a set are not.
        /// </summary>
        public static bool IsHashSetEqual<T>(this ISet<T> source, ISet<T> target)
        {
            if (source == null || target == null)
            {
                return source == null && target == null;
            }

            return source.SetEquals(target);
        }

        /// <summary>
        /// True when both lists hold equal items in the same order. Two nulls are equal; a null and
        /// a list are not.
        /// </summary>
        public static bool IsListEqualExact<T>(this IList<T> source, IList<T> target)
        {
            if (source == null || target == null)
            {
                return source == null && target == null;
            }

            return source.SequenceEqual(target);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        /// <summary>
        /// False for null as well as for an empty collection.
        /// </summary>
        public static bool HasItems<T>(this IEnumerable<T> source)
        {
            return source?.Any() == true;
        }
    }
}
