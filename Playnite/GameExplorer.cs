/*
 * Describes explorable game categories. A descriptor names an explorer, and each item carries a
 * list of filter id and data pairs. The abstract GameExplorer produces those items and can
 * announce that its list changed. The announcement goes through an internal callback that code in
 * this assembly assigns; with no callback assigned, the announcement is a no-op.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Playnite
{
    public class GameExplorerDescriptor : IDescriptorItem
    {
        public string Id { get; }

        public string Name { get; }

        public GameExplorerDescriptor(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            // For name "Genres" and id "g1" this gives "Genres: g1".
            return $"{Name}: {Id}";
        }
    }

    public class GameExplorerFilterData
    {
        public string FilterId { get; }

        /// <summary>
        /// Typed as object, so the filterer receiving it must know what shape to expect for its
        /// FilterId.
        /// </summary>
        public object Data { get; }

        public GameExplorerFilterData(string filterId, object data)
        {
            FilterId = filterId;
            Data = data;
        }

        public override string ToString()
        {
            return $"{FilterId}: {Data}";
        }
    }

    public class GameExplorerItem : ObservableObject
    {
        public string Id { get; }
        public string Name { get; }
        public List<GameExplorerFilterData> FilterData { get; }

        public GameExplorerItem(string id, string name, List<GameExplorerFilterData> filterData)
        {
            Id = id;
            Name = name;
            FilterData = filterData;
        }

        public override string ToString()
        {
            return $"{Name}: {Id}";
        }
    }

    [WrapClass]
    public abstract class GameExplorer : ObservableObject, IDisposable
    {
        public class ItemsListChangedArgs
        {
        }

        public class GetExplorableItemsArgs
        {
        }

        /// <summary>
        /// Internal, so only this assembly can attach the listener; it receives the explorer itself
        /// and the arguments.
        /// </summary>
        internal Func<GameExplorer, ItemsListChangedArgs, Task> ItemsListChangedCallback;

        public async Task ItemsListChangedAsync(ItemsListChangedArgs args)
        {
            if (ItemsListChangedCallback != null)
            {
                // The callback's task is created inside the lambda handed to UIDispatcher, so the
                // listener is started through the dispatcher rather than directly on the caller's
                // thread.
                await UIDispatcher.InvokeAsync(() =>
                {
                    return ItemsListChangedCallback.Invoke(this, args);
                });
            }
        }

        public abstract List<GameExplorerItem> GetExplorableItems(GetExplorableItemsArgs args);
        public virtual void Dispose()
        {
        }
    }
}
