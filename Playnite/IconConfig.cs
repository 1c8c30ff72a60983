/*
 * Describes an icon as a type string and a path. Value equality, hashing and copying work over
 * just those two fields, so app actions can copy and compare icons by content.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [AddCopyMethod]
    public partial class IconConfig : ObservableObject, ICopyable<IconConfig>, IEquatable<IconConfig>
    {
        /// <summary>
        /// Known values for Type; nothing here checks that Type holds one of them.
        /// </summary>
        public const string NerdFontIconType = "nerdfont";
        public const string ImageFileIconType = "imagefile";

        [ObservableProperty] private string type;

        [ObservableProperty] private string path;

        public IconConfig()
        {
        }

        public IconConfig(string type, string path)
        {
            // Writes the backing fields directly, so no property-change notifications are raised
            // while constructing.
            this.type = type;
            this.path = path;
        }

        public IconConfig GetCopy()
        {
            return new IconConfig()
            {
                Type = Type,
                Path = Path
            };
        }

        public HashSet<string> GetDiffProperties(IconConfig target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Type, target.Type)) { diff.Add("Type"); }
            if (!EqualityComparer<string>.Default.Equals(Path, target.Path)) { diff.Add("Path"); }

            return diff;
        }

        public override int GetHashCode()
        {
            // Hashes the same two fields Equals compares, so equal configs always produce the same
            // hash.
            var hashCode = new HashCode();
            hashCode.Add(Type);
            hashCode.Add(Path);
            return hashCode.ToHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IconConfig); 
        }

        /// <summary>
        /// Compares ordinally and case-sensitively. Two configs with both fields null are equal,
        /// and a copy equals its source.
        /// </summary>
        public bool Equals(IconConfig obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(Type, obj.Type))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(Path, obj.Path))
            {
                return false;
            }

            return true;
        }
    }
}
