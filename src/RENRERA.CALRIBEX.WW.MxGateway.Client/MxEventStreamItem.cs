using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Normalised item yielded by
/// <see cref="MxEventStreamExtensions.AsStreamItemsAsync"/>. <see cref="Event"/> is always
/// non-null; <see cref="ReplayGap"/> and <see cref="StreamAttached"/> are set only for the
/// matching marker.
/// </summary>
public sealed class MxEventStreamItem
{
    /// <summary>
    /// Private so that From is the only way to build an item.
    /// </summary>
    private MxEventStreamItem(
        MxEvent gatewayEvent,
        ReplayGap? replayGap,
        StreamAttached? streamAttached)
    {
        Event = gatewayEvent;
        ReplayGap = replayGap;
        StreamAttached = streamAttached;
    }

    /// <summary>
    /// MX event payload (data change, operation complete, or runtime status). Always non-null;
    /// use <see cref="IsReplayGap"/> / <see cref="IsHeartbeat"/> for the control-stream cases.
    /// </summary>
    public MxEvent Event
    {
        get;
    }

    /// <summary>
    /// Typed replay-gap marker emitted by the gateway in place of a normal event when the
    /// subscriber's replay range was truncated by buffer eviction. Inspect
    /// <see cref="Contracts.Proto.ReplayGap.RequestedAfterSequence"/> /
    /// <see cref="Contracts.Proto.ReplayGap.OldestAvailableSequence"/> to align position.
    /// </summary>
    public ReplayGap? ReplayGap
    {
        get;
    }

    /// <summary>True only for a typed replay-gap marker.</summary>
    public bool IsReplayGap => ReplayGap is not null;

    /// <summary>True only for a control heartbeat.</summary>
    public bool IsHeartbeat => Event.Heartbeat;

    /// <summary>
    /// Attach-anchor carried by the first response frame on a fresh subscription. Always
    /// nil on a Resume attempt even when the resume rejects to fresh. Callers comparing
    /// <see cref="Contracts.Proto.StreamAttached.AttachOrigin"/> to
    /// <see cref="Contracts.Proto.StreamAttachOrigin.Fresh"/> zero out their last-seen
    /// counter because the upcoming runtime sequences restart at 1.
    /// </summary>
    public StreamAttached? StreamAttached
    {
        get;
    }

    /// <summary>True only for a typed attach-anchor marker.</summary>
    public bool IsStreamAttached => StreamAttached is not null;

    /// <summary>
    /// Called once per received event, so output keeps one item per event in source order.
    /// </summary>
    internal static MxEventStreamItem From(MxEvent gatewayEvent)
    {
        // Rejected here so Event is never null on an item.
        ArgumentNullException.ThrowIfNull(gatewayEvent);

        // The full event is kept even for markers; the Is* flags only test these marker properties
        // for null.
        return new MxEventStreamItem(
            gatewayEvent: gatewayEvent,
            replayGap: gatewayEvent.ReplayGap,
            streamAttached: gatewayEvent.StreamAttached);
    }
}
