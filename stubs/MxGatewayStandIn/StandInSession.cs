// Stand-in for the MxGateway service: one client session, its handles and its event buffer.
using Google.Protobuf.WellKnownTypes;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace MxGatewayStandIn;

/// <summary>Every member is used under <see cref="GatewayState.Gate"/>.</summary>
public sealed class StandInSession(string id, int eventBufferCapacity)
{
    private readonly Queue<MxEvent> _events = new();
    private TaskCompletionSource _changed = new(TaskCreationOptions.RunContinuationsAsynchronously);
    private ulong _drainedThrough;
    private int _lastHandle;

    public string Id { get; } = id;

    /// <summary>Server handle to the registered client name.</summary>
    public Dictionary<int, string> Registrations { get; } = [];

    public Dictionary<int, StandInItem> Items { get; } = [];

    /// <summary>Server handle to its buffered update interval.</summary>
    public Dictionary<int, int> BufferedUpdateIntervals { get; } = [];

    /// <summary>The ids that AuthenticateUser gave out in this session.</summary>
    public HashSet<int> AuthenticatedUsers { get; } = [];

    public ulong LastSequence { get; private set; }

    public bool HasSubscriber { get; set; }

    public bool Closed { get; private set; }

    /// <summary>Completes at the next event, or when the session closes.</summary>
    public Task Changed => _changed.Task;

    public int NextHandle() => ++_lastHandle;

    public void Publish(MxEvent gatewayEvent)
    {
        var now = Timestamp.FromDateTime(DateTime.UtcNow);
        gatewayEvent.SessionId = Id;
        gatewayEvent.WorkerSequence = ++LastSequence;
        gatewayEvent.WorkerTimestamp = now;
        gatewayEvent.GatewayReceiveTimestamp = now;
        _events.Enqueue(gatewayEvent);
        while (_events.Count > eventBufferCapacity)
        {
            _events.Dequeue();
        }

        Signal();
    }

    public void Close()
    {
        Closed = true;
        Signal();
    }

    /// <summary>
    /// The kept events after <paramref name="afterSequence"/>, with a gap marker first when some of
    /// those asked for have already been dropped from the buffer.
    /// </summary>
    public (ReplayGap? Gap, MxEvent[] Events) EventsAfter(ulong afterSequence)
    {
        var oldest = _events.Count == 0 ? LastSequence + 1 : _events.Peek().WorkerSequence;
        var gap = afterSequence + 1 < oldest
            ? new ReplayGap { RequestedAfterSequence = afterSequence, OldestAvailableSequence = oldest }
            : null;
        return (gap, _events.Where(kept => kept.WorkerSequence > afterSequence).Select(kept => kept.Clone()).ToArray());
    }

    /// <summary>Up to <paramref name="maxEvents"/> (0: all) of the kept events not drained yet.</summary>
    public MxEvent[] Drain(uint maxEvents)
    {
        var drained = EventsAfter(_drainedThrough).Events;
        if (maxEvents > 0 && drained.Length > maxEvents)
        {
            drained = drained[..(int)maxEvents];
        }

        if (drained.Length > 0)
        {
            _drainedThrough = drained[^1].WorkerSequence;
        }

        return drained;
    }

    private void Signal()
    {
        var changed = _changed;
        _changed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        changed.TrySetResult();
    }
}

public sealed class StandInItem(int serverHandle, string tag)
{
    public int ServerHandle { get; } = serverHandle;

    public string Tag { get; } = tag;

    public bool Advised { get; set; }

    public bool Suspended { get; set; }
}
