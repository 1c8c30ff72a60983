using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace Playnite
{
    /// <summary>
    /// Game achievement trophy (medal) information.
    /// </summary>
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class GameAchievementTrophy : LibraryObject, ICopyable<GameAchievementTrophy>
    {
        /// <summary>
        /// Gets or sets path to trophy icon.
        /// </summary>
        [ObservableProperty]
        private string icon;

        /// <summary>
        /// Gets copy of this instance.
        /// </summary>
        /// <returns>Copied instance.</returns>
        public GameAchievementTrophy GetCopy()
        {
            // Copies Icon together with the inherited Name and Id, so GetDiffProperties on a fresh
            // copy returns an empty set.
            return new GameAchievementTrophy
            {
                Icon = Icon,
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Gets set of properties that do not match with copied instanced.
        /// </summary>
        /// <param name="target">Object to compare.</param>
        /// <returns>Set of properties that do not match with copied instanced.</returns>
        public HashSet<string> GetDiffProperties(GameAchievementTrophy target)
        {
            // String comparisons are ordinal and case-sensitive, and two nulls count as equal. A
            // null target throws.
            var results = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Icon, target.Icon))
            {
                results.Add(nameof(Icon));
            }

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
