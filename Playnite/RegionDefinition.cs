/*
 * Immutable region entry built through a chain of constructors, each adding one field. As with
 * platform entries, equality and hashing use only Id, compared ordinally, so Name, codes and flags
 * are ignored when matching.
 */
using System;
using System.Collections.Generic;

namespace Playnite
{
    public class RegionDefinition : IEquatable<RegionDefinition>
    {
        public string Id { get; }
        public string Name { get; }
        public bool DefaultImport { get; }
        public ulong IgdbId { get; } = default;
        /// <summary>
        /// An empty set unless the four- or five-argument constructor replaces it with the caller's
        /// set, which is stored by reference and may be null.
        /// </summary>
        public HashSet<string> Codes { get; } = new HashSet<string>();

        public RegionDefinition(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public RegionDefinition(string id, string name, ulong igdbId) : this(id, name)
        {
            IgdbId = igdbId;
        }

        public RegionDefinition(string id, string name, ulong igdbId, HashSet<string> codes) : this(id, name, igdbId)
        {
            Codes = codes;
        }

        public RegionDefinition(
            string id,
            string name,
            ulong igdbId,
            HashSet<string> codes,
            bool defaultImport) : this(id, name, igdbId, codes)
        {
            Id = id;
            Name = name;
            IgdbId = igdbId;
            Codes = codes;
            // Set only by this constructor; every other path leaves DefaultImport false.
            DefaultImport = defaultImport;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode(StringComparison.Ordinal);
        }

        public bool Equals(RegionDefinition other)
        {
            return other?.Id == Id;
        }

        public override bool Equals(object obj)
        {
            return obj is RegionDefinition def && Equals(def);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
