/*
 * Represents a web link as a link type ID plus a URL, together with the library type record that
 * names link types. WebLink compares, hashes, matches and diffs both strings case-insensitively.
 * WebLinkType copies and diffs its Name and Id exactly.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    /// <summary>
    /// Link to arbitrary website.
    /// </summary>
    public partial class WebLink : ObservableObject, IEquatable<WebLink>, ICopyable<WebLink>
    {
        [ObservableProperty]
        public partial string TypeId { get; set; }

        [ObservableProperty]
        public partial string Url { get; set; }

        public WebLink()
        {
        }

        public WebLink(string typeId, string url)
        {
            this.TypeId = typeId;
            this.Url = url;
        }

        public override string ToString()
        {
            return TypeId + ": " + Url;
        }

        /// <summary>
        /// The whole URL is compared ignoring case, so links that differ only in path case, such as
        /// /Page and /page, match. The importable argument must not be null because its members are
        /// read directly.
        /// </summary>
        public bool Matches(ImportableWebLink importable)
        {
            return StringComparer.OrdinalIgnoreCase.Equals(TypeId, importable.TypeId) &&
                   StringComparer.OrdinalIgnoreCase.Equals(Url, importable.Url);
        }

        public bool Matches(WebLink other)
        {
            return StringComparer.OrdinalIgnoreCase.Equals(TypeId, other.TypeId) &&
                   StringComparer.OrdinalIgnoreCase.Equals(Url, other.Url);
        }

        public WebLink GetCopy()
        {
            return new WebLink()
            {
                TypeId = this.TypeId,
                Url = this.Url,
            };
        }

        /// <summary>
        /// Uses the same case-insensitive rule as Matches, so a URL change only in letter case is
        /// not reported as a difference.
        /// </summary>
        public HashSet<string> GetDiffProperties(WebLink target)
        {
            var collector = new HashSet<string>();
            if (!StringComparer.OrdinalIgnoreCase.Equals(this.TypeId, target.TypeId))
            {
                collector.Add("TypeId");
            }

            if (!StringComparer.OrdinalIgnoreCase.Equals(this.Url, target.Url))
            {
                collector.Add("Url");
            }

            return collector;
        }

        /// <summary>
        /// Uses the comparer that Equals uses, so case variants of one link share a hash and
        /// collapse to one entry in a HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(TypeId, StringComparer.OrdinalIgnoreCase);
            hash.Add(Url, StringComparer.OrdinalIgnoreCase);
            return hash.ToHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as WebLink);
        }

        public bool Equals(WebLink obj)
        {
            if (obj is null)
            {
                return false;
            }

            return Matches(obj);
        }

        /// <summary>
        /// Null on either side is handled by the default comparer, with two nulls being equal.
        /// Otherwise it defers to Equals(WebLink) and therefore to the case-insensitive Matches.
        /// </summary>
        public static bool operator ==(WebLink l, WebLink r) => EqualityComparer<WebLink>.Default.Equals(l, r);

        public static bool operator !=(WebLink l, WebLink r) => !(l == r);
    }

    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class WebLinkType : LibraryObject, ICopyable<WebLinkType>
    {
        public WebLinkType()
        {
        }

        public WebLinkType(string id, string name) : base(id, name)
        {
        }

        public WebLinkType GetCopy()
        {
            return new WebLinkType()
            {
                Name = this.Name,
                Id = this.Id
            };
        }

        /// <summary>
        /// Name and Id are compared exactly here, so a change only in letter case is reported,
        /// unlike on WebLink.
        /// </summary>
        public HashSet<string> GetDiffProperties(WebLinkType target)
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
