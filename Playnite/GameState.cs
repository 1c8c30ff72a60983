/*
 * Holds the runtime state of one launched game: its state, start time, process id and the event
 * args saved at the starting and started stages.
 */
using Playnite.SDK.Events;
using System;

namespace Playnite
{
    public class GameState
    {
        public string GameId { get; }
        public ActiveGameState State { get; internal set; }
        public DateTimeOffset StartedTime { get; internal set; }
        public Plugin.OnGameStartingEventArgs StartingArgs { get; internal set; }
        public Plugin.OnGameStartedEventArgs StartedArgs { get; internal set; }
        public int StartedProcessId { get; internal set; }
        public bool LaunchedFromUI { get; internal set; }

        /// <summary>
        /// GameId is fixed here. The other properties have internal setters, so only this assembly
        /// can change them.
        /// </summary>
        public GameState(string gameId)
        {
            GameId = gameId;
        }
    }
}
