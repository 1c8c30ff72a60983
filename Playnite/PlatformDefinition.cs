/*
 * Immutable platform entry whose equality and hash use only Id, compared ordinally, so Name and
 * IgdbId never affect matching in sets or dictionaries.
 */
using System;

namespace Playnite
{
    public class PlatformDefinition : IEquatable<PlatformDefinition>
    {
        public string Id { get; }
        public string Name { get; }
        /// <summary>
        /// Stays 0 when the two-argument constructor is used.
        /// </summary>
        public ulong IgdbId { get; } = default;

        public PlatformDefinition(string id, string name)
        {
            Name = name;
            Id = id;
        }

        public PlatformDefinition(string id, string name, ulong igdbId) : this(id, name)
        {
            IgdbId = igdbId;
        }

        public override int GetHashCode()
        {
            // A null Id throws here, so a definition needs an Id before it goes into a hashed
            // collection.
            return Id.GetHashCode(StringComparison.Ordinal);
        }

        public bool Equals(PlatformDefinition other)
        {
            return other?.Id == Id;
        }

        public override bool Equals(object obj)
        {
            return obj is PlatformDefinition def && Equals(def);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
