/*
 * Sets up grouping of games. A GameGrouper assigns each game a list of GameGroup entries and
 * orders groups through a compare method, with optional hooks before and after a grouping pass.
 * GameGroup keeps a plain id and an observable name. The descriptor pairs a grouper id with a
 * display name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;

namespace Playnite
{
    public class GameGrouperDescriptor
    {
        public string Id { get; }

        public string Name { get; }

        public GameGrouperDescriptor(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return $"{Name}: {Id}";
        }
    }

    public partial class GameGroup : ObservableObject
    {
        [ObservableProperty]
        private string name;

        public string Id { get; set; }

        public GameGroup(string id, string name)
        {
            Id = id;
            // Set through the field, so no PropertyChanged is raised during construction.
            this.name = name;
        }
    }

    [WrapClass]
    public abstract class GameGrouper : ObservableObject, IDisposable
    {
        public class GetGroupsArgs
        {
            public Game Game { get; internal set; }

            public GetGroupsArgs(Game game)
            {
                Game = game;
            }
        }

        public class CompareGroupsArgs
        {
            public GameGroup GroupA { get; internal set; }

            public GameGroup GroupB { get; internal set; }

            public CompareGroupsArgs(GameGroup groupA, GameGroup groupB)
            {
                GroupA = groupA;
                GroupB = groupB;
            }
        }

        public class BeginGroupingArgs
        {
        }

        public class EndGroupingArgs
        {
        }

        /// <summary>
        /// Holds the very set passed to the constructor, not a copy, so later changes the caller
        /// makes to it show here.
        /// </summary>
        public HashSet<string> AffectedDataIds { get; }

        public GameGrouper(HashSet<string> affectedDataIds)
        {
            AffectedDataIds = affectedDataIds;
        }

        public virtual void BeginGrouping(BeginGroupingArgs args)
        {
        }

        /// <summary>
        /// Returns a list, so one game can belong to several groups or to none.
        /// </summary>
        public abstract List<GameGroup> GetGroups(GetGroupsArgs args);
        public abstract int CompareGroups(CompareGroupsArgs args);
        public virtual void EndGrouping(EndGroupingArgs args)
        {
        }

        /// <summary>
        /// Nothing to release by default.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
