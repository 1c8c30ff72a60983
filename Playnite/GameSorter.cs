/*
 * Defines pluggable game sorting. A GameSorter compares two games, keeps the set of data ids
 * passed at construction, and offers no-op hooks before and after a sort. The descriptor pairs a
 * sorter id with a display name.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    public class GameSorterDescriptor : IDescriptorItem
    {
        public string Id { get; }

        public string Name { get; }

        public GameSorterDescriptor(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return $"{Name}: {Id}";
        }
    }

    [WrapClass]
    public abstract class GameSorter : ObservableObject, IDisposable
    {
        public class CompareArgs
        {
            public Game GameA { get; }

            public Game GameB { get; }

            public CompareArgs(Game gameA, Game gameB)
            {
                GameA = gameA;
                GameB = gameB;
            }
        }

        public class BeginSortArgs
        {
        }

        public class EndSortArgs
        {
        }

        /// <summary>
        /// Kept as the caller's own set, not a copy, so later edits to it are visible here.
        /// </summary>
        public HashSet<string> AffectedDataIds { get; }

        public GameSorter(HashSet<string> affectedDataIds)
        {
            AffectedDataIds = affectedDataIds;
        }

        /// <summary>
        /// Implementations compare GameA with GameB and return an int; the base supplies no default
        /// order.
        /// </summary>
        public abstract int CompareForSort(CompareArgs args);
        public virtual void BeginSort(BeginSortArgs args)
        {
        }

        public virtual void EndSort(EndSortArgs args)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
