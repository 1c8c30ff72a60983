using System;

namespace Playnite
{
    public abstract class ImportableProperty
    {
        protected ImportableProperty()
        {
        }
    }

    /// <summary>
    /// Equality is by Id only, case-sensitive; Name is ignored.
    /// </summary>
    public class IdImportableProperty : ImportableProperty, IEquatable<IdImportableProperty>
    {
        public string Id { get; }
        public string Name { get; } = string.Empty;

        public IdImportableProperty(string dbId) : base()
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(dbId, nameof(dbId));
            Id = dbId;
        }

        /// <summary>
        /// Id must contain visible characters, but propName is not checked and may be null.
        /// </summary>
        public IdImportableProperty(string dbId, string propName) : base()
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(dbId, nameof(dbId));
            Id = dbId;
            Name = propName;
        }

        public override string ToString()
        {
            return Id;
        }

        public override bool Equals(object obj)
        {
            // Any other type becomes null, and since Id is never null the result is then false.
            return Equals(obj as IdImportableProperty);
        }

        public bool Equals(IdImportableProperty other)
        {
            return Id == other?.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode(StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// Names compare case-insensitively, so "Action" and "action" are equal, and GetHashCode uses
    /// the same comparison so both land in the same hash bucket.
    /// </summary>
    public class NameImportableProperty : ImportableProperty, IEquatable<NameImportableProperty>
    {
        public string Name { get; }

        public NameImportableProperty(string name) : base()
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(name, nameof(name));
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NameImportableProperty);
        }

        public bool Equals(NameImportableProperty other)
        {
            return string.Equals(Name, other?.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode(StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Spec properties use _ as category indicator. 
    /// E.g. release_date is merged import into release_date_year, release_date_month and release_date_day 
    /// </summary>
    /// <remarks>
    /// Example: release_date is split into release_date_year, release_date_month, release_date_day
    /// Merged import with specific id also merges existing values, so with the above example 
    /// when release_date is selected for merge import, all date component values are imported into the object.
    /// When releaase_date_year is selected and both values are in the import only year will be imported.
    /// </remarks>
    public class SpecImportableProperty : ImportableProperty, IEquatable<SpecImportableProperty>
    {
        public string Id { get; }

        public SpecImportableProperty(string id) : base()
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(id, nameof(id));
            Id = id;
        }

        public override string ToString()
        {
            return Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SpecImportableProperty);
        }

        /// <summary>
        /// Unlike IdImportableProperty, these ids compare ignoring case, so "Release_Date" equals
        /// "release_date".
        /// </summary>
        public bool Equals(SpecImportableProperty other)
        {
            return string.Equals(Id, other?.Id, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode(StringComparison.OrdinalIgnoreCase);
        }
    }
}
