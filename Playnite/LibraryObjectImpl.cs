/*
 * Observable object with a string Id and a change-notifying Name generated from the name field;
 * ToString returns Name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ByteAether.Ulid;

namespace Playnite
{
    public partial class LibraryObject : ObservableObject
    {
        /// <summary>
        /// The initializer runs before any constructor body, so a fresh ULID is made even when the
        /// id constructor then replaces it.
        /// </summary>
        public string Id { get; set; } = Ulid.New().ToString();
        [ObservableProperty]
        private string name = string.Empty;

        public LibraryObject()
        {
        }

        public LibraryObject(string name)
        {
            this.name = name;
        }

        public LibraryObject(
            string id,
            string name)
        {
            Id = id;
            this.name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
