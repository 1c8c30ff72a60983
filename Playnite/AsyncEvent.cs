/*
 * Defines Task-returning event handler delegates that take a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Playnite
{
    public delegate Task AsyncEvent(object sender, CancellationToken cancellationToken);
    /// <summary>
    /// The data type is contravariant, so a handler for a base type also fits.
    /// </summary>
    public delegate Task AsyncEvent<in TEventData>(TEventData data, object sender, CancellationToken cancellationToken);
}
