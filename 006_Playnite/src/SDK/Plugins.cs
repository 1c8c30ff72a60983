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

    public class InstallController
    {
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
