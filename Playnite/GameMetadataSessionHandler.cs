/*
 * Abstract base for handlers that check whether a Game already holds a value and apply one or
 * several values to it asynchronously. Each operation takes a small read-only args object that
 * bundles the Game with its inputs, such as the append flag and a cancellation token. Subclasses
 * must implement HasValue and ApplyValueAsync, while ApplyValuesAsync and DisposeAsync fall back
 * to defaults that do nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Playnite
{
    [WrapClass]
    public abstract class GameMetadataSessionHandler : IAsyncDisposable
    {
        public class HasValueArgs
        {
            public Game Game { get; }

            public HasValueArgs(Game game)
            {
                this.Game = game;
            }
        }

        public class ApplyValueAsyncArgs
        {
            public Game Game { get; }
            public object Value { get; }
            public bool AppendToExisting { get; }
            public CancellationToken CancelToken { get; }

            public ApplyValueAsyncArgs(
                Game game,
                object value,
                bool appendToExisting,
                CancellationToken cancelToken)
            {
                this.Game = game;
                this.Value = value;
                this.CancelToken = cancelToken;
                AppendToExisting = appendToExisting;
            }
        }

        public class ApplyValuesAsyncArgs
        {
            public Game Game { get; }
            public List<object> Values { get; }
            public bool AppendToExisting { get; }
            public CancellationToken CancelToken { get; }

            public ApplyValuesAsyncArgs(
                Game game,
                List<object> values,
                bool appendToExisting,
                CancellationToken cancelToken)
            {
                this.Game = game;
                this.Values = values;
                this.CancelToken = cancelToken;
                AppendToExisting = appendToExisting;
            }
        }

        /// <summary>
        /// Completes at once with nothing to release; override it when the handler owns resources
        /// that an await using block should free.
        /// </summary>
        public virtual async ValueTask DisposeAsync()
        {

        }

        public abstract bool HasValue(HasValueArgs args);

        public abstract Task<bool> ApplyValueAsync(ApplyValueAsyncArgs args);

        /// <summary>
        /// Returns false unless overridden, so a handler that implements only ApplyValueAsync
        /// reports multi-value input as not applied.
        /// </summary>
        public virtual async Task<bool> ApplyValuesAsync(ApplyValuesAsyncArgs args)
        {
            return false;
        }
    }
}
