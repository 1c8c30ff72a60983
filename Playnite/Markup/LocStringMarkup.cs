/*
 * A XAML markup extension that resolves a localized string from the constructor's addon id and
 * StringId. The lookup goes through one provider that every instance shares, set with SetProvider.
 * If no provider is set or the string is missing, the result is the id in braces.
 */
using System;
using System.Windows.Markup;

namespace Playnite.Markup
{
    public abstract class LocStringMarkup : MarkupExtension
    {
        private readonly string addonId;
        private static ILocalizationProvider provider;

        public string StringId { get; set; } = string.Empty;

        public string StringFormat { get; set; } = string.Empty;

        public LocStringMarkup(string addonId)
        {
            this.addonId = addonId;
        }

        public LocStringMarkup(string addonId, string stringId)
        {
            this.addonId = addonId;
            StringId = stringId;
        }

        internal static void SetProvider(ILocalizationProvider prv)
        {
            provider = prv;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrWhiteSpace(StringId))
            {
                // An empty or whitespace id returns this marker text instead of doing a lookup.
                return "!no string id!";
            }

            if (provider == null)
            {
                return "{" + StringId + "}";
            }

            var result = provider.GetString(addonId, StringId);
            if (string.IsNullOrEmpty(result))
            {
                return "{" + StringId + "}";
            }

            if (string.IsNullOrWhiteSpace(StringFormat))
            {
                return result;
            }
            else
            {
                // The resolved text is the only format argument, so the format can refer only to
                // {0}; for example, "{0}:" with "Name" yields "Name:".
                return string.Format(StringFormat, result);
            }
        }
    }
}
