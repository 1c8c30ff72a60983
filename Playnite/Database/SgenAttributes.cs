/*
 * Declares marker attributes with no behavior of their own. AttributeUsage limits five of them to
 * classes, two to methods and one to properties or methods, and only LibraryCollectionAttribute
 * and DependencyPropertyAttribute carry settable options. Having no access modifier, they are
 * internal, so only code in this assembly can apply them.
 */
using System;

namespace Playnite.Database
{
    /// <summary>
    /// AllowMultiple stays at its default of false, so a class can carry this attribute at most
    /// once; the same holds for every attribute here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    class LibraryCollectionAttribute : Attribute
    {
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

    [AttributeUsage(AttributeTargets.Class)]
    class WrapClassAttribute : Attribute
    {
        public WrapClassAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    class WrapMethodAttribute : Attribute
    {
        public WrapMethodAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    class GenerateBulkMethodAttribute : Attribute
    {
        public GenerateBulkMethodAttribute()
        {
        }
    }

    /// <summary>
    /// Marks a partial property to be backed by a registered dependency property; DefaultValue is
    /// the value that the registration gives it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    class DependencyPropertyAttribute : Attribute
    {
        /// <summary>
        /// Because this value is set in attribute syntax, it must be a compile-time constant, a
        /// typeof expression or a one-dimensional array.
        /// </summary>
        public object DefaultValue { get; set; }

        public DependencyPropertyAttribute()
        {
        }
    }
}
