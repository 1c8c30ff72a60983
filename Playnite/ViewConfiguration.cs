/*
 * Describes a saved games-view setup made of filtering, grouping field, sort field and direction,
 * and display type. It is stored as a library object. GetCopy deep-copies the filtering part and
 * copies the rest field by field, and GetDiffProperties lists which of those fields, plus Name and
 * Id, differ from another instance.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class ViewConfiguration : LibraryObject, ICopyable<ViewConfiguration>
    {
        /// <summary>
        /// The fallback configuration: its Id is the last-used key, it sorts by name, has no
        /// grouping and uses the list view. SortDescending and Filtering stay null. Reading the
        /// constant before its declaration works because constants are compile-time values.
        /// </summary>
        internal static readonly ViewConfiguration Default = new ViewConfiguration
        {
            Id = LastUsedViewConfiguration,
            SortByField = BuiltInGameDataId.Name,
            GroupByField = BuiltInGameDataId.None,
            GamesViewType = DesktopView.List
        };

        public const string LastUsedViewConfiguration = "last_view_config_id";

        [ObservableProperty]
        public partial FilteringConfiguration Filtering { get; set; }

        [ObservableProperty]
        public partial string GroupByField { get; set; }

        [ObservableProperty]
        public partial string SortByField { get; set; }

        [ObservableProperty]
        public partial bool? SortDescending { get; set; }

        [ObservableProperty]
        public partial DesktopView? GamesViewType { get; set; }

        public ViewConfiguration()
        {
        }

        public ViewConfiguration(string name) : base(name)
        {
        }

        /// <summary>
        /// Filtering is copied through its own GetCopy, and a null filter stays null. The new
        /// instance therefore shares no filtering object with the original.
        /// </summary>
        public ViewConfiguration GetCopy()
        {
            return new ViewConfiguration()
            {
                Filtering = this.Filtering?.GetCopy(),
                GroupByField = this.GroupByField,
                SortByField = this.SortByField,
                SortDescending = this.SortDescending,
                GamesViewType = this.GamesViewType,
                Name = this.Name,
                Id = this.Id,
            };
        }

        /// <summary>
        /// Filtering is compared with object.Equals, so the result depends on how
        /// FilteringConfiguration defines equality. Two nulls count as equal.
        /// </summary>
        public HashSet<string> GetDiffProperties(ViewConfiguration target)
        {
            var collector = new HashSet<string>();
            if (!object.Equals(this.Filtering, target.Filtering))
            {
                collector.Add("Filtering");
            }

            if (!object.Equals(this.GroupByField, target.GroupByField))
            {
                collector.Add("GroupByField");
            }

            if (!object.Equals(this.SortByField, target.SortByField))
            {
                collector.Add("SortByField");
            }

            if (!object.Equals(this.SortDescending, target.SortDescending))
            {
                collector.Add("SortDescending");
            }

            if (!object.Equals(this.GamesViewType, target.GamesViewType))
            {
                collector.Add("GamesViewType");
            }

            if (!object.Equals(this.Name, target.Name))
            {
                collector.Add("Name");
            }

            if (!object.Equals(this.Id, target.Id))
            {
                collector.Add("Id");
            }

            return collector;
        }
    }
}
