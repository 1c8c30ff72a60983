/*
 * Registers four dependency properties of InfoIndicator and implements their declared partial CLR
 * properties as plain GetValue/SetValue wrappers. Changes to ClickCommand and IndicatorIcon go to
 * the instance's OnClickCommandChanged and OnIndicatorIconChanged, with the old and new values
 * cast to their types. The other two properties have no change callback.
 */
using System.Windows;
using System.Windows.Input;

namespace Playnite.Desktop
{
    /// <summary>
    /// The implementing part of the [DependencyProperty] properties, written as a generator would:
    /// each is a registered dependency property with the attribute's default value, and calls the
    /// declared On...Changed method when its value changes.
    /// </summary>
    public partial class InfoIndicator
    {
        /// <summary>
        /// WPF raises this callback from the property system, so it runs for bindings and styles as
        /// well as for the setter below.
        /// </summary>
        public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register(
            nameof(ClickCommand), typeof(ICommand), typeof(InfoIndicator),
            new PropertyMetadata(null, (d, e) => ((InfoIndicator)d).OnClickCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue)));

        public static readonly DependencyProperty ClickCommandParameterProperty = DependencyProperty.Register(
            nameof(ClickCommandParameter), typeof(object), typeof(InfoIndicator), new PropertyMetadata(null));

        public static readonly DependencyProperty IndicatorTooltipProperty = DependencyProperty.Register(
            nameof(IndicatorTooltip), typeof(object), typeof(InfoIndicator), new PropertyMetadata(null));

        /// <summary>
        /// With the default of InfoIndicatorIcon.Info, an indicator whose icon is never set shows
        /// Info, and the callback does not run for it.
        /// </summary>
        public static readonly DependencyProperty IndicatorIconProperty = DependencyProperty.Register(
            nameof(IndicatorIcon), typeof(InfoIndicatorIcon), typeof(InfoIndicator),
            new PropertyMetadata(InfoIndicatorIcon.Info, (d, e) => ((InfoIndicator)d).OnIndicatorIconChanged((InfoIndicatorIcon)e.OldValue, (InfoIndicatorIcon)e.NewValue)));

        /// <summary>
        /// Getters cast the stored value back. The registered type makes SetValue throw
        /// ArgumentException for a value of any other type.
        /// </summary>
        public partial ICommand ClickCommand
        {
            get => (ICommand)GetValue(ClickCommandProperty);
            set => SetValue(ClickCommandProperty, value);
        }

        public partial object ClickCommandParameter
        {
            get => GetValue(ClickCommandParameterProperty);
            set => SetValue(ClickCommandParameterProperty, value);
        }

        public partial object IndicatorTooltip
        {
            get => GetValue(IndicatorTooltipProperty);
            set => SetValue(IndicatorTooltipProperty, value);
        }

        public partial InfoIndicatorIcon IndicatorIcon
        {
            get => (InfoIndicatorIcon)GetValue(IndicatorIconProperty);
            set => SetValue(IndicatorIconProperty, value);
        }
    }
}
