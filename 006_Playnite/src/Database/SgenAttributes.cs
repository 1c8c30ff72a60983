using System;

namespace Playnite.Database
{
    /// <summary>
    /// Without an access modifier these attributes are internal, so they can only be applied inside
    /// this assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class LibraryCollectionAttribute : Attribute
    {
        /// <summary>
        /// Both options default to false and have no effect unless something reads the attribute.
        /// </summary>
        public bool UseMemoryCache { get; set; }
        public bool MultiData { get; set; }

        public LibraryCollectionAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    class AddCopyMethodAttribute : Attribute
    {
        public AddCopyMethodAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    class GenerateInUseAttribute : Attribute
    {
        public GenerateInUseAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    class GenerateObjectDiffMethodAttribute : Attribute
    {
        public GenerateObjectDiffMethodAttribute()
        {
        }
    }
}
