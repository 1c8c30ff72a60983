/*
 * Game holds one library entry's data in private fields. Each field marked [ObservableProperty]
 * has a public property generated from it by the CommunityToolkit.Mvvm source generator, and that
 * property raises change notifications. GetCopy builds a separate Game from those properties,
 * giving the copy its own collections and its own nested objects. GetDiffProperties checks the
 * same properties against another Game and returns the names of those whose values differ. A copy
 * taken before an edit can therefore be compared with the edited object to list exactly which
 * properties were changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Linq;

namespace Playnite
{
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class Game : LibraryObject, ICopyable<Game>
    {
        /// <summary>
        /// Only the field initializers run here, so a new Game starts with all three scores at -1,
        /// LibraryId set to "Playnite" and IncludePluginActions set to true.
        /// </summary>
        public Game()
        {
        }

        /// <summary>
        /// The name is handed to the LibraryObject base constructor, and the field initializers of
        /// this class still apply as in the parameterless constructor.
        /// </summary>
        public Game(string name) : base(name)
        {
        }

        /// <summary>
        /// Strings, numbers, enums, booleans and DateTimeOffset values are assigned directly
        /// because they cannot be changed in place. Each collection is rebuilt and each nested
        /// object is copied, so changing the copy never changes the original. A null collection or
        /// null nested object stays null in the copy. Id is copied too, so the copy stands for the
        /// same library entry rather than a new one.
        /// </summary>
        public Game GetCopy()
        {
            // Every assignment in this initializer goes through a generated setter, so each one
            // raises change notifications on the new, still-unshared instance.
            return new Game()
            {
                SortingName = this.SortingName,
                ReleaseDate = this.ReleaseDate?.GetCopy(),
                LastPlayedDate = this.LastPlayedDate,
                AddedDate = this.AddedDate,
                ObtainedDate = this.ObtainedDate,
                ModifiedDate = this.ModifiedDate,
                InstallDate = this.InstallDate,
                FinishedMainStoryDate = this.FinishedMainStoryDate,
                FinishedMainAndSideDate = this.FinishedMainAndSideDate,
                CompletedDate = this.CompletedDate,
                EnableSystemHdr = this.EnableSystemHdr,
                Hidden = this.Hidden,
                Favorite = this.Favorite,
                UserScore = this.UserScore,
                CriticScore = this.CriticScore,
                CommunityScore = this.CommunityScore,
                GenreIds = this.GenreIds == null ? null : new HashSet<string>(this.GenreIds),
                PlatformIds = this.PlatformIds == null ? null : new HashSet<string>(this.PlatformIds),
                PublisherIds = this.PublisherIds == null ? null : new HashSet<string>(this.PublisherIds),
                DeveloperIds = this.DeveloperIds == null ? null : new HashSet<string>(this.DeveloperIds),
                CategoryIds = this.CategoryIds == null ? null : new HashSet<string>(this.CategoryIds),
                TagIds = this.TagIds == null ? null : new HashSet<string>(this.TagIds),
                FeatureIds = this.FeatureIds == null ? null : new HashSet<string>(this.FeatureIds),
                SeriesIds = this.SeriesIds == null ? null : new HashSet<string>(this.SeriesIds),
                AgeRatingIds = this.AgeRatingIds == null ? null : new HashSet<string>(this.AgeRatingIds),
                RegionIds = this.RegionIds == null ? null : new HashSet<string>(this.RegionIds),
                SourceId = this.SourceId,
                CompletionStatusId = this.CompletionStatusId,
                LibraryGameId = this.LibraryGameId,
                LibraryId = this.LibraryId,
                InstallState = this.InstallState,
                OverrideInstallState = this.OverrideInstallState,
                LastSizeScanDate = this.LastSizeScanDate,
                InstallSize = this.InstallSize,
                EstimatedInstallSize = this.EstimatedInstallSize,
                InstallDirectory = this.InstallDirectory,
                IncludePluginActions = this.IncludePluginActions,
                PlayTime = this.PlayTime,
                TimeToBeatEstimated = this.TimeToBeatEstimated?.GetCopy(),
                TimeToBeat = this.TimeToBeat?.GetCopy(),
                GameActionIds = this.GameActionIds == null ? null : new List<string>(this.GameActionIds),
                SessionIds = this.SessionIds == null ? null : new HashSet<string>(this.SessionIds),
                ExternalIdentifiers = this.ExternalIdentifiers?.Select(a => a.GetCopy()).ToObservableCollection(),
                Links = this.Links?.Select(a => a.GetCopy()).ToObservableCollection(),
                MediaFiles = this.MediaFiles?.Select(a => a.GetCopy()).ToObservableCollection(),
                Name = this.Name,
                Id = this.Id
            };
        }

        /// <summary>
        /// The result is empty when every compared property matches. For example, copying a game
        /// and then setting Hidden and adding one tag id to the copy gives {"Hidden", "TagIds"}.
        /// target must not be null, because the first check reads target.SortingName.
        /// </summary>
        public HashSet<string> GetDiffProperties(Game target)
        {
            var diff = new HashSet<string>();
            // The static object.Equals treats two nulls as equal and a single null as different.
            // Otherwise it calls the first value's Equals. For DateTimeOffset this compares the
            // UTC instant, so the same moment written with two different offsets is not reported
            // as a change.
            if (!Equals(this.SortingName, target.SortingName)) { diff.Add(nameof(this.SortingName)); }
            // ReleaseDate, TimeToBeatEstimated and TimeToBeat are reference types, so the result
            // of these checks depends on how PartialDate and TimeToBeat define Equals.
            if (!Equals(this.ReleaseDate, target.ReleaseDate)) { diff.Add(nameof(this.ReleaseDate)); }
            if (!Equals(this.LastPlayedDate, target.LastPlayedDate)) { diff.Add(nameof(this.LastPlayedDate)); }
            if (!Equals(this.AddedDate, target.AddedDate)) { diff.Add(nameof(this.AddedDate)); }
            if (!Equals(this.ObtainedDate, target.ObtainedDate)) { diff.Add(nameof(this.ObtainedDate)); }
            if (!Equals(this.ModifiedDate, target.ModifiedDate)) { diff.Add(nameof(this.ModifiedDate)); }
            if (!Equals(this.InstallDate, target.InstallDate)) { diff.Add(nameof(this.InstallDate)); }
            if (!Equals(this.FinishedMainStoryDate, target.FinishedMainStoryDate)) { diff.Add(nameof(this.FinishedMainStoryDate)); }
            if (!Equals(this.FinishedMainAndSideDate, target.FinishedMainAndSideDate)) { diff.Add(nameof(this.FinishedMainAndSideDate)); }
            if (!Equals(this.CompletedDate, target.CompletedDate)) { diff.Add(nameof(this.CompletedDate)); }
            if (!Equals(this.EnableSystemHdr, target.EnableSystemHdr)) { diff.Add(nameof(this.EnableSystemHdr)); }
            if (!Equals(this.Hidden, target.Hidden)) { diff.Add(nameof(this.Hidden)); }
            if (!Equals(this.Favorite, target.Favorite)) { diff.Add(nameof(this.Favorite)); }
            if (!Equals(this.UserScore, target.UserScore)) { diff.Add(nameof(this.UserScore)); }
            if (!Equals(this.CriticScore, target.CriticScore)) { diff.Add(nameof(this.CriticScore)); }
            if (!Equals(this.CommunityScore, target.CommunityScore)) { diff.Add(nameof(this.CommunityScore)); }
            // Sets are compared with IsHashSetEqual instead of Equals. HashSet does not override
            // Equals, so Equals would only report whether both sides are the same instance.
            if (!this.GenreIds.IsHashSetEqual(target.GenreIds)) { diff.Add(nameof(this.GenreIds)); }
            if (!this.PlatformIds.IsHashSetEqual(target.PlatformIds)) { diff.Add(nameof(this.PlatformIds)); }
            if (!this.PublisherIds.IsHashSetEqual(target.PublisherIds)) { diff.Add(nameof(this.PublisherIds)); }
            if (!this.DeveloperIds.IsHashSetEqual(target.DeveloperIds)) { diff.Add(nameof(this.DeveloperIds)); }
            if (!this.CategoryIds.IsHashSetEqual(target.CategoryIds)) { diff.Add(nameof(this.CategoryIds)); }
            if (!this.TagIds.IsHashSetEqual(target.TagIds)) { diff.Add(nameof(this.TagIds)); }
            if (!this.FeatureIds.IsHashSetEqual(target.FeatureIds)) { diff.Add(nameof(this.FeatureIds)); }
            if (!this.SeriesIds.IsHashSetEqual(target.SeriesIds)) { diff.Add(nameof(this.SeriesIds)); }
            if (!this.AgeRatingIds.IsHashSetEqual(target.AgeRatingIds)) { diff.Add(nameof(this.AgeRatingIds)); }
            if (!this.RegionIds.IsHashSetEqual(target.RegionIds)) { diff.Add(nameof(this.RegionIds)); }
            if (!Equals(this.SourceId, target.SourceId)) { diff.Add(nameof(this.SourceId)); }
            if (!Equals(this.CompletionStatusId, target.CompletionStatusId)) { diff.Add(nameof(this.CompletionStatusId)); }
            if (!Equals(this.LibraryGameId, target.LibraryGameId)) { diff.Add(nameof(this.LibraryGameId)); }
            if (!Equals(this.LibraryId, target.LibraryId)) { diff.Add(nameof(this.LibraryId)); }
            if (!Equals(this.InstallState, target.InstallState)) { diff.Add(nameof(this.InstallState)); }
            if (!Equals(this.OverrideInstallState, target.OverrideInstallState)) { diff.Add(nameof(this.OverrideInstallState)); }
            if (!Equals(this.LastSizeScanDate, target.LastSizeScanDate)) { diff.Add(nameof(this.LastSizeScanDate)); }
            if (!Equals(this.InstallSize, target.InstallSize)) { diff.Add(nameof(this.InstallSize)); }
            if (!Equals(this.EstimatedInstallSize, target.EstimatedInstallSize)) { diff.Add(nameof(this.EstimatedInstallSize)); }
            if (!Equals(this.InstallDirectory, target.InstallDirectory)) { diff.Add(nameof(this.InstallDirectory)); }
            if (!Equals(this.IncludePluginActions, target.IncludePluginActions)) { diff.Add(nameof(this.IncludePluginActions)); }
            if (!Equals(this.PlayTime, target.PlayTime)) { diff.Add(nameof(this.PlayTime)); }
            if (!Equals(this.TimeToBeatEstimated, target.TimeToBeatEstimated)) { diff.Add(nameof(this.TimeToBeatEstimated)); }
            if (!Equals(this.TimeToBeat, target.TimeToBeat)) { diff.Add(nameof(this.TimeToBeat)); }
            // GameActionIds is a List, so it uses the list helper here, unlike the id sets and
            // SessionIds, which use the set helper.
            if (!this.GameActionIds.IsListEqualExact(target.GameActionIds)) { diff.Add(nameof(this.GameActionIds)); }
            if (!this.SessionIds.IsHashSetEqual(target.SessionIds)) { diff.Add(nameof(this.SessionIds)); }
            // The three object collections also use the list helper, so whether they match depends
            // on that helper and on each element type's Equals.
            if (!this.ExternalIdentifiers.IsListEqualExact(target.ExternalIdentifiers)) { diff.Add(nameof(this.ExternalIdentifiers)); }
            if (!this.Links.IsListEqualExact(target.Links)) { diff.Add(nameof(this.Links)); }
            if (!this.MediaFiles.IsListEqualExact(target.MediaFiles)) { diff.Add(nameof(this.MediaFiles)); }
            if (!Equals(this.Name, target.Name)) { diff.Add(nameof(this.Name)); }
            // Id is compared as well, so comparing two different games always reports Id among the
            // differences.
            if (!Equals(this.Id, target.Id)) { diff.Add(nameof(this.Id)); }
            return diff;
        }

        /// <summary>
        /// The generator builds each property name from its camelCase field, for example
        /// SortingName from sortingName. GetCopy and GetDiffProperties use those generated property
        /// names.
        /// </summary>
        [ObservableProperty] private string sortingName;
        [ObservableProperty] private PartialDate releaseDate;
        [ObservableProperty] private DateTimeOffset? lastPlayedDate;
        [ObservableProperty] private DateTimeOffset? addedDate;
        [ObservableProperty] private DateTimeOffset? obtainedDate;
        [ObservableProperty] private DateTimeOffset? modifiedDate;
        [ObservableProperty] private DateTimeOffset? installDate;
        [ObservableProperty] private DateTimeOffset? finishedMainStoryDate;
        [ObservableProperty] private DateTimeOffset? finishedMainAndSideDate;
        [ObservableProperty] private DateTimeOffset? completedDate;
        [ObservableProperty] private bool enableSystemHdr;
        [ObservableProperty] private bool hidden;
        [ObservableProperty] private bool favorite;
        /// <summary>
        /// The scores start at -1 rather than 0. GetCopy carries that value across unchanged, and
        /// GetDiffProperties compares it like any other int.
        /// </summary>
        [ObservableProperty] private int userScore = -1;
        [ObservableProperty] private int criticScore = -1;
        [ObservableProperty] private int communityScore = -1;
        [ObservableProperty] private HashSet<string> genreIds;
        [ObservableProperty] private HashSet<string> platformIds;
        [ObservableProperty] private HashSet<string> publisherIds;
        [ObservableProperty] private HashSet<string> developerIds;
        [ObservableProperty] private HashSet<string> categoryIds;
        [ObservableProperty] private HashSet<string> tagIds;
        [ObservableProperty] private HashSet<string> featureIds;
        [ObservableProperty] private HashSet<string> seriesIds;
        [ObservableProperty] private HashSet<string> ageRatingIds;
        [ObservableProperty] private HashSet<string> regionIds;
        [ObservableProperty] private string sourceId;
        [ObservableProperty] private string completionStatusId;
        [ObservableProperty] private string libraryGameId;
        /// <summary>
        /// A Game made by either constructor has this LibraryId until a caller assigns another
        /// value.
        /// </summary>
        [ObservableProperty] private string libraryId = "Playnite";
        [ObservableProperty] private InstallState installState;
        [ObservableProperty] private bool overrideInstallState;
        [ObservableProperty] private DateTimeOffset? lastSizeScanDate;
        /// <summary>
        /// InstallSize and EstimatedInstallSize are unsigned 64-bit values, so they cannot hold
        /// negative numbers.
        /// </summary>
        [ObservableProperty] private ulong installSize;
        [ObservableProperty] private ulong estimatedInstallSize;
        [ObservableProperty] private string installDirectory;
        /// <summary>
        /// IncludePluginActions is true unless a caller turns it off, and GetCopy passes the
        /// current value to the copy.
        /// </summary>
        [ObservableProperty] private bool includePluginActions = true;
        /// <summary>
        /// PlayTime is an unsigned 32-bit counter, so it ranges from 0 to 4294967295.
        /// </summary>
        [ObservableProperty] private uint playTime;
        [ObservableProperty] private TimeToBeat timeToBeatEstimated;
        [ObservableProperty] private TimeToBeat timeToBeat;
        /// <summary>
        /// GameActionIds is the only id collection kept as a List, so it is the only one whose
        /// order is preserved and compared.
        /// </summary>
        [ObservableProperty] private List<string> gameActionIds;
        [ObservableProperty] private HashSet<string> sessionIds;
        /// <summary>
        /// The three collections are ObservableCollection. Adding or removing items raises
        /// collection notifications, while the generated property notifies only when the whole
        /// collection is replaced.
        /// </summary>
        [ObservableProperty] private ObservableCollection<ExternalIdentifier> externalIdentifiers;
        [ObservableProperty] private ObservableCollection<WebLink> links;
        [ObservableProperty] private ObservableCollection<GameMediaFile> mediaFiles;
    }
}
