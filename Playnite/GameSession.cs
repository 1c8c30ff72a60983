using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Playnite
{
    /// <summary>
    /// Game session data.
    /// </summary>
    [AddCopyMethod]
    [LibraryCollection(UseMemoryCache = false)]
    public partial class GameSession : LibraryObject, ICopyable<GameSession>
    {
        /// <summary>
        /// Provides event data for <see cref="LengthChanged"/> event.
        /// </summary>
        public class LengthChangedArgs : EventArgs
        {
            /// <summary>
            /// Gets value before changed.
            /// </summary>
            public uint OldValue { get; }

            /// <summary>
            /// Gets value after changed.
            /// </summary>
            public uint NewValue { get; }

            /// <summary>
            /// Initializes new instance of the <see cref="LengthChangedArgs" /> class.
            /// </summary>
            /// <param name="oldValue">Value before changed.</param>
            /// <param name="newValue">Value after changed.</param>
            public LengthChangedArgs(uint oldValue, uint newValue)
            {
                // Both values come from the generated Length setter, so OldValue differs from
                // NewValue whenever this is raised through it.
                this.OldValue = oldValue;
                this.NewValue = newValue;
            }
        }

        /// <summary>
        /// Occurs when session length is changed.
        /// </summary>
        public event EventHandler<LengthChangedArgs> LengthChanged;

        /// <summary>
        /// Gets or sets id of a game.
        /// </summary>
        [ObservableProperty]
        private string gameId;

        /// <summary>
        /// Gets or sets Id of the library plugin that imported this session.
        /// </summary>
        [ObservableProperty]
        private string libraryId;

        /// <summary>
        /// Session Id.
        /// </summary>
        [ObservableProperty]
        private string sessionId;

        /// <summary>
        /// Session length.
        /// </summary>
        [ObservableProperty]
        private uint length;

        /// <summary>
        /// Session date.
        /// </summary>
        [ObservableProperty]
        private DateTimeOffset? date;

        /// <summary>
        /// Initializes new instance of the <see cref="GameSession"/> class.
        /// </summary>
        public GameSession()
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="GameSession"/> class.
        /// </summary>
        /// <param name="gameId">Game Id.</param>
        /// <param name="libraryId">Library plugin Id.</param>
        /// <param name="sessionId">Session Id.</param>
        public GameSession(string gameId, string libraryId, string sessionId)
        {
            // GetId validates all three inputs first, so a null or whitespace argument throws
            // before any property is set.
            Id = GetId(gameId, libraryId, sessionId);
            GameId = gameId;
            LibraryId = libraryId;
            SessionId = sessionId;
        }

        /// <summary>
        /// The toolkit calls this after the field already holds newValue, and only when the value
        /// actually changes. Handlers therefore see Length == newValue.
        /// </summary>
        partial void OnLengthChanged(uint oldValue, uint newValue)
        {
            // Also raised when Length is set during GetCopy, but the copy has no handlers attached
            // at that point.
            LengthChanged?.Invoke(this, new LengthChangedArgs(oldValue, newValue));
        }

        /// <summary>
        /// Gets a known Id from game Id, library Id and session Id data.
        /// </summary>
        /// <param name="gameId">Game Id.</param>
        /// <param name="libraryId">Library Id.</param>
        /// <param name="sessionId">Session Id.</param>
        /// <returns>Game session Id.</returns>
        public static string GetId(string gameId, string libraryId, string sessionId)
        {
            // Null, empty or whitespace-only input throws here, so no Id is ever built from
            // missing parts.
            ArgumentException.ThrowIfNullOrWhiteSpace(gameId);
            ArgumentException.ThrowIfNullOrWhiteSpace(libraryId);
            ArgumentException.ThrowIfNullOrWhiteSpace(sessionId);

            // Lowercasing makes the Id ignore letter case, so "Game1" and "game1" yield the same
            // Id. The ';' separators keep field boundaries apart: ("ab","c","d") gives "ab;c;d",
            // while ("a","bc","d") gives "a;bc;d".
            var combinedInput = $"{gameId.ToLower()};{libraryId.ToLower()};{sessionId.ToLower()}";
            // MD5 yields 16 bytes, rendered as 32 lowercase hex characters. The same inputs always
            // give the same Id across runs.
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(combinedInput)));
        }

        /// <summary>
        /// Gets copy of this instance.
        /// </summary>
        /// <returns>Copied instance.</returns>
        public GameSession GetCopy()
        {
            // Id is copied as stored rather than recomputed through GetId. This means copies of
            // instances made with the parameterless constructor, whose parts may be null, do not
            // throw.
            return new GameSession
            {
                GameId = GameId,
                LibraryId = LibraryId,
                SessionId = SessionId,
                Length = Length,
                Date = Date,
                Name = Name,
                Id = Id,
            };
        }

        /// <summary>
        /// Gets set of properties that do not match with copied instanced.
        /// </summary>
        /// <param name="target">Object to compare.</param>
        /// <returns>Set of properties that do not match with copied instanced.</returns>
        public HashSet<string> GetDiffProperties(GameSession target)
        {
            // Covers every property GetCopy sets, so a fresh copy always returns an empty set. A
            // null target throws.
            var results = new HashSet<string>();
            if (!EqualityComparer<string>.Default.Equals(GameId, target.GameId))
            {
                results.Add(nameof(GameId));
            }

            if (!EqualityComparer<string>.Default.Equals(LibraryId, target.LibraryId))
            {
                results.Add(nameof(LibraryId));
            }

            if (!EqualityComparer<string>.Default.Equals(SessionId, target.SessionId))
            {
                results.Add(nameof(SessionId));
            }

            if (!EqualityComparer<uint>.Default.Equals(Length, target.Length))
            {
                results.Add(nameof(Length));
            }

            if (!EqualityComparer<DateTimeOffset?>.Default.Equals(Date, target.Date))
            {
                results.Add(nameof(Date));
            }

            if (!EqualityComparer<string>.Default.Equals(Name, target.Name))
            {
                results.Add(nameof(Name));
            }

            if (!EqualityComparer<string>.Default.Equals(Id, target.Id))
            {
                results.Add(nameof(Id));
            }

            return results;
        }
    }
}
