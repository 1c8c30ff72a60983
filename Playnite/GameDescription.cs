using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace Playnite
{
    /// <summary>
    /// Game description information.
    /// </summary>
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = false)]
    public partial class GameDescription : LibraryObject, ICopyable<GameDescription>
    {
        /// <summary>
        /// Gets or set text itself.
        /// </summary>
        [ObservableProperty]
        private string text;

        /// <summary>
        /// Gets or sets text format, plain text or HTML.
        /// </summary>
        [ObservableProperty]
        private GameDescriptionFormat format;

        /// <summary>
        /// Initializes new instance of the <see cref="GameDescription"/> class.
        /// </summary>
        public GameDescription()
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="GameDescription"/> class.
        /// </summary>
        /// <param name="text">Description text.</param>
        /// <param name="format">Description format.</param>
        public GameDescription(string text, GameDescriptionFormat format)
        {
            // Fields are set directly, so construction raises no property change notifications. Id
            // is left unset.
            this.text = text;
            this.format = format;
        }

        /// <summary>
        /// Initializes new instance of the <see cref="GameDescription"/> class.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <param name="text">Description text.</param>
        /// <param name="format">Description format.</param>
        public GameDescription(string id, string text, GameDescriptionFormat format)
        {
            // Id is taken as given. It is not derived or validated here, unlike the hashed Ids of
            // sessions and achievements.
            Id = id;
            // Text and Format are assigned through their fields, so only the Id assignment goes
            // through a property setter.
            this.text = text;
            this.format = format;
        }

        /// <summary>
        /// Gets copy of this instance.
        /// </summary>
        /// <returns>Copied instance.</returns>
        public GameDescription GetCopy()
        {
            // Format is an enum and is copied by value. Text, Name and Id carry over as the same
            // references.
            return new GameDescription
            {
                Text = Text,
                Format = Format,
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Gets set of properties that do not match with copied instanced.
        /// </summary>
        /// <param name="target">Object to compare.</param>
        /// <returns>Set of properties that do not match with copied instanced.</returns>
        public HashSet<string> GetDiffProperties(GameDescription target)
        {
            // Text is compared ordinally and case-sensitively, so a change that only alters letter
            // case or whitespace is still reported. A null target throws.
            var results = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Text, target.Text))
            {
                results.Add(nameof(Text));
            }

            // Format values are compared as plain enum values.
            if (!EqualityComparer<GameDescriptionFormat>.Default.Equals(Format, target.Format))
            {
                results.Add(nameof(Format));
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
