/*
 * Holds the values an import supplies for a game: files, external ids, web links, play sessions
 * and achievements. Most constructors reject null or whitespace in their required strings through
 * ArgumentException.ThrowIfNullOrWhiteSpace, but every property keeps a public setter, so those
 * checks hold only at construction. ImportableFile is the one type that derives data, computing
 * FileType from a path or URL extension. ImportableAchievements groups ImportableAchievement
 * records, and each record may point to a type object and a trophy object.
 */
using System;
using System.Collections.Generic;

namespace Playnite
{
    public class ImportableFile
    {
        /// <summary>
        /// True after either constructor, since one rejects a blank path and the other an empty
        /// array; it turns false only if the setters later clear both Content and Path.
        /// </summary>
        public bool HasData => Content.HasItems() || !string.IsNullOrWhiteSpace(Path);

        public byte[] Content
        {
            get;
            set;
        }

        public string Path
        {
            get;
            set;
        }

        public string FileType
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        public ImportableFile(string type, string path) : base()
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(type, nameof(type));
            ArgumentException.ThrowIfNullOrWhiteSpace(path, nameof(path));

            Type = type;
            Path = path;

            if (path.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ||
                path.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(path);
                if (string.IsNullOrWhiteSpace(uri.LocalPath))
                {
                    throw new Exception("Importable file path doesn't point to an http file.");
                }

                // LocalPath drops the query and fragment, so a URL path ending in cover.png?size=2
                // yields png rather than a type with the query attached.
                FileType = System.IO.Path.GetExtension(uri.LocalPath).TrimStart('.');
            }
            else
            {
                // GetExtension returns an empty string when the last segment has no dot, so a path
                // such as covers/front gives an empty FileType without an error.
                FileType = System.IO.Path.GetExtension(path).TrimStart('.');
            }
        }

        /// <summary>
        /// Path stays null here, so for files built this way HasData depends on Content alone.
        /// </summary>
        public ImportableFile(string type, string fileType, byte[] data) : base()
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(type, nameof(type));
            ArgumentException.ThrowIfNullOrWhiteSpace(fileType, nameof(fileType));
            // A null array fails on reading Length with NullReferenceException; a zero-length one
            // throws ArgumentOutOfRangeException.
            ArgumentOutOfRangeException.ThrowIfZero(data.Length);
            Type = type;
            // TrimStart removes every leading dot, so .png, ..png and png all store png, the same
            // form the path constructor produces.
            FileType = fileType.TrimStart('.');
            Content = data;
        }
    }

    public class ImportableExternalIdentifier
    {
        public string TypeId
        {
            get;
            set;
        }

        public string TypeName
        {
            get;
            set;
        }

        public string IdValue
        {
            get;
            set;
        }

        public ImportableExternalIdentifier(string typeId, string typeName, string idValue)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(typeId, nameof(typeId));
            ArgumentException.ThrowIfNullOrWhiteSpace(typeName, nameof(typeName));
            ArgumentException.ThrowIfNullOrWhiteSpace(idValue, nameof(idValue));

            TypeId = typeId;
            TypeName = typeName;
            IdValue = idValue;
        }

        public override string ToString()
        {
            // Joins with a colon and a space: TypeId a with IdValue 42 gives a: 42.
            return TypeId + ": " + IdValue;
        }
    }

    public class ImportableWebLink
    {
        public string TypeId
        {
            get;
            set;
        }

        public string TypeName
        {
            get;
            set;
        }

        public string Url
        {
            get;
            set;
        }

        public ImportableWebLink(string typeId, string typeName, string url)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(typeId, nameof(typeId));
            ArgumentException.ThrowIfNullOrWhiteSpace(typeName, nameof(typeName));
            ArgumentException.ThrowIfNullOrWhiteSpace(url, nameof(url));
            TypeId = typeId;
            TypeName = typeName;
            Url = url;
        }

        public override string ToString()
        {
            return TypeId + ": " + Url;
        }
    }

    public class ImportableGameSession
    {
        public uint Length
        {
            get;
            set;
        }

        public DateTimeOffset Date
        {
            get;
            set;
        }

        public string SessionId
        {
            get;
            set;
        }

        /// <summary>
        /// Only the id is checked; Date and Length pass through unvalidated, so a Length of 0 is
        /// accepted.
        /// </summary>
        public ImportableGameSession(string sessionId, DateTimeOffset date, uint length)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(sessionId, nameof(sessionId));
            SessionId = sessionId;
            Date = date;
            Length = length;
        }
    }

    public class ImportableGameAchievementType
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public ImportableGameAchievementType(string id, string name)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(id, nameof(id));
            ArgumentException.ThrowIfNullOrWhiteSpace(name, nameof(name));
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return Id + ": " + Name;
        }
    }

    public class ImportableGameAchievementTrophy
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Icon
        {
            get;
            set;
        }

        public ImportableGameAchievementTrophy(string id, string name, string icon)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(id, nameof(id));
            ArgumentException.ThrowIfNullOrWhiteSpace(name, nameof(name));
            Id = id;
            Name = name;
            // Icon is optional and may be null or blank, unlike Id and Name.
            Icon = icon;
        }

        public override string ToString()
        {
            return Id + ": " + Name;
        }
    }

    public class ImportableAchievement
    {
        public string AchievementId
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string LockedIcon
        {
            get;
            set;
        }

        public string UnlockedIcon
        {
            get;
            set;
        }

        public DateTimeOffset? UnlockedDate
        {
            get;
            set;
        }

        public bool Hidden
        {
            get;
            set;
        }

        public int Progress
        {
            get;
            set;
        }

        public int ProgressMax
        {
            get;
            set;
        }

        public double Rarity
        {
            get;
            set;
        }

        public ImportableGameAchievementType AchievementType
        {
            get;
            set;
        }

        public ImportableGameAchievementTrophy TrophyType
        {
            get;
            set;
        }

        /// <summary>
        /// Neither argument is checked here, so null ids and names are accepted. The other
        /// properties start at their defaults: UnlockedDate and both type objects are null, and
        /// Progress, ProgressMax and Rarity are zero.
        /// </summary>
        public ImportableAchievement(string achievementId, string name)
        {
            AchievementId = achievementId;
            Name = name;
        }
    }

    public class ImportableAchievements
    {
        public string PlayniteGameId
        {
            get;
            set;
        }

        public List<ImportableAchievement> Achievements
        {
            get;
            set;
        }

        public ImportableAchievements(string playniteGameId, List<ImportableAchievement> achievements)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(playniteGameId, nameof(playniteGameId));
            PlayniteGameId = playniteGameId;
            // The list reference is stored as given, so later changes by the caller show through,
            // and a null list is accepted.
            Achievements = achievements;
        }
    }
}
