/*
 * Defines the string identifiers for built-in game data, every one starting with "Playnite.", plus
 * two helpers that work with them. PropertyNameToDataId turns a game property name into one of
 * these identifiers. IsBuildInData checks whether an identifier has the built-in prefix. Because
 * the identifiers are const strings, code that compares against them compares the string values
 * and not the field names.
 */
using System;

namespace Playnite
{
    public static class BuiltInGameDataId
    {
        /// <summary>
        /// Placeholder id. It still has the "Playnite." prefix, so IsBuildInData returns true for
        /// it.
        /// </summary>
        public const string None = "Playnite.None";
        public const string Name = "Playnite.Name";
        public const string LibraryId = "Playnite.LibraryId";
        public const string LibraryGameId = "Playnite.LibraryGameId";
        public const string SortingName = "Playnite.SortingName";
        public const string Description = "Playnite.Description";
        public const string Note = "Playnite.Note";
        public const string DesktopIcon = "Playnite.DesktopIcon";
        public const string DesktopCover = "Playnite.DesktopCover";
        public const string DesktopBackground = "Playnite.DesktopBackground";
        public const string Genres = "Playnite.Genres";
        public const string Tags = "Playnite.Tags";
        public const string Features = "Playnite.Features";
        public const string Platforms = "Playnite.Platforms";
        public const string Categories = "Playnite.Categories";
        public const string Developers = "Playnite.Developers";
        public const string Publishers = "Playnite.Publishers";
        public const string Series = "Playnite.Series";
        public const string AgeRating = "Playnite.AgeRating";
        public const string Region = "Playnite.Region";
        public const string Source = "Playnite.Source";
        public const string CompletionStatus = "Playnite.CompletionStatus";
        public const string UserScore = "Playnite.UserScore";
        public const string CriticScore = "Playnite.CriticScore";
        public const string CommunityScore = "Playnite.CommunityScore";
        public const string ReleaseDate = "Playnite.ReleaseDate";
        public const string ObtainedDate = "Playnite.ObtainedDate";
        public const string LastPlayedDate = "Playnite.LastPlayedDate";
        public const string LastActivityDate = "Playnite.LastActivityDate";
        public const string AddedDate = "Playnite.AddedDate";
        public const string ModifiedDate = "Playnite.ModifiedDate";
        public const string InstallDate = "Playnite.InstallDate";
        public const string Hidden = "Playnite.Hidden";
        public const string Favorite = "Playnite.Favorite";
        public const string HdrSupportEnabled = "Playnite.HdrSupportEnabled";
        public const string GameId = "Playnite.GameId";
        public const string Links = "Playnite.Links";
        public const string InstallDirectory = "Playnite.InstallDirectory";
        public const string InstallState = "Playnite.InstallState";
        public const string InstallSize = "Playnite.InstallSize";
        public const string EstimatedInstallSize = "Playnite.EstimatedInstallSize";
        public const string PlayTime = "Playnite.PlayTime";
        public const string GameStates = "Playnite.GameStates";
        public const string ExternalIds = "Playnite.ExternalIds";
        public const string CompletedDate = "Playnite.CompletedDate";
        public const string FinishedMainStoryDate = "Playnite.FinishedMainStoryDate";
        /// <summary>
        /// The field name and its value differ: the field says "Side", the string says "Sides".
        /// Matching always uses the string value "Playnite.FinishedMainAndSidesDate".
        /// </summary>
        public const string FinishedMainAndSideDate = "Playnite.FinishedMainAndSidesDate";
        public const string TimeToBeat = "Playnite.TimeToBeat";
        public const string TimeToBeatEstimated = "Playnite.TimeToBeatEstimated";
        public const string TTBMain = "Playnite.TTBMain";
        public const string TTBMainSides = "Playnite.TTBMainSides";
        public const string TTBCompletion = "Playnite.TTBCompletion";
        public const string TTBMainEstimated = "Playnite.TTBMainEstimated";
        public const string TTBMainSidesEstimated = "Playnite.TTBMainSidesEstimated";
        public const string TTBCompletionEstimated = "Playnite.TTBCompletionEstimated";

        /// <summary>
        /// Returns null for any name not listed. That includes names with a matching constant that
        /// is not mapped here, such as "Description" or "Note", and also a null propName.
        /// </summary>
        public static string PropertyNameToDataId(string propName)
        {
            // Names of id-list and id properties map to the data id for the whole group. For
            // example, "TagIds" gives "Playnite.Tags", "RegionIds" gives "Playnite.Region", and
            // "SourceId" gives "Playnite.Source". "EnableSystemHdr" is the only entry whose name
            // differs entirely from its target, HdrSupportEnabled. A null input matches no
            // constant pattern, so it falls through to the discard.
            return propName switch
            {
                "Name" => Name,
                "SortingName" => SortingName,
                "ReleaseDate" => ReleaseDate,
                "LastPlayedDate" => LastPlayedDate,
                "AddedDate" => AddedDate,
                "ObtainedDate" => ObtainedDate,
                "ModifiedDate" => ModifiedDate,
                "InstallDate" => InstallDate,
                "Links" => Links,
                "EnableSystemHdr" => HdrSupportEnabled,
                "Hidden" => Hidden,
                "Favorite" => Favorite,
                "UserScore" => UserScore,
                "CriticScore" => CriticScore,
                "CommunityScore" => CommunityScore,
                "GenreIds" => Genres,
                "TagIds" => Tags,
                "FeatureIds" => Features,
                "PlatformIds" => Platforms,
                "DeveloperIds" => Developers,
                "PublisherIds" => Publishers,
                "SeriesIds" => Series,
                "RegionIds" => Region,
                "AgeRatingIds" => AgeRating,
                "CategoryIds" => Categories,
                "SourceId" => Source,
                "CompletionStatusId" => CompletionStatus,
                "LibraryGameId" => LibraryGameId,
                "LibraryId" => LibraryId,
                "InstallState" => InstallState,
                "EstimatedInstallSize" => EstimatedInstallSize,
                "InstallDirectory" => InstallDirectory,
                "PlayTime" => PlayTime,
                _ => null,
            };
        }

        /// <summary>
        /// True for any id that starts with the prefix, even one not defined above, such as
        /// "Playnite.Foo". A null dataId throws, because StartsWith is called on it directly.
        /// </summary>
        public static bool IsBuildInData(string dataId)
        {
            // The ordinal comparison is case-sensitive and ignores culture, so "playnite.Name"
            // returns false.
            return dataId.StartsWith("Playnite.", StringComparison.Ordinal);
        }
    }
}
