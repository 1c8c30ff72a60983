/*
 * Links one primary game id to a set of other game ids. It also provides a copy method and a
 * comparison that lists which properties differ between two relations.
 */
using System.Collections.Generic;

namespace Playnite
{
    [LibraryCollection(UseMemoryCache = true)]
    [AddCopyMethod]
    public class GameRelation : LibraryObject, ICopyable<GameRelation>
    {
        public string PrimaryGame { get; set; } = string.Empty;
        public HashSet<string> LinkedGames { get; set; } = new HashSet<string>();

        /// <summary>
        /// Makes a new HashSet for LinkedGames, so later changes to the copy's set do not touch
        /// this instance. Name and Id come from the base class.
        /// </summary>
        public GameRelation GetCopy()
        {
            return new GameRelation
            {
                PrimaryGame = PrimaryGame,
                LinkedGames = new HashSet<string>(LinkedGames),
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Returns the names of the properties that differ, or an empty set when all four match. A
        /// null target throws.
        /// </summary>
        public HashSet<string> GetDiffProperties(GameRelation target)
        {
            var diff = new HashSet<string>();
            // EqualityComparer treats two nulls as equal and null versus a value as different.
            if (!EqualityComparer<string>.Default.Equals(PrimaryGame, target.PrimaryGame)) diff.Add(nameof(PrimaryGame));
            // Example: {"a"} against {"a","b"} adds "LinkedGames".
            if (!LinkedGames.IsHashSetEqual(target.LinkedGames)) diff.Add(nameof(LinkedGames));
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) diff.Add(nameof(Id));
            return diff;
        }
    }
}
