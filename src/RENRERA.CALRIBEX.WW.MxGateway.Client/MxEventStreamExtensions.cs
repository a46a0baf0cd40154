using System.Runtime.CompilerServices;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Helpers for consuming <c>MxAccessGateway.StreamEvents</c> directly. The returned
/// <see cref="MxGatewaySession.StreamEventsAsync(ulong, CancellationToken)"/> response stream
/// emits one of three event flavours: normal events, a typed <see cref="ReplayGap"/> marker, or a
/// typed <see cref="StreamAttached"/> marker.
/// </summary>
public static class MxEventStreamExtensions
{
    /// <summary>
    /// Converts the raw gateway response stream into a stream of
    /// <see cref="MxEventStreamItem"/> instances that callers can pattern-match against without
    /// reaching into <see cref="MxEvent"/>'s oneof cases directly.
    /// </summary>
    public static async IAsyncEnumerable<MxEventStreamItem> AsStreamItemsAsync(
        this IAsyncEnumerable<MxEvent> source,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // In an async iterator this check runs only when enumeration starts, not when the method
        // is called.
        ArgumentNullException.ThrowIfNull(source);

        // The token reaches the source enumerator. Through EnumeratorCancellation, a token given
        // to WithCancellation on the result is combined with it.
        await foreach (var gatewayEvent in source
            .WithCancellation(cancellationToken)
            .ConfigureAwait(false))
        {
            yield return MxEventStreamItem.From(gatewayEvent);
        }
    }
}
