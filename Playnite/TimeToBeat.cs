/*
 * Stores three completion-time figures and gives value semantics over them. Equality, hashing and
 * the copy use all three numbers, and a zero is treated as "no value". CompareTimeToBeats can diff
 * two possibly-null instances, while GetDiffProperties needs a non-null target.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite
{
    [AddCopyMethod]
    public partial class TimeToBeat : ObservableObject, ICopyable<TimeToBeat>, IEquatable<TimeToBeat>
    {
        [ObservableProperty]
        public partial uint MainStory { get; set; }

        [ObservableProperty]
        public partial uint MainStoryAndSide { get; set; }

        [ObservableProperty]
        public partial uint Completionist { get; set; }

        public TimeToBeat()
        {
        }

        public TimeToBeat(uint mainStory, uint mainStoryAndSide, uint completionist)
        {
            this.MainStory = mainStory;
            this.MainStoryAndSide = mainStoryAndSide;
            this.Completionist = completionist;
        }

        /// <summary>
        /// True when at least one figure is nonzero. For example, 0,0,0 has no data and 0,12,0
        /// does.
        /// </summary>
        public bool HasData()
        {
            return MainStory != 0 || MainStoryAndSide != 0 || Completionist != 0;
        }

        /// <summary>
        /// Joins the figures as "main,side,completionist", for example "10,15,40".
        /// </summary>
        public override string ToString()
        {
            return MainStory + "," + MainStoryAndSide + "," + Completionist;
        }

        /// <summary>
        /// Either argument may be null. A null side yields null for each figure, so when only one
        /// side is null, all three names are reported even if the other side holds zeros. When both
        /// are null, the result is empty.
        /// </summary>
        public static HashSet<string> CompareTimeToBeats(TimeToBeat one, TimeToBeat two)
        {
            var hash = new HashSet<string>();
            if (one?.MainStory != two?.MainStory)
            {
                hash.Add(nameof(MainStory));
            }

            if (one?.MainStoryAndSide != two?.MainStoryAndSide)
            {
                hash.Add(nameof(MainStoryAndSide));
            }

            if (one?.Completionist != two?.Completionist)
            {
                hash.Add(nameof(Completionist));
            }

            return hash;
        }

        public TimeToBeat GetCopy()
        {
            return new TimeToBeat()
            {
                MainStory = this.MainStory,
                MainStoryAndSide = this.MainStoryAndSide,
                Completionist = this.Completionist,
            };
        }

        /// <summary>
        /// The target must not be null. Each uint is boxed, and object.Equals compares the numeric
        /// values.
        /// </summary>
        public HashSet<string> GetDiffProperties(TimeToBeat target)
        {
            var collector = new HashSet<string>();
            if (!object.Equals(this.MainStory, target.MainStory))
            {
                collector.Add("MainStory");
            }

            if (!object.Equals(this.MainStoryAndSide, target.MainStoryAndSide))
            {
                collector.Add("MainStoryAndSide");
            }

            if (!object.Equals(this.Completionist, target.Completionist))
            {
                collector.Add("Completionist");
            }

            return collector;
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, in the same order, so equal instances
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(MainStory);
            hash.Add(MainStoryAndSide);
            hash.Add(Completionist);
            return hash.ToHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TimeToBeat);
        }

        public bool Equals(TimeToBeat obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (!object.Equals(this.MainStory, obj.MainStory))
            {
                return false;
            }

            if (!object.Equals(this.MainStoryAndSide, obj.MainStoryAndSide))
            {
                return false;
            }

            if (!object.Equals(this.Completionist, obj.Completionist))
            {
                return false;
            }

            return true;
        }
    }
}
