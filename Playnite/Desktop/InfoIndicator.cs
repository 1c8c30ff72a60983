/*
 * A templated control that places its Content into a template host part and, when a command is
 * bound, runs that command on a left-button release over an icon part. OnApplyTemplate looks up
 * both parts and hooks the click handler. OnClickCommandChanged keeps the hook and the cursor in
 * step when the command changes later. Choosing the restart icon supplies a localized tooltip when
 * none is set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Playnite.Desktop
{
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(ContentControl))]
    [TemplatePart(Name = "PART_TextIcon", Type = typeof(FrameworkElement))]
    [ContentProperty(nameof(Content))]
    public partial class InfoIndicator : Control
    {
        private ContentControl ContentHost;
        private FrameworkElement TextIcon;

        public object Content { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (Template == null)
            {
                return;
            }

            ContentHost = Template.FindName("PART_ContentHost", this) as ContentControl;
            if (ContentHost != null)
            {
                // Content is a plain property with no change notification, so it is copied only
                // when the template is applied, and later assignments do not reach the host.
                ContentHost.Content = Content;
            }

            TextIcon = Template.FindName("PART_TextIcon", this) as FrameworkElement;
            if (TextIcon != null && ClickCommand != null)
            {
                // Removing the handler before adding it keeps a single subscription when the
                // template is applied more than once.
                TextIcon.RemoveHandler(MouseLeftButtonUpEvent, (MouseButtonEventHandler)TextIconOnMouseLeftButtonUp);
                TextIcon.AddHandler(MouseLeftButtonUpEvent, (MouseButtonEventHandler)TextIconOnMouseLeftButtonUp);
            }
        }

        private void TextIconOnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClickCommand?.Execute(ClickCommandParameter);
        }

        [DependencyProperty]
        private void OnClickCommandChanged(ICommand oldValue, ICommand newValue)
        {
            // The hand cursor applies to the whole control, not just the icon part.
            Cursor = newValue != null ? Cursors.Hand : Cursors.Arrow;
            // TextIcon is null until the template is applied; in that case OnApplyTemplate
            // attaches the handler later.
            TextIcon?.RemoveHandler(MouseLeftButtonUpEvent, (MouseButtonEventHandler)TextIconOnMouseLeftButtonUp);
            if (newValue != null)
            {
                TextIcon?.AddHandler(MouseLeftButtonUpEvent, (MouseButtonEventHandler)TextIconOnMouseLeftButtonUp);
            }
        }

        [DependencyProperty] public partial ICommand ClickCommand { get; set; }

        [DependencyProperty] public partial object ClickCommandParameter { get; set; }

        [DependencyProperty] public partial object IndicatorTooltip { get; set; }

        [DependencyProperty(DefaultValue = InfoIndicatorIcon.Info)] public partial InfoIndicatorIcon IndicatorIcon { get; set; }

        [DependencyProperty]
        private void OnIndicatorIconChanged(InfoIndicatorIcon oldValue, InfoIndicatorIcon newValue)
        {
            // An existing tooltip takes precedence, so the localized restart text is only a
            // fallback.
            if (newValue == InfoIndicatorIcon.Restart && IndicatorTooltip == null)
            {
                IndicatorTooltip = SDKUtility.CoreApi.GetLocalizedString("settings_restart_notification");
            }
        }
    }
}
