/*
 * Describes one supported kind of metadata by Id and display Name, plus two flags, settable after
 * construction, for merging sources and for appending to existing data.
 */
namespace Playnite
{
    public class MetadataDataSupportDescriptor : IDescriptorItem
    {
        public string Id { get; }
        public string Name { get; }
        public bool CanMergeSources { get; set; }
        public bool CanAppendToExistingData { get; set; }

        /// <summary>
        /// Both flags default to false; canMerge sets CanMergeSources.
        /// </summary>
        public MetadataDataSupportDescriptor(
            string id,
            string name,
            bool canMerge = false,
            bool canAppend = false)
        {
            Id = id;
            Name = name;
            CanMergeSources = canMerge;
            CanAppendToExistingData = canAppend;
        }

        public override string ToString()
        {
            // Name comes first: Name Genres with Id genre gives Genres: genre.
            return Name + ": " + Id;
        }
    }
}
