using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Wraps raw gateway events so callers can test for replay gaps and stream attachments without
/// reading the protobuf fields directly.
/// </summary>
public static class MxEventStreamExtensions
{
    public static async IAsyncEnumerable<MxEventStreamItem> AsStreamItemsAsync(
        this IAsyncEnumerable<MxEvent> source,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(source);

        // The token is applied to the source enumeration, so cancelling stops the underlying
        // stream rather than only this loop.
        await foreach (var gatewayEvent in source.WithCancellation(cancellationToken).ConfigureAwait(false))
        {
            yield return MxEventStreamItem.From(gatewayEvent);
        }
    }
}

public sealed class MxEventStreamItem
{
    private MxEventStreamItem(MxEvent gatewayEvent, ReplayGap? replayGap, StreamAttached? streamAttached)
    {
        Event = gatewayEvent;
        ReplayGap = replayGap;
        StreamAttached = streamAttached;
    }

    public MxEvent Event { get; }

    public ReplayGap? ReplayGap { get; }

    public bool IsReplayGap => ReplayGap is not null;

    public StreamAttached? StreamAttached { get; }

    public bool IsStreamAttached => StreamAttached is not null;

    /// <summary>
    /// Each event maps to exactly one item, with no filtering, so stream order and count are kept.
    /// </summary>
    internal static MxEventStreamItem From(MxEvent gatewayEvent)
    {
        ArgumentNullException.ThrowIfNull(gatewayEvent);

        return new MxEventStreamItem(
            gatewayEvent,
            gatewayEvent.ReplayGap,
            gatewayEvent.StreamAttached);
    }
}
