/*
 * Holds one static, internally settable reference to the core API.
 */
namespace Playnite;

internal class SDKUtility
{
    internal static IPlayniteApi CoreApi { get; set; }
}
