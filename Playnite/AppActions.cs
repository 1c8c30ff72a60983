/*
 * Describes library actions as data: a ScriptAppAction holds a script, and a FileAppAction holds a
 * path, arguments and working directory. Both share a name, an id and an optional icon through
 * AppAction. Each subclass makes an independent copy with GetCopy, which deep-copies the icon.
 * Each also reports which of its properties differ from another action of the same subclass, as a
 * set of property names.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [LibraryCollection(UseMemoryCache = false, MultiData = true)]
    public abstract partial class AppAction : LibraryObject, ICopyable<AppAction>
    {
        /// <summary>
        /// The diff methods compare icons by value, since IconConfig overrides Equals over its Type
        /// and Path.
        /// </summary>
        [ObservableProperty] private IconConfig icon;

        public abstract AppAction GetCopy();

        public abstract HashSet<string> GetDiffProperties(AppAction target);
    }

    public partial class ScriptAppAction : AppAction, ICopyable<ScriptAppAction>
    {
        [ObservableProperty] private string script;

        public ScriptAppAction()
        {
        }

        /// <summary>
        /// Returns the subclass type through a covariant override. Icon is copied through
        /// IconConfig.GetCopy, so editing the copy's icon leaves the source's untouched, and a null
        /// icon stays null.
        /// </summary>
        public override ScriptAppAction GetCopy()
        {
            return new ScriptAppAction()
            {
                Script = Script,
                Name = Name,
                Id = Id,
                Icon = Icon?.GetCopy()
            };
        }

        public override HashSet<string> GetDiffProperties(AppAction target)
        {
            var typed = target as ScriptAppAction;
            if (typed != null)
            {
                // typed has the static type ScriptAppAction, so overload resolution picks the
                // typed method below rather than recursing into this one.
                return GetDiffProperties(typed);
            }
            else
            {
                // Reached when target is a FileAppAction or another AppAction subclass; a null
                // target also lands here and fails on GetType.
                throw new Exception($"Unsupported type for GetDiffProperties: {target.GetType()}");
            }
        }

        public HashSet<string> GetDiffProperties(ScriptAppAction target)
        {
            // Strings compare ordinally and case-sensitively, so a Script of "a" against "A"
            // yields {"Script"}. Identical actions, including a fresh GetCopy, yield an empty set.
            // The names are literal strings and must follow any property rename.
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Script, target.Script)) { diff.Add("Script"); }
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }
            if (!EqualityComparer<IconConfig>.Default.Equals(Icon, target.Icon)) { diff.Add("Icon"); }

            return diff;
        }
    }

    public partial class FileAppAction : AppAction, ICopyable<FileAppAction>
    {
        [ObservableProperty] private string path;

        [ObservableProperty] private string arguments;

        [ObservableProperty] private string workingDir;

        public FileAppAction()
        {
        }

        public override FileAppAction GetCopy()
        {
            return new FileAppAction()
            {
                Path = Path,
                Arguments = Arguments,
                WorkingDir = WorkingDir,
                Name = Name,
                Id = Id,
                Icon = Icon?.GetCopy(),
            };
        }

        public override HashSet<string> GetDiffProperties(AppAction target)
        {
            var typed = target as FileAppAction;
            if (typed != null)
            {
                return GetDiffProperties(typed);
            }
            else
            {
                throw new Exception($"Unsupported type for GetDiffProperties: {target.GetType()}");
            }
        }

        public HashSet<string> GetDiffProperties(FileAppAction target)
        {
            var diff = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(Path, target.Path)) { diff.Add("Path"); }
            if (!EqualityComparer<string>.Default.Equals(Arguments, target.Arguments)) { diff.Add("Arguments"); }
            if (!EqualityComparer<string>.Default.Equals(WorkingDir, target.WorkingDir)) { diff.Add("WorkingDir"); }
            if (!EqualityComparer<string>.Default.Equals(Name, target.Name)) { diff.Add("Name"); }
            if (!EqualityComparer<string>.Default.Equals(Id, target.Id)) { diff.Add("Id"); }
            if (!EqualityComparer<IconConfig>.Default.Equals(Icon, target.Icon)) { diff.Add("Icon"); }
            return diff;
        }
    }
}
