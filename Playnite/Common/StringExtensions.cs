/*
 * Lets IsNullOrWhiteSpace be called on a string instance; null gives true.
 */
namespace Playnite.Common
{
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }
    }
}
