/*
 * Pairs a game name with a game id, both settable; the parameterless constructor leaves both null.
 */
namespace Playnite
{
    public class ImportExclusion
    {
        public string GameName { get; set; }
        public string GameId { get; set; }

        public ImportExclusion()
        {
        }

        public ImportExclusion(string gameName, string gameId)
        {
            GameName = gameName;
            GameId = gameId;
        }
    }
}
