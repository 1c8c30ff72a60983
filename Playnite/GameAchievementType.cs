using System.Collections.Generic;

namespace Playnite
{
    /// <summary>
    /// Game achievement type information.
    /// </summary>
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class GameAchievementType : LibraryObject, ICopyable<GameAchievementType>
    {
        /// <summary>
        /// Gets copy of this instance.
        /// </summary>
        /// <returns>Copied instance.</returns>
        public GameAchievementType GetCopy()
        {
            // Copies the LibraryObject members Name and Id, which are the only data this type
            // holds.
            return new GameAchievementType
            {
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Gets set of properties that do not match with copied instanced.
        /// </summary>
        /// <param name="target">Object to compare.</param>
        /// <returns>Set of properties that do not match with copied instanced.</returns>
        public HashSet<string> GetDiffProperties(GameAchievementType target)
        {
            // Returns an empty set when Name and Id match ordinally. A null target throws.
            var results = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
            {
                results.Add(nameof(Name));
            }

            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
            {
                results.Add(nameof(Id));
            }

            return results;
        }
    }
}
