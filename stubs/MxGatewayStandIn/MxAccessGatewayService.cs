// Stand-in for the MxGateway service: the MxAccessGateway gRPC service, held in memory.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace MxGatewayStandIn;

public sealed class MxAccessGatewayService(GatewayState state) : MxAccessGateway.MxAccessGatewayBase
{
    /// <summary>The versions the client was built for (MxGatewayClientContractInfo).</summary>
    private const uint WorkerProtocolVersion = 1;
    private const uint GatewayProtocolVersion = 3;

    public override Task<OpenSessionReply> OpenSession(OpenSessionRequest request, ServerCallContext context)
    {
        var session = state.Open();
        return Task.FromResult(new OpenSessionReply
        {
            SessionId = session.Id,
            BackendName = "stand-in",
            WorkerProcessId = Environment.ProcessId,
            WorkerProtocolVersion = WorkerProtocolVersion,
            GatewayProtocolVersion = GatewayProtocolVersion,
            Capabilities = { GatewayCapabilities.StreamEventsAttachedAck },
            DefaultCommandTimeout = request.CommandTimeout ?? Duration.FromTimeSpan(TimeSpan.FromSeconds(30)),
            ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.Ok }
        });
    }

    public override Task<CloseSessionReply> CloseSession(CloseSessionRequest request, ServerCallContext context)
    {
        lock (state.Gate)
        {
            state.Close(state.Find(request.SessionId));
        }

        return Task.FromResult(new CloseSessionReply
        {
            SessionId = request.SessionId,
            FinalState = SessionState.Closed,
            ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.Ok }
        });
    }

    public override Task<MxCommandReply> Invoke(MxCommandRequest request, ServerCallContext context)
    {
        lock (state.Gate)
        {
            return Task.FromResult(new StandInCommands(state, state.Find(request.SessionId)).Execute(request));
        }
    }

    /// <summary>
    /// The attach marker, then a gap marker where kept events were dropped, the kept events after
    /// the asked sequence, and new events until the call ends; heartbeats while idle if asked.
    /// </summary>
    public override async Task StreamEvents(
        StreamEventsRequest request,
        IServerStreamWriter<MxEvent> responseStream,
        ServerCallContext context)
    {
        var session = state.AttachSubscriber(request.SessionId);
        try
        {
            var after = request.AfterWorkerSequence;
            if (request.EmitStreamAttached)
            {
                ulong last;
                lock (state.Gate)
                {
                    last = session.LastSequence;
                }

                await responseStream.WriteAsync(new MxEvent { SessionId = session.Id, StreamAttached = new StreamAttached { LiveAfterSequence = last } });
            }

            while (!context.CancellationToken.IsCancellationRequested)
            {
                ReplayGap? gap;
                MxEvent[] events;
                Task changed;
                bool closed;
                lock (state.Gate)
                {
                    (gap, events) = session.EventsAfter(after);
                    changed = session.Changed;
                    closed = session.Closed;
                }

                if (gap is not null)
                {
                    await responseStream.WriteAsync(new MxEvent { SessionId = session.Id, ReplayGap = gap });
                }

                foreach (var gatewayEvent in events)
                {
                    await responseStream.WriteAsync(gatewayEvent);
                    after = gatewayEvent.WorkerSequence;
                }

                if (closed)
                {
                    return;
                }

                try
                {
                    await changed.WaitAsync(HeartbeatInterval(request.EmitHeartbeats), context.CancellationToken);
                }
                catch (TimeoutException)
                {
                    await responseStream.WriteAsync(new MxEvent { SessionId = session.Id, Heartbeat = true });
                }
            }
        }
        catch (OperationCanceledException) when (context.CancellationToken.IsCancellationRequested)
        {
        }
        finally
        {
            lock (state.Gate)
            {
                session.HasSubscriber = false;
            }
        }
    }

    private TimeSpan HeartbeatInterval(bool emitHeartbeats) =>
        emitHeartbeats ? state.Settings.HeartbeatInterval : Timeout.InfiniteTimeSpan;

    public override Task<AcknowledgeAlarmReply> AcknowledgeAlarm(AcknowledgeAlarmRequest request, ServerCallContext context)
    {
        var reply = new AcknowledgeAlarmReply { CorrelationId = request.ClientCorrelationId };
        lock (state.Gate)
        {
            var alarm = state.Alarms.FirstOrDefault(candidate =>
                string.Equals(candidate.AlarmFullReference, request.AlarmFullReference, StringComparison.OrdinalIgnoreCase));
            if (alarm is null)
            {
                reply.ProtocolStatus = new ProtocolStatus
                {
                    Code = ProtocolStatusCode.InvalidRequest,
                    Message = $"No alarm '{request.AlarmFullReference}' is active."
                };
                return Task.FromResult(reply);
            }

            state.Acknowledge(alarm, request.OperatorUser, request.Comment);
        }

        reply.ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.Ok };
        reply.Hresult = 0;
        reply.Status = GatewayState.OkStatus();
        return Task.FromResult(reply);
    }

    public override async Task QueryActiveAlarms(
        QueryActiveAlarmsRequest request,
        IServerStreamWriter<ActiveAlarmSnapshot> responseStream,
        ServerCallContext context)
    {
        ActiveAlarmSnapshot[] active;
        lock (state.Gate)
        {
            if (request.SessionId.Length > 0)
            {
                state.Find(request.SessionId);
            }

            active = state.ActiveAlarms(request.AlarmFilterPrefix);
        }

        foreach (var alarm in active)
        {
            await responseStream.WriteAsync(alarm);
        }
    }

    /// <summary>The active alarms, the snapshot's end, then each later transition until the call ends.</summary>
    public override async Task StreamAlarms(
        StreamAlarmsRequest request,
        IServerStreamWriter<AlarmFeedMessage> responseStream,
        ServerCallContext context)
    {
        ActiveAlarmSnapshot[] active;
        System.Threading.Channels.ChannelReader<AlarmFeedMessage> feed;
        lock (state.Gate)
        {
            (active, feed) = state.SubscribeAlarms(request.AlarmFilterPrefix);
        }

        try
        {
            foreach (var alarm in active)
            {
                await responseStream.WriteAsync(new AlarmFeedMessage { ActiveAlarm = alarm });
            }

            await responseStream.WriteAsync(new AlarmFeedMessage { SnapshotComplete = true });
            while (true)
            {
                try
                {
                    await feed.WaitToReadAsync(context.CancellationToken).AsTask()
                        .WaitAsync(HeartbeatInterval(request.EmitHeartbeats), context.CancellationToken);
                }
                catch (TimeoutException)
                {
                    await responseStream.WriteAsync(new AlarmFeedMessage { Heartbeat = true });
                    continue;
                }

                while (feed.TryRead(out var message))
                {
                    if (message.Transition.AlarmFullReference.StartsWith(request.AlarmFilterPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        await responseStream.WriteAsync(message);
                    }
                }
            }
        }
        catch (OperationCanceledException) when (context.CancellationToken.IsCancellationRequested)
        {
        }
        finally
        {
            state.UnsubscribeAlarms(feed);
        }
    }
}
