/*
 * Pairs a filter id with its saved settings text and compares items by value: it copies them,
 * names the properties that differ, and bases equality and hashing on both strings.
 */
using System;
using System.Collections.Generic;

namespace Playnite
{
	[AddCopyMethod]
	public class ViewConfiFilterItem : IEquatable<ViewConfiFilterItem>, ICopyable<ViewConfiFilterItem>
	{
		public string FilterId { get; set; }

		public string SavedSettings { get; set; }

		public ViewConfiFilterItem()
		{
		}

		public ViewConfiFilterItem GetCopy()
		{
			return new ViewConfiFilterItem()
			{
				FilterId = FilterId,
				SavedSettings = SavedSettings,
			};
		}

		/// <summary>
		/// Returns the names of the properties whose values differ, so an empty set means the items
		/// are equal. Target must not be null.
		/// </summary>
		public HashSet<string> GetDiffProperties(ViewConfiFilterItem target)
		{
			var result = new HashSet<string>();
			// Case-sensitive ordinal comparison, where two nulls count as equal.
			if (!EqualityComparer<string>.Default.Equals(FilterId, target.FilterId))
			{
				result.Add(nameof(FilterId));
			}
			if (!EqualityComparer<string>.Default.Equals(SavedSettings, target.SavedSettings))
			{
				result.Add(nameof(SavedSettings));
			}
			return result;
		}

		/// <summary>
		/// Hashes the same two strings that Equals compares, so equal items hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			var hash = new HashCode();
			hash.Add(FilterId);
			hash.Add(SavedSettings);
			return hash.ToHashCode();
		}

		public override bool Equals(object obj)
		{
			return obj is ViewConfiFilterItem item && Equals(item);
		}

		public bool Equals(ViewConfiFilterItem obj)
		{
			if (obj is null)
				return false;
			if (!EqualityComparer<string>.Default.Equals(FilterId, obj.FilterId))
				return false;
			if (!EqualityComparer<string>.Default.Equals(SavedSettings, obj.SavedSettings))
				return false;
			return true;
		}
	}
}
