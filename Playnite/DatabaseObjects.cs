/*
 * Defines the library's record types: game notes, per-game script settings, process tracking
 * options, three kinds of game action and four name-only lookup records. Each type pairs GetCopy,
 * which builds a fresh instance from its current values, with GetDiffProperties, which compares
 * against another instance member by member and returns the names of those that differ. Fields
 * marked ObservableProperty back generated properties that raise change notifications, while the
 * constructors write the fields directly. GameAction subclasses check the target's runtime type
 * before diffing. GameTrackingOptions has value equality, which the action diffs use to compare
 * nested options.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = false)]
    public partial class GameNote : LibraryObject, ICopyable<GameNote>
    {
        /// <summary>
        /// Backing field for the generated Text property; the parameterless constructor leaves it
        /// null.
        /// </summary>
        [ObservableProperty]
        private string text;

        [ObservableProperty]
        private GameNoteFormat format;

        /// <summary>
        /// Leaves text and format at their defaults; Id and Name get whatever LibraryObject's
        /// parameterless constructor gives them.
        /// </summary>
        public GameNote() : base()
        {
        }

        public GameNote(string text, GameNoteFormat format) : base()
        {
            // Writes the backing fields rather than the generated properties, so no
            // PropertyChanged is raised for the initial values.
            this.text = text;
            this.format = format;
        }

        public GameNote(string id, string text, GameNoteFormat format) : base()
        {
            // Id belongs to LibraryObject and is set through that member, while text and format
            // below go straight to their backing fields.
            Id = id;
            this.text = text;
            this.format = format;
        }

        public GameNote GetCopy()
        {
            // The copy keeps the same Id, so it stands for the same library record and can be
            // diffed against the original.
            return new GameNote()
            {
                Text = Text,
                Format = Format,
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// The target's members are read without a null check, so the target must not be null. The
        /// result is empty when all four members match. Example: two notes that differ only in Text
        /// give {"Text"}.
        /// </summary>
        public HashSet<string> GetDiffProperties(GameNote target)
        {
            var diff = new HashSet<string>();
            // The default string comparer is ordinal and case-sensitive, and it treats two nulls
            // as equal. So "Note" and "note" differ, and so do null and "".
            if (!EqualityComparer<string>.Default.Equals(Text, target.Text))
                diff.Add(nameof(Text));
            if (!EqualityComparer<GameNoteFormat>.Default.Equals(Format, target.Format))
                diff.Add(nameof(Format));
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            return diff;
        }
    }

    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = false)]
    public partial class GameScripts : LibraryObject, ICopyable<GameScripts>
    {
        [ObservableProperty]
        private string startingScript;

        [ObservableProperty]
        private string startedScript;

        [ObservableProperty]
        private string stoppedScript;

        /// <summary>
        /// Each RunGlobal flag starts as true under both constructors. A diff against a fresh
        /// instance therefore lists a flag only after it has been set to false.
        /// </summary>
        [ObservableProperty]
        private bool runGlobalStartingScript = true;

        [ObservableProperty]
        private bool runGlobalStartedScript = true;

        [ObservableProperty]
        private bool runGlobalStoppedScript = true;

        public GameScripts() : base()
        {
        }

        /// <summary>
        /// Sets only Id; the three script strings stay null and the flags keep their initial true
        /// values.
        /// </summary>
        public GameScripts(string id) : base()
        {
            Id = id;
        }

        public GameScripts GetCopy()
        {
            // Every member here is a bool or a string, so the copy shares nothing mutable with the
            // original.
            return new GameScripts()
            {
                RunGlobalStartingScript = RunGlobalStartingScript,
                RunGlobalStartedScript = RunGlobalStartedScript,
                RunGlobalStoppedScript = RunGlobalStoppedScript,
                StartingScript = StartingScript,
                StartedScript = StartedScript,
                StoppedScript = StoppedScript,
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Compares eight members. Example: this has RunGlobalStartedScript true and the target has
        /// it false, all else equal, so the result is {"RunGlobalStartedScript"}.
        /// </summary>
        public HashSet<string> GetDiffProperties(GameScripts target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<bool>.Default.Equals(RunGlobalStartingScript, target.RunGlobalStartingScript))
                diff.Add(nameof(RunGlobalStartingScript));
            if (!EqualityComparer<bool>.Default.Equals(RunGlobalStartedScript, target.RunGlobalStartedScript))
                diff.Add(nameof(RunGlobalStartedScript));
            if (!EqualityComparer<bool>.Default.Equals(RunGlobalStoppedScript, target.RunGlobalStoppedScript))
                diff.Add(nameof(RunGlobalStoppedScript));
            if (!EqualityComparer<string>.Default.Equals(StartingScript, target.StartingScript))
                diff.Add(nameof(StartingScript));
            if (!EqualityComparer<string>.Default.Equals(StartedScript, target.StartedScript))
                diff.Add(nameof(StartedScript));
            if (!EqualityComparer<string>.Default.Equals(StoppedScript, target.StoppedScript))
                diff.Add(nameof(StoppedScript));
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            return diff;
        }
    }

    [AddCopyMethod]
    public partial class GameTrackingOptions : ObservableObject, IEquatable<GameTrackingOptions>, ICopyable<GameTrackingOptions>
    {
        [ObservableProperty]
        private TrackingMode mode;

        [ObservableProperty]
        private string trackingValue;

        /// <summary>
        /// New instances start with 2000 here and 5000 for the frequency below; a copy takes the
        /// current values, not these defaults.
        /// </summary>
        [ObservableProperty]
        private int initialTrackingDelay = 2000;

        [ObservableProperty]
        private int trackingFrequency = 5000;

        public GameTrackingOptions() : base()
        {
        }

        /// <summary>
        /// Shows only Mode and TrackingValue; a null TrackingValue renders as nothing after the
        /// comma.
        /// </summary>
        public override string ToString()
        {
            return $"{Mode}, {TrackingValue}";
        }

        /// <summary>
        /// The action classes call this for their nested options, so a copied action gets its own
        /// options object instead of sharing the original's.
        /// </summary>
        public GameTrackingOptions GetCopy()
        {
            return new GameTrackingOptions()
            {
                Mode = Mode,
                TrackingValue = TrackingValue,
                InitialTrackingDelay = InitialTrackingDelay,
                TrackingFrequency = TrackingFrequency
            };
        }

        /// <summary>
        /// Checks the same four members that Equals and GetHashCode use, but collects every
        /// mismatch instead of stopping at the first.
        /// </summary>
        public HashSet<string> GetDiffProperties(GameTrackingOptions target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<TrackingMode>.Default.Equals(Mode, target.Mode))
                diff.Add(nameof(Mode));
            if (!EqualityComparer<string>.Default.Equals(TrackingValue, target.TrackingValue))
                diff.Add(nameof(TrackingValue));
            if (!EqualityComparer<int>.Default.Equals(InitialTrackingDelay, target.InitialTrackingDelay))
                diff.Add(nameof(InitialTrackingDelay));
            if (!EqualityComparer<int>.Default.Equals(TrackingFrequency, target.TrackingFrequency))
                diff.Add(nameof(TrackingFrequency));
            return diff;
        }

        /// <summary>
        /// Hashes exactly the members Equals compares, so equal instances get equal hash codes.
        /// Every member is a settable property, so an instance must stay unchanged while it is a
        /// key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            // System.HashCode seeds its mixing randomly per process, so the resulting values
            // change between runs and should not be stored.
            var hash = new HashCode();
            hash.Add(Mode);
            hash.Add(TrackingValue);
            hash.Add(InitialTrackingDelay);
            hash.Add(TrackingFrequency);
            return hash.ToHashCode();
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null for null or for any other type, and the typed overload then
            // returns false.
            return Equals(obj as GameTrackingOptions);
        }

        /// <summary>
        /// Compares the four members in order and returns at the first mismatch.
        /// </summary>
        public bool Equals(GameTrackingOptions obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (!EqualityComparer<TrackingMode>.Default.Equals(Mode, obj.Mode))
                return false;
            if (!EqualityComparer<string>.Default.Equals(TrackingValue, obj.TrackingValue))
                return false;
            if (!EqualityComparer<int>.Default.Equals(InitialTrackingDelay, obj.InitialTrackingDelay))
                return false;
            if (!EqualityComparer<int>.Default.Equals(TrackingFrequency, obj.TrackingFrequency))
                return false;

            return true;
        }
    }

    [LibraryCollection(UseMemoryCache = false, MultiData = true)]
    public abstract partial class GameAction : LibraryObject, ICopyable<GameAction>
    {
        /// <summary>
        /// Every subclass copies and diffs this flag along with the inherited Id and Name.
        /// </summary>
        [ObservableProperty]
        private bool isPlayAction;

        /// <summary>
        /// Subclasses override this with their own return type, so a FileGameAction's GetCopy
        /// yields a FileGameAction without a cast.
        /// </summary>
        public abstract GameAction GetCopy();

        /// <summary>
        /// Each override accepts only a target of its own class or a subclass of it, and throws for
        /// any other GameAction type.
        /// </summary>
        public abstract HashSet<string> GetDiffProperties(GameAction target);
    }

    public partial class FileGameAction : GameAction, ICopyable<FileGameAction>
    {
        [ObservableProperty]
        private string path;

        [ObservableProperty]
        private string arguments;

        [ObservableProperty]
        private string workingDir;

        /// <summary>
        /// The initializer gives each new action its own options object, which GetCopy and the diff
        /// then read without a null check.
        /// </summary>
        [ObservableProperty]
        [NotNull]
        private GameTrackingOptions trackingOptions = new GameTrackingOptions();

        public FileGameAction() : base()
        {
        }

        /// <summary>
        /// Example: Name "Run", Path "game.exe", and null Arguments and WorkingDir give "Run:
        /// game.exe, , ".
        /// </summary>
        public override string ToString()
        {
            return $"{Name}: {Path}, {Arguments}, {WorkingDir}";
        }

        public override FileGameAction GetCopy()
        {
            // TrackingOptions goes through its own GetCopy, so later edits to the copy's options
            // leave the original's untouched.
            return new FileGameAction()
            {
                Id = Id,
                Name = Name,
                IsPlayAction = IsPlayAction,
                Path = Path,
                Arguments = Arguments,
                WorkingDir = WorkingDir,
                TrackingOptions = TrackingOptions.GetCopy()
            };
        }

        public override HashSet<string> GetDiffProperties(GameAction target)
        {
            // Forwards to the typed overload when the target is a FileGameAction; a UrlGameAction
            // or ScriptGameAction target falls through to the exception.
            if (target is FileGameAction obj)
            {
                return GetDiffProperties(obj);
            }

            throw new Exception($"Unsupported type for GetDiffProperties: {target.GetType()}");
        }

        public HashSet<string> GetDiffProperties(FileGameAction target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<bool>.Default.Equals(IsPlayAction, target.IsPlayAction))
                diff.Add(nameof(IsPlayAction));
            if (!EqualityComparer<string>.Default.Equals(Path, target.Path))
                diff.Add(nameof(Path));
            if (!EqualityComparer<string>.Default.Equals(Arguments, target.Arguments))
                diff.Add(nameof(Arguments));
            if (!EqualityComparer<string>.Default.Equals(WorkingDir, target.WorkingDir))
                diff.Add(nameof(WorkingDir));
            // Uses GameTrackingOptions.Equals, so separate option objects with equal values count
            // as unchanged. An inner change is reported only as "TrackingOptions", without naming
            // which option member changed.
            if (!EqualityComparer<GameTrackingOptions>.Default.Equals(TrackingOptions, target.TrackingOptions))
                diff.Add(nameof(TrackingOptions));
            return diff;
        }
    }

    public partial class UrlGameAction : GameAction, ICopyable<UrlGameAction>
    {
        [ObservableProperty]
        private string url;

        [ObservableProperty]
        [NotNull]
        private GameTrackingOptions trackingOptions = new GameTrackingOptions();

        public UrlGameAction() : base()
        {
        }

        public override string ToString()
        {
            // Only null falls back to the fixed text; an empty Url returns an empty string.
            return Url ?? "no url";
        }

        public override UrlGameAction GetCopy()
        {
            // As with FileGameAction, the nested options are copied rather than shared.
            return new UrlGameAction()
            {
                Id = Id,
                Name = Name,
                IsPlayAction = IsPlayAction,
                Url = Url,
                TrackingOptions = TrackingOptions.GetCopy()
            };
        }

        /// <summary>
        /// Same runtime-type dispatch as FileGameAction: only UrlGameAction targets are diffed, and
        /// anything else throws.
        /// </summary>
        public override HashSet<string> GetDiffProperties(GameAction target)
        {
            if (target is UrlGameAction obj)
            {
                return GetDiffProperties(obj);
            }

            throw new Exception($"Unsupported type for GetDiffProperties: {target.GetType()}");
        }

        public HashSet<string> GetDiffProperties(UrlGameAction target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<bool>.Default.Equals(IsPlayAction, target.IsPlayAction))
                diff.Add(nameof(IsPlayAction));
            if (!EqualityComparer<string>.Default.Equals(Url, target.Url))
                diff.Add(nameof(Url));
            // Compares the options by value through GameTrackingOptions.Equals, as the file action
            // does.
            if (!EqualityComparer<GameTrackingOptions>.Default.Equals(TrackingOptions, target.TrackingOptions))
                diff.Add(nameof(TrackingOptions));
            return diff;
        }
    }

    public partial class ScriptGameAction : GameAction, ICopyable<ScriptGameAction>
    {
        /// <summary>
        /// Unlike the file and URL actions this class has no tracking options, so its copy and diff
        /// cover five members.
        /// </summary>
        [ObservableProperty]
        private string script;

        [ObservableProperty]
        private string workingDir;

        public ScriptGameAction() : base()
        {
        }

        public override string ToString()
        {
            // Returns the same text for every instance, whatever its Name or Script.
            return "script action";
        }

        public override ScriptGameAction GetCopy()
        {
            return new ScriptGameAction()
            {
                Id = Id,
                Name = Name,
                IsPlayAction = IsPlayAction,
                Script = Script,
                WorkingDir = WorkingDir
            };
        }

        /// <summary>
        /// Accepts only ScriptGameAction targets; a file or URL action target throws.
        /// </summary>
        public override HashSet<string> GetDiffProperties(GameAction target)
        {
            if (target is ScriptGameAction obj)
            {
                return GetDiffProperties(obj);
            }

            throw new Exception($"Unsupported type for GetDiffProperties: {target.GetType()}");
        }

        public HashSet<string> GetDiffProperties(ScriptGameAction target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<bool>.Default.Equals(IsPlayAction, target.IsPlayAction))
                diff.Add(nameof(IsPlayAction));
            if (!EqualityComparer<string>.Default.Equals(Script, target.Script))
                diff.Add(nameof(Script));
            if (!EqualityComparer<string>.Default.Equals(WorkingDir, target.WorkingDir))
                diff.Add(nameof(WorkingDir));
            return diff;
        }
    }

    [AddCopyMethod]
    [GenerateInUse]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class AgeRating : LibraryObject, ICopyable<AgeRating>
    {
        public AgeRating() : base()
        {
        }

        /// <summary>
        /// This and the id-plus-name overload pass straight through to the matching LibraryObject
        /// constructors.
        /// </summary>
        public AgeRating(string name) : base(name)
        {
        }

        public AgeRating(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Copies Name and Id, the only two members this class compares.
        /// </summary>
        public AgeRating GetCopy()
        {
            return new AgeRating()
            {
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Example: same Id but Name "PEGI 12" against "PEGI 16" gives {"Name"}.
        /// </summary>
        public HashSet<string> GetDiffProperties(AgeRating target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            return diff;
        }
    }

    [AddCopyMethod]
    [GenerateInUse]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class Category : LibraryObject, ICopyable<Category>
    {
        public Category() : base()
        {
        }

        /// <summary>
        /// Same constructor shape as AgeRating, forwarding to LibraryObject.
        /// </summary>
        public Category(string name) : base(name)
        {
        }

        public Category(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Copies Name and Id only, as the other name-only records do.
        /// </summary>
        public Category GetCopy()
        {
            return new Category()
            {
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// An empty result means Name and Id are both unchanged.
        /// </summary>
        public HashSet<string> GetDiffProperties(Category target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            return diff;
        }
    }

    [AddCopyMethod]
    [GenerateInUse]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class Company : LibraryObject, ICopyable<Company>
    {
        public Company() : base()
        {
        }

        /// <summary>
        /// Forwards the name to LibraryObject's single-argument constructor.
        /// </summary>
        public Company(string name) : base(name)
        {
        }

        public Company(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Name and Id are strings, so the copy is independent of the original.
        /// </summary>
        public Company GetCopy()
        {
            return new Company()
            {
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Compares Name and Id with ordinal string equality, so a change in case alone counts as a
        /// difference.
        /// </summary>
        public HashSet<string> GetDiffProperties(Company target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            return diff;
        }
    }

    [AddCopyMethod]
    [GenerateInUse]
    [LibraryCollection(UseMemoryCache = true)]
    public partial class CompletionStatus : LibraryObject, ICopyable<CompletionStatus>
    {
        public CompletionStatus() : base()
        {
        }

        /// <summary>
        /// Same constructor overloads as the other name-only records.
        /// </summary>
        public CompletionStatus(string name) : base(name)
        {
        }

        public CompletionStatus(string id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Copies only the inherited Name and Id.
        /// </summary>
        public CompletionStatus GetCopy()
        {
            return new CompletionStatus()
            {
                Name = Name,
                Id = Id
            };
        }

        /// <summary>
        /// Returns at most two names, "Name" and "Id", in the set.
        /// </summary>
        public HashSet<string> GetDiffProperties(CompletionStatus target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
                diff.Add(nameof(Name));
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
                diff.Add(nameof(Id));
            return diff;
        }
    }
}
