using System.Threading.Tasks;

namespace Playnite.SDK.Plugins
{
    public class PlayController
    {
        public class GameStartedArgs
        {
        }

        public class GameStoppedArgs
        {
        }
    }

    /// <summary>
    /// One install action of a game; the host calls InstallAsync when the user picks it.
    /// </summary>
    public abstract class InstallController
    {
        public abstract Task InstallAsync();
    }

    public class UninstallController
    {
    }

    public class OnGamepadButtonStateChangedArgs
    {
    }

    public class OnGamepadConnectedArgs
    {
    }

    public class OnGamepadDisconnectedArgs
    {
    }
}
