using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Playnite
{
    /// <summary>
    /// Game achievement data.
    /// </summary>
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class GameAchievement : LibraryObject, IEquatable<GameAchievement>, ICopyable<GameAchievement>
    {
        /// <summary>
        /// Gets or sets id of a game.
        /// </summary>
        [ObservableProperty]
        private string gameId;

        /// <summary>
        /// Gets or sets id of the achievement. Must be unique per game and library plugin.
        /// </summary>
        [ObservableProperty]
        private string achievementId;

        /// <summary>
        /// Gets or sets achievement description.
        /// </summary>
        [ObservableProperty]
        private string description;

        /// <summary>
        /// Gets or sets icon to display when achievement is unlocked.
        /// </summary>
        [ObservableProperty]
        private string unlockedIcon;

        /// <summary>
        /// Gets or sets icon to display when achievement is locked.
        /// </summary>
        [ObservableProperty]
        private string lockedIcon;

        /// <summary>
        /// Gets or sets current achievement progress.
        /// </summary>
        [ObservableProperty]
        private int progress;

        /// <summary>
        /// Gets or sets achievement progress max.
        /// </summary>
        [ObservableProperty]
        private int progressMax;

        /// <summary>
        /// Gets or sets date when achievement was unlocked. Is null when achievemnet is locked.
        /// </summary>
        [ObservableProperty]
        private DateTimeOffset? unlockDate;

        /// <summary>
        /// Gets or sets percentage of users which already unlocked this achievement.
        /// </summary>
        [ObservableProperty]
        private double rarity;

        /// <summary>
        /// Gets or sets achievement type id. To get actual type information, use <see cref="Database.GameAchievementTypes"/> collection to look  up the data.
        /// </summary>
        [ObservableProperty]
        private string typeId;

        /// <summary>
        /// Gets or sets achievement trophy (medal) id. To get trophy information, use <see cref="Database.GameAchievementTrophies"/> collection to look  up the data.
        /// </summary>
        [ObservableProperty]
        private string trophyId;

        /// <summary>
        /// Gets or sets a value indicating whether achievement is hidden.
        /// </summary>
        [ObservableProperty]
        private bool hidden;

        /// <summary>
        /// Initializes new instance of the <see cref="GameAchievement"/> class.
        /// </summary>
        public GameAchievement()
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="GameAchievement"/> class.
        /// </summary>
        /// <param name="gameId">Game Id.</param>
        /// <param name="achievementId">Achievement Id.</param>
        public GameAchievement(string gameId, string achievementId)
        {
            // Id is computed first, so invalid input throws before any property is set.
            // AchievementId and GameId then raise their change notifications in that order.
            Id = GetId(gameId, achievementId);
            AchievementId = achievementId;
            GameId = gameId;
        }

        /// <summary>
        /// Gets a known Id from game Id and achievement Id data.
        /// </summary>
        /// <param name="gameId">Game Id.</param>
        /// <param name="achievementId">Achievement Id.</param>
        /// <returns>Game achievement Id.</returns>
        public static string GetId(string gameId, string achievementId)
        {
            // Null, empty or whitespace-only parts throw here instead of being hashed.
            ArgumentException.ThrowIfNullOrWhiteSpace(gameId);
            ArgumentException.ThrowIfNullOrWhiteSpace(achievementId);

            // Both parts are lowercased and joined directly, with no separator. For example,
            // gameId "G1" and achievementId "Ach" hash the string "g1ach".
            var combinedInput = gameId.ToLower() + achievementId.ToLower();
            // The result is a 32-character lowercase hex MD5 digest, and it is stable for the same
            // inputs.
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(combinedInput)));
        }

        /// <summary>
        /// Gets copy of this instance.
        /// </summary>
        /// <returns>Copied instance.</returns>
        public GameAchievement GetCopy()
        {
            // Id is copied as stored, not recomputed, so copying works even when GameId or
            // AchievementId are null.
            return new GameAchievement
            {
                GameId = GameId,
                AchievementId = AchievementId,
                Description = Description,
                UnlockedIcon = UnlockedIcon,
                LockedIcon = LockedIcon,
                Progress = Progress,
                ProgressMax = ProgressMax,
                UnlockDate = UnlockDate,
                Rarity = Rarity,
                TypeId = TypeId,
                TrophyId = TrophyId,
                Hidden = Hidden,
                Name = Name,
                Id = Id,
            };
        }

        /// <summary>
        /// Gets set of properties that do not match with copied instanced.
        /// </summary>
        /// <param name="target">Object to compare.</param>
        /// <returns>Set of properties that do not match with copied instanced.</returns>
        public HashSet<string> GetDiffProperties(GameAchievement target)
        {
            // Checks the same properties that GetCopy sets, so a fresh copy diffs empty. A null
            // target throws.
            var results = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(GameId, target.GameId))
            {
                results.Add(nameof(GameId));
            }

            if (!EqualityComparer<string>.Default.Equals(AchievementId, target.AchievementId))
            {
                results.Add(nameof(AchievementId));
            }

            if (!EqualityComparer<string>.Default.Equals(Description, target.Description))
            {
                results.Add(nameof(Description));
            }

            if (!EqualityComparer<string>.Default.Equals(UnlockedIcon, target.UnlockedIcon))
            {
                results.Add(nameof(UnlockedIcon));
            }

            if (!EqualityComparer<string>.Default.Equals(LockedIcon, target.LockedIcon))
            {
                results.Add(nameof(LockedIcon));
            }

            // Progress and ProgressMax are compared as stored. Nothing here requires Progress to
            // be at most ProgressMax.
            if (!EqualityComparer<int>.Default.Equals(Progress, target.Progress))
            {
                results.Add(nameof(Progress));
            }

            if (!EqualityComparer<int>.Default.Equals(ProgressMax, target.ProgressMax))
            {
                results.Add(nameof(ProgressMax));
            }

            // A null UnlockDate equals only another null. Two DateTimeOffset values are equal when
            // they denote the same instant, even if their offsets differ.
            if (!EqualityComparer<DateTimeOffset?>.Default.Equals(UnlockDate, target.UnlockDate))
            {
                results.Add(nameof(UnlockDate));
            }

            // Tolerance used to deal with floating point precision differences.
            if (Math.Abs(Rarity - target.Rarity) > 0.0000001d)
            {
                // Values within 0.0000001 count as unchanged. For example, 12.5 and 12.50000005
                // produce no entry, while 12.5 and 12.5000002 add Rarity.
                results.Add(nameof(Rarity));
            }

            if (!EqualityComparer<string>.Default.Equals(TypeId, target.TypeId))
            {
                results.Add(nameof(TypeId));
            }

            if (!EqualityComparer<string>.Default.Equals(TrophyId, target.TrophyId))
            {
                results.Add(nameof(TrophyId));
            }

            if (!EqualityComparer<bool>.Default.Equals(Hidden, target.Hidden))
            {
                results.Add(nameof(Hidden));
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

        /// <summary>
        /// Gets hash code for the object.
        /// </summary>
        /// <returns>Hash code for the object.</returns>
        public override int GetHashCode()
        {
            // Includes every property compared by Equals but Rarity, which Equals compares with a
            // tolerance. Because all of them are mutable, an instance must not change while it is
            // stored in a hashed collection.
            var hash = new HashCode();
            hash.Add(GameId);
            hash.Add(AchievementId);
            hash.Add(Description);
            hash.Add(UnlockedIcon);
            hash.Add(LockedIcon);
            hash.Add(Progress);
            hash.Add(ProgressMax);
            hash.Add(UnlockDate);
            hash.Add(TypeId);
            hash.Add(TrophyId);
            hash.Add(Hidden);
            hash.Add(Name);
            hash.Add(Id);
            return hash.ToHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the other object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // A null, or an object of another type, becomes null here, so the result is false.
            return Equals(obj as GameAchievement);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the other object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        public bool Equals(GameAchievement obj)
        {
            // A null argument is never equal.
            if (obj == null)
            {
                return false;
            }

            // Checks run in declaration order and stop at the first mismatch. Their order affects
            // only speed, not the result.
            if (!EqualityComparer<string>.Default.Equals(GameId, obj.GameId))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(AchievementId, obj.AchievementId))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(Description, obj.Description))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(UnlockedIcon, obj.UnlockedIcon))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(LockedIcon, obj.LockedIcon))
            {
                return false;
            }

            if (!EqualityComparer<int>.Default.Equals(Progress, obj.Progress))
            {
                return false;
            }

            if (!EqualityComparer<int>.Default.Equals(ProgressMax, obj.ProgressMax))
            {
                return false;
            }

            if (!EqualityComparer<DateTimeOffset?>.Default.Equals(UnlockDate, obj.UnlockDate))
            {
                return false;
            }

            // Tolerance used to deal with floating point precision differences.
            if (Math.Abs(Rarity - obj.Rarity) > 0.0000001d)
            {
                // Uses the same tolerance as GetDiffProperties, so Equals and the diff agree on
                // whether Rarity matches.
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(TypeId, obj.TypeId))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(TrophyId, obj.TrophyId))
            {
                return false;
            }

            if (!EqualityComparer<bool>.Default.Equals(Hidden, obj.Hidden))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(Name, obj.Name))
            {
                return false;
            }

            if (!EqualityComparer<string>.Default.Equals(Id, obj.Id))
            {
                return false;
            }

            // Every property checked by GetDiffProperties has matched, so the diff for this pair
            // would be empty.
            return true;
        }
    }
}
