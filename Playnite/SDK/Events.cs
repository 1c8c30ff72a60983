/*
 * Declares ActiveGameState as an enum with no named values.
 */
namespace Playnite.SDK.Events
{
    public enum ActiveGameState
    {
    }
}
