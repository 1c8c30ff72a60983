/*
 * Holds a view's filter setup: whether hidden items show, whether all filters must match, and an
 * ordered list of filter entries. Each entry names a filter, carries its saved settings and
 * records whether it is negated. Both classes have value equality with hash codes built from the
 * same fields, a deep GetCopy, and a GetDiffProperties that lists changed property names. A copied
 * configuration therefore compares equal to its source until edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [AddCopyMethod]
    public class ViewConfigFilterItem : IEquatable<ViewConfigFilterItem>, ICopyable<ViewConfigFilterItem>
    {
        public string FilterId { get; set; }

        public string SavedSettings { get; set; }

        public bool Negated { get; set; }

        public ViewConfigFilterItem GetCopy()
        {
            return new ViewConfigFilterItem()
            {
                FilterId = FilterId,
                SavedSettings = SavedSettings,
                Negated = Negated
            };
        }

        public HashSet<string> GetDiffProperties(ViewConfigFilterItem target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(FilterId, target.FilterId)) { diff.Add("FilterId"); }
            if (!EqualityComparer<string>.Default.Equals(SavedSettings, target.SavedSettings)) { diff.Add("SavedSettings"); }
            // An item that differs from its copy only by Negated yields {"Negated"} and also fails
            // Equals.
            if (!EqualityComparer<bool>.Default.Equals(Negated, target.Negated)) { diff.Add("Negated"); }

            return diff;
        }

        /// <summary>
        /// Combines the same three fields Equals compares, so equal items hash equally; null
        /// strings are accepted by HashCode.Add.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = new HashCode();
            hashCode.Add(FilterId);
            hashCode.Add(SavedSettings);
            hashCode.Add(Negated);
            return hashCode.ToHashCode();
        }

        public override bool Equals(object obj) 
        { 
            // An object of any other type becomes null through as and so compares unequal.
            return Equals(obj as ViewConfigFilterItem); 
        }

        public bool Equals(ViewConfigFilterItem obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(FilterId, obj.FilterId))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(SavedSettings, obj.SavedSettings))
            {
                return false;
            }

            if (!EqualityComparer<bool>.Default.Equals(Negated, obj.Negated))
            {
                return false;
            }

            return true;
        }
    }

    [AddCopyMethod]
    public partial class FilteringConfiguration : ObservableObject, IEquatable<FilteringConfiguration>, ICopyable<FilteringConfiguration>
    {
        [ObservableProperty] private bool showHidden;

        [ObservableProperty] private bool matchAll;

        [ObservableProperty] private ObservableCollection<ViewConfigFilterItem> filters;

        /// <summary>
        /// Each filter item is copied with its own GetCopy, so editing an entry in the copy leaves
        /// the source's list untouched; a null Filters stays null.
        /// </summary>
        public FilteringConfiguration GetCopy()
        {
            return new FilteringConfiguration()
            {
                ShowHidden = ShowHidden,
                MatchAll = MatchAll,
                Filters = Filters?.Select(a => a.GetCopy()).ToObservableCollection(),
            };
        }

        public HashSet<string> GetDiffProperties(FilteringConfiguration target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<bool>.Default.Equals(ShowHidden, target.ShowHidden)) { diff.Add("ShowHidden"); }
            if (!EqualityComparer<bool>.Default.Equals(MatchAll, target.MatchAll)) { diff.Add("MatchAll"); }
            // Filters is compared as a whole list through IsListEqualExact, so any change inside
            // it reports only "Filters", not which entry changed.
            if (!Filters.IsListEqualExact(target.Filters)) { diff.Add("Filters"); }

            return diff;
        }

        /// <summary>
        /// Filters is hashed item by item, as Equals compares it, so a copy hashes like its source.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = new HashCode();
            hashCode.Add(ShowHidden);
            hashCode.Add(MatchAll);
            // A null Filters hashes like an empty list. That is allowed because matching hashes do
            // not require equality.
            foreach (var filter in Filters ?? Enumerable.Empty<ViewConfigFilterItem>())
            {
                hashCode.Add(filter);
            }

            return hashCode.ToHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FilteringConfiguration);
        }

        /// <summary>
        /// Checks fail fast in the order ShowHidden, MatchAll, Filters; the list comparison runs
        /// only when both flags match.
        /// </summary>
        public bool Equals(FilteringConfiguration obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (!EqualityComparer<bool>.Default.Equals(ShowHidden, obj.ShowHidden))
            {
                return false;
            }

            if (!EqualityComparer<bool>.Default.Equals(MatchAll, obj.MatchAll))
            {
                return false;
            }

            if (!Filters.IsListEqualExact(obj.Filters))
            {
                return false;
            }

            return true;
        }
    }
}
