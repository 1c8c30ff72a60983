/*
 * Defines the simple metadata records a library groups games by, one class each for features,
 * sources, genres, platforms, regions, series and tags. All seven share the same shape: three
 * constructors forward a name, or an id and a name, to LibraryObject. Each also has a GetCopy that
 * builds a new instance from the stored properties, and a GetDiffProperties that lists which
 * properties differ from another instance of the same class. Platform and Region add string
 * properties that take part in both copying and diffing.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class Feature : LibraryObject, ICopyable<Feature>
    {
        public Feature()
        {
        }

        public Feature(string name) : base(name)
        {
        }

        public Feature(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Only Name and Id exist on Feature, so this copy is complete; both are strings and can be
        /// shared between source and copy.
        /// </summary>
        public Feature GetCopy()
        {
            return new Feature()
            {
                Name = Name,
                Id = Id,
            };
        }

        public HashSet<string> GetDiffProperties(Feature target)
        {
            // Returns an empty set when both Name and Id match ordinally. target must not be null,
            // since its properties are read without a check.
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }

    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class Source : LibraryObject, ICopyable<Source>
    {
        public Source()
        {
        }

        public Source(string name) : base(name)
        {
        }

        public Source(string id, string name) : base(id, name)
        {
        }

        public Source GetCopy()
        {
            return new Source()
            {
                Name = Name,
                Id = Id,
            };
        }

        /// <summary>
        /// A name that changes only in letter case still counts as changed, because the default
        /// string comparer is ordinal: "abc" against "ABC" adds "Name".
        /// </summary>
        public HashSet<string> GetDiffProperties(Source target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }

    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class Genre : LibraryObject, ICopyable<Genre>
    {
        public Genre()
        {
        }

        public Genre(string name) : base(name)
        {
        }

        public Genre(string id, string name) : base(id, name)
        {
        }

        public Genre GetCopy()
        {
            return new Genre()
            {
                Name = Name,
                Id = Id,
            };
        }

        /// <summary>
        /// Each check adds its property name independently, so a genre differing in both fields
        /// yields {"Name", "Id"}, and the set order carries no meaning.
        /// </summary>
        public HashSet<string> GetDiffProperties(Genre target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }

    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class Platform : LibraryObject, ICopyable<Platform>
    {
        /// <summary>
        /// The four string fields below generate observable properties of the same names, which
        /// GetCopy and GetDiffProperties both list by hand.
        /// </summary>
        [ObservableProperty] private string specificationId;
        /// <summary>
        /// Held as a plain string here, unlike the IconConfig used by app actions, so copying it is
        /// a plain assignment and diffing is an ordinal string comparison.
        /// </summary>
        [ObservableProperty] private string icon;
        [ObservableProperty] private string cover;
        [ObservableProperty] private string background;

        public Platform()
        {
        }

        public Platform(string name) : base(name)
        {
        }

        public Platform(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Every property is assigned, including the four media and specification strings, so a
        /// copy's GetDiffProperties against its source is empty.
        /// </summary>
        public Platform GetCopy()
        {
            return new Platform()
            {
                SpecificationId = SpecificationId,
                Icon = Icon,
                Cover = Cover,
                Background = Background,
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Changing only Cover and Background on a copy gives {"Cover", "Background"}. A null on
        /// one side against a value on the other also counts as a difference, while two nulls
        /// match.
        /// </summary>
        public HashSet<string> GetDiffProperties(Platform target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(SpecificationId, target.SpecificationId)) { diff.Add("SpecificationId"); }
            if (!EqualityComparer<string>.Default.Equals(Icon, target.Icon)) { diff.Add("Icon"); }
            if (!EqualityComparer<string>.Default.Equals(Cover, target.Cover)) { diff.Add("Cover"); }
            if (!EqualityComparer<string>.Default.Equals(Background, target.Background)) { diff.Add("Background"); }
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }

    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class Region : LibraryObject, ICopyable<Region>
    {
        [ObservableProperty] private string specificationId;

        public Region()
        {
        }

        public Region(string name) : base(name)
        {
        }

        public Region(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// SpecificationId is the only extra property and is carried over like Name and Id.
        /// </summary>
        public Region GetCopy()
        {
            return new Region()
            {
                SpecificationId = SpecificationId,
                Name = Name,
                Id = Id
            };
        }

        public HashSet<string> GetDiffProperties(Region target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(SpecificationId, target.SpecificationId)) { diff.Add("SpecificationId"); }
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }

    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class Series : LibraryObject, ICopyable<Series>
    {
        public Series()
        {
        }

        public Series(string name) : base(name)
        {
        }

        public Series(string id, string name) : base(id, name)
        {
        }

        public Series GetCopy()
        {
            return new Series()
            {
                Name = Name,
                Id = Id,
            };
        }

        public HashSet<string> GetDiffProperties(Series target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }

    [GenerateInUse]
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public class Tag : LibraryObject, ICopyable<Tag>
    {
        public Tag()
        {
        }

        public Tag(string name) : base(name)
        {
        }

        public Tag(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Same copy and diff pattern as Feature. The two methods must list the same properties for
        /// a copy to diff as unchanged.
        /// </summary>
        public Tag GetCopy()
        {
            return new Tag() 
            { 
                Name = Name, 
                Id = Id,
            };
        }

        public HashSet<string> GetDiffProperties(Tag target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }

            return diff;
        }
    }
}
