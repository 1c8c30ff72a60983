/*
 * Two abstract types work as a pair: a MetadataProvider creates a MetadataProviderGameSession for
 * one Game, and the session answers requests for data by id. Both are IAsyncDisposable with
 * DisposeAsync defaulting to a no-op, so only subclasses holding resources need to override it.
 */
using System;
using System.Threading.Tasks;

namespace Playnite
{
    [WrapClass]
    public abstract class MetadataProviderGameSession : IAsyncDisposable
    {
        public class GetDataArgs
        {
            public string DataId { get; }
            public System.Threading.CancellationToken CancelToken { get; }

            public GetDataArgs(
                string dataId,
                System.Threading.CancellationToken cancelToken)
            {
                DataId = dataId;
                CancelToken = cancelToken;
            }
        }

        public Game Game { get; }
        public MetadataProviderGameSession(Game game)
        {
            this.Game = game;
        }

        public virtual async ValueTask DisposeAsync()
        {

        }

        /// <summary>
        /// The result is typed object, so callers must know what each DataId returns; honoring the
        /// CancelToken in the args is left to the implementation.
        /// </summary>
        public abstract Task<object> GetDataAsync(GetDataArgs dataArgs);
    }

    [WrapClass]
    public abstract class MetadataProvider : IAsyncDisposable
    {
        public class CreateGameMetadataSessionArgs
        {
            public Game Game { get; }

            public CreateGameMetadataSessionArgs(Game game)
            {
                this.Game = game;
            }
        }

        public virtual async ValueTask DisposeAsync()
        {
        }

        public abstract Task<MetadataProviderGameSession>
            CreateGameSessionAsync(CreateGameMetadataSessionArgs args);
    }
}
