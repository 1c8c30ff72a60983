/*
 * Holds a typed external ID (a type ID plus a value) and a library type record that names such
 * IDs. Equality, hashing, matching and diffs on ExternalIdentifier all use the same
 * case-insensitive ordinal comparison of both strings, so instances that differ only in letter
 * case count as equal and land in the same hash bucket. ExternalIdentifierType copies and diffs
 * its Name and Id with exact comparison instead.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    public partial class ExternalIdentifier : ObservableObject, IEquatable<ExternalIdentifier>, ICopyable<ExternalIdentifier>
    {
        [ObservableProperty]
        public partial string TypeId { get; set; }

        [ObservableProperty]
        public partial string IdValue { get; set; }

        public ExternalIdentifier()
        {
        }

        public ExternalIdentifier(string typeId, string idValue)
        {
            this.TypeId = typeId;
            this.IdValue = idValue;
        }

        public override string ToString()
        {
            return TypeId + ": " + IdValue;
        }

        /// <summary>
        /// Matches only when both the type ID and the value are equal ignoring case. For example,
        /// "abc"/"X1" matches "ABC"/"x1". The importable argument must not be null because its
        /// members are read directly.
        /// </summary>
        public bool Matches(ImportableExternalIdentifier importable)
        {
            return StringComparer.OrdinalIgnoreCase.Equals(TypeId, importable.TypeId) &&
                   StringComparer.OrdinalIgnoreCase.Equals(IdValue, importable.IdValue);
        }

        public bool Matches(ExternalIdentifier other)
        {
            return StringComparer.OrdinalIgnoreCase.Equals(TypeId, other.TypeId) &&
                   StringComparer.OrdinalIgnoreCase.Equals(IdValue, other.IdValue);
        }

        public ExternalIdentifier GetCopy()
        {
            return new ExternalIdentifier()
            {
                TypeId = this.TypeId,
                IdValue = this.IdValue,
            };
        }

        /// <summary>
        /// Returns the names of the properties that differ. It uses the same case-insensitive rule
        /// as Matches, so a change only in letter case is not reported.
        /// </summary>
        public HashSet<string> GetDiffProperties(ExternalIdentifier target)
        {
            var collector = new HashSet<string>();
            if (!StringComparer.OrdinalIgnoreCase.Equals(this.TypeId, target.TypeId))
            {
                collector.Add("TypeId");
            }

            if (!StringComparer.OrdinalIgnoreCase.Equals(this.IdValue, target.IdValue))
            {
                collector.Add("IdValue");
            }

            return collector;
        }

        /// <summary>
        /// Hashes with the same case-insensitive comparer that Equals uses. This keeps equal
        /// instances with equal hashes when they are used in sets or as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(TypeId, StringComparer.OrdinalIgnoreCase);
            hash.Add(IdValue, StringComparer.OrdinalIgnoreCase);
            return hash.ToHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExternalIdentifier);
        }

        public bool Equals(ExternalIdentifier obj)
        {
            if (obj is null)
            {
                return false;
            }

            return Matches(obj);
        }

        /// <summary>
        /// The default comparer handles null on either side first, with two nulls counting as
        /// equal. It then calls Equals(ExternalIdentifier), so == follows the case-insensitive rule
        /// and not reference identity.
        /// </summary>
        public static bool operator ==(ExternalIdentifier l, ExternalIdentifier r) => EqualityComparer<ExternalIdentifier>.Default.Equals(l, r);

        public static bool operator !=(ExternalIdentifier l, ExternalIdentifier r) => !(l == r);
    }

    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class ExternalIdentifierType : LibraryObject, ICopyable<ExternalIdentifierType>
    {
        public ExternalIdentifierType()
        {
        }

        public ExternalIdentifierType(string id, string name) : base(id, name)
        {
        }

        public ExternalIdentifierType GetCopy()
        {
            return new ExternalIdentifierType()
            {
                Name = this.Name,
                Id = this.Id
            };
        }

        /// <summary>
        /// Unlike ExternalIdentifier, Name and Id are compared exactly, so a change only in letter
        /// case is reported.
        /// </summary>
        public HashSet<string> GetDiffProperties(ExternalIdentifierType target)
        {
            var collector = new HashSet<string>();
            if (!object.Equals(this.Name, target.Name))
            {
                collector.Add("Name");
            }

            if (!object.Equals(this.Id, target.Id))
            {
                collector.Add("Id");
            }

            return collector;
        }
    }
}
