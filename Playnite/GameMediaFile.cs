using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace Playnite
{
    /// <summary>
    /// Represents media file that's link to game.
    /// </summary>
    [AddCopyMethod]
    public partial class GameMediaFile : ObservableObject, System.IEquatable<GameMediaFile>, ICopyable<GameMediaFile>
    {
        /// <summary>
        /// Gets or sets media file type.
        /// </summary>
        [ObservableProperty]
        private string type;

        /// <summary>
        /// Gets or sets media file path.
        /// </summary>
        [ObservableProperty]
        private string path;

        /// <summary>
        /// Initializes new instance of the <see cref="GameMediaFile"/> class.
        /// </summary>
        public GameMediaFile()
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="GameMediaFile"/> class.
        /// </summary>
        /// <param name="type">Media file type.</param>
        /// <param name="path">Media file path.</param>
        public GameMediaFile(string type, string path)
        {
            // Fields are assigned directly, so no PropertyChanged is raised while the object is
            // being constructed.
            this.type = type;
            this.path = path;
        }

        /// <summary>
        /// Gets copy of this instance.
        /// </summary>
        /// <returns>Copied instance.</returns>
        public GameMediaFile GetCopy()
        {
            // The new instance has no subscribers yet, so setting the properties here notifies
            // nobody.
            return new GameMediaFile
            {
                Type = Type,
                Path = Path,
            };
        }

        /// <summary>
        /// Gets set of properties that do not match with copied instanced.
        /// </summary>
        /// <param name="target">Object to compare.</param>
        /// <returns>Set of properties that do not match with copied instanced.</returns>
        public HashSet<string> GetDiffProperties(GameMediaFile target)
        {
            // Returns an empty set when both objects match. A null target throws
            // NullReferenceException. Strings are compared ordinally and case-sensitively, and two
            // nulls count as equal.
            var results = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Type, target.Type))
            {
                results.Add(nameof(Type));
            }

            if (!EqualityComparer<string>.Default.Equals(Path, target.Path))
            {
                results.Add(nameof(Path));
            }

            return results;
        }

        /// <summary>
        /// Gets hash code for the object.
        /// </summary>
        /// <returns>Hash code for the object.</returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal objects hash the same. Both fields are
            // mutable, so changing one while the object sits in a hash set or dictionary key
            // breaks lookups.
            var hash = new System.HashCode();
            hash.Add(Type);
            hash.Add(Path);
            return hash.ToHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the other object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // A null, or any object that is not a GameMediaFile, falls through to the typed
            // overload as null and yields false.
            return Equals(obj as GameMediaFile);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the other object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        public bool Equals(GameMediaFile obj)
        {
            // A null argument is never equal, even when this instance has null Type and Path.
            if (obj == null)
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
