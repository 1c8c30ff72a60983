/*
 * Two argument classes, each declared with no members.
 */
namespace Playnite.SDK
{
    public class CallbackArgs
    {
    }

    public class DataCollectionChangeArgs<T>
    {
    }
}
