/*
 * Provides the filter side of the game list. GameFilterer decides per game whether it passes,
 * tracks whether it is active and negated, and raises a change notice through an internal callback
 * whenever negation flips. BasicFilterer adds a typed, observable settings object: it is restored
 * from JSON in the constructor, serialized again only while the filter is active, and watched for
 * property changes. It also looks up a view by the view type's name and binds that view to the
 * filterer. Optional BeginFiltering and EndFiltering hooks surround the per-game Filter.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using Playnite.Common;

namespace Playnite
{
    public class GameFiltererDescriptor : IDescriptorItem
    {
        public string Id { get; }

        public string Name { get; }

        public GameFiltererDescriptor(string id, string name)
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
    public abstract partial class GameFilterer : ObservableObject, IDisposable
    {
        public class FilterChangedArgs
        {
        }

        public class BeginFilteringArgs
        {
        }

        public class EndFilteringArgs
        {
        }

        public class FilterGameArgs
        {
            public Game Game { get; internal set; }

            public FilterGameArgs(Game game)
            {
                Game = game;
            }
        }

        public class SerializeSettingsArgs
        {
        }

        public class SerializeSettingsResult
        {
            public string SerializedSettings { get; set; }

            public SerializeSettingsResult(string serializedSettings)
            {
                SerializedSettings = serializedSettings;
            }
        }

        public class ApplyExplorerFilterArgs
        {
            public GameExplorerFilterData FilterData { get; }

            public ApplyExplorerFilterArgs(GameExplorerFilterData filterData)
            {
                FilterData = filterData;
            }
        }

        public class ClearFilterArgs
        {
        }

        public class GetMenuItemsArgs
        {
        }

        /// <summary>
        /// The toolkit generates a public IsActive property from this field; BasicFilterer
        /// serializes settings only while it is true.
        /// </summary>
        [ObservableProperty]
        private bool isActive;

        /// <summary>
        /// The generated IsNegated setter calls OnIsNegatedChanged, which raises the filter-changed
        /// notice.
        /// </summary>
        [ObservableProperty]
        private bool isNegated;
        
        public FrameworkElement View { get; set; }

        internal Func<GameFilterer, FilterChangedArgs, Task> FilterChangedCallback;

        public GameFilterer(Plugin.GetGameFilterersArgs args)
        {
            // This writes the field, not the property, which skips OnIsNegatedChanged, so
            // restoring a negated filter raises no change notice during construction.
            isNegated = args.Negated;
        }        
        
        /// <summary>
        /// Does nothing when no callback is attached; otherwise it invokes the callback through
        /// UIDispatcher with this filterer and the args.
        /// </summary>
        public async Task FilterChangedAsync(FilterChangedArgs args)
        {
            if (FilterChangedCallback != null)
            {
                await UIDispatcher.InvokeAsync(() =>
                {
                    return FilterChangedCallback.Invoke(this, args);
                });
            }
        }

        public abstract bool Filter(FilterGameArgs args);

        public virtual void BeginFiltering(BeginFilteringArgs args)
        {
        }

        public virtual void EndFiltering(EndFilteringArgs args)
        {
        }

        public virtual SerializeSettingsResult SerializeSettings(SerializeSettingsArgs args)
        {
            return null;
        }

        public virtual void ApplyExplorerFilter(ApplyExplorerFilterArgs args)
        {
        }

        public virtual void ClearFilter(ClearFilterArgs args)
        {
            // Goes through the property, so a change notice fires only when negation was on; an
            // override that skips the base call leaves negation as it was.
            IsNegated = false;
        }

        public virtual List<MenuItemImpl> GetMenuItems(GetMenuItemsArgs args)
        {
            // The third argument is IsNegated as read when the list is built; a bool is passed by
            // value, so it does not follow later toggles.
            return
            [
                 new MenuItemImpl("Negate",
                     _ =>
                     {
                         // Toggling through the property fires OnIsNegatedChanged and so a
                         // filter-changed notice.
                         IsNegated = !IsNegated;
                     },
                     IsNegated)
            ];
        }
        
        partial void OnIsNegatedChanged(bool oldValue, bool newValue)
        {
            // The task is discarded, so this returns before the callback finishes, and exceptions
            // from it are not observed here.
            _ = FilterChangedAsync(new FilterChangedArgs());
        }

        public virtual void Dispose()
        {
        }
    }

    public abstract partial class BasicFilterer<TViewType, TSettings> : GameFilterer where TSettings : ObservableObject, new()
    {
        /// <summary>
        /// The generated FilterSettings setter runs OnFilterSettingsChanged, which moves the
        /// PropertyChanged subscription to the new object.
        /// </summary>
        [ObservableProperty]
        private TSettings filterSettings;

        /// <summary>
        /// Compact JSON that skips null properties; being static in a generic class, one instance
        /// exists per closed generic type.
        /// </summary>
        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
        {
            WriteIndented = false,
            IncludeFields = false,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        public BasicFilterer(Plugin.GetGameFilterersArgs args) : base(args)
        {
            // Assigned to the field, so no subscription is made yet; the lines after the settings
            // load add it.
            filterSettings = new TSettings();
            // The factory key is the view type's simple name, without its namespace.
            var viewCreator = GameFiltererToViewFactory.Instance.GetObject(typeof(TViewType).Name);
            View = viewCreator ?? new TextBlock() { Text = "View not found!" };
            View.DataContext = this;

            // When Settings is null, the null-conditional makes the left side null, which is not
            // equal to false, so loading is skipped; the text "{}" also keeps the defaults.
            if (args.Settings?.SerializedSettings.IsNullOrWhiteSpace() == false && args.Settings.SerializedSettings != "{}")
            {
                // Deserialization uses the serializer's default options rather than jsonOptions; a
                // null result keeps the defaults.
                var settings = JsonSerializer.Deserialize<TSettings>(args.Settings.SerializedSettings);
                if (settings != null)
                {
                    FilterSettings = settings;
                }
            }

            // This pair leaves exactly one handler in both cases. If loaded settings were
            // assigned, the hook already subscribed, so the removal undoes that and the addition
            // restores it. Otherwise the removal finds nothing to remove.
            FilterSettings.PropertyChanged -= FilterSettingsOnPropertyChanged;
            FilterSettings.PropertyChanged += FilterSettingsOnPropertyChanged;
        }

        public override SerializeSettingsResult SerializeSettings(SerializeSettingsArgs args)
        {
            // An inactive filterer yields null, so none of its settings are stored.
            if (!IsActive)
            {
                return null;
            }

            // For settings whose Text is "abc" and whose only other property is null, this yields
            // {"Text":"abc"}.
            return new SerializeSettingsResult(JsonSerializer.Serialize(FilterSettings, jsonOptions));
        }

        private void FilterSettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnFilterSettingsPropertyChanged(e);
        }

        partial void OnFilterSettingsChanged(TSettings oldValue, TSettings newValue)
        {
            // The type test also fails on null, so a null old value has nothing to unsubscribe.
            if (oldValue is ObservableObject observableOldValue)
            {
                observableOldValue.PropertyChanged -= FilterSettingsOnPropertyChanged;
            }

            newValue.PropertyChanged += FilterSettingsOnPropertyChanged;
            // Runs after the subscription has moved, so overrides see the new object already being
            // watched.
            OnFilterSettingsObjectChanged(oldValue, newValue);
        }

        public virtual void OnFilterSettingsObjectChanged(TSettings oldValue, TSettings newValue)
        {
        }

        /// <summary>
        /// The base raises no FilterChangedAsync for settings edits; overrides decide whether a
        /// change should refresh the filter.
        /// </summary>
        public virtual void OnFilterSettingsPropertyChanged(PropertyChangedEventArgs e)
        {
        }
    }
}
