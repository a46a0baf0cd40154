/*
 * Runs each session job against the shared gateway fixture the way a caller would. Every test
 * opens its own session in InitializeAsync and closes the session before the client in
 * DisposeAsync. The tests cover open and close, item registration and advising, writes, secured
 * writes and bulk writes. They also cover buffered items, diagnostics and event draining, raw
 * commands, event streams with attach acknowledgement, heartbeats and replay gaps, and alarms.
 * Failures are checked by exception type: MXAccess refusals, session failures, authentication and
 * message size limits.
 */
using Google.Protobuf.WellKnownTypes;
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

/// <summary>Each session job run end to end against the stand-in gateway, as a caller runs it.</summary>
[Collection(StandInCollection.Name)]
public sealed class SessionJobTests(StandInFixture gateway) : IAsyncLifetime
{
    /// <summary>
    /// How long any stream or alarm feed may wait before its token cancels the test's enumeration.
    /// </summary>
    private static readonly TimeSpan Patience = TimeSpan.FromSeconds(10);
    private MxGatewayClient _client = null!;
    private MxGatewaySession _session = null!;

    public async Task InitializeAsync()
    {
        _client = MxGatewayClient.Create(gateway.Options());
        _session = await _client.OpenSessionAsync("tests");
    }

    /// <summary>
    /// The session is disposed before the client, since closing it needs the client's connection.
    /// </summary>
    public async Task DisposeAsync()
    {
        await _session.DisposeAsync();
        await _client.DisposeAsync();
    }

    [Fact]
    public async Task OpenAndCloseASessionWithTheCloseReplyCached()
    {
        // The open reply must report this client's protocol version and the stream-attached
        // acknowledgement capability.
        Assert.Equal(MxGatewayClientContractInfo.GatewayProtocolVersion, _session.OpenSessionReply.GatewayProtocolVersion);
        Assert.True(_session.SupportsStreamAttachedAck);

        var closed = await _session.CloseAsync();

        Assert.Equal(SessionState.Closed, closed.FinalState);
        // A second close returns the cached reply instead of calling again.
        Assert.Same(closed, await _session.CloseAsync());
        await Assert.ThrowsAsync<MxGatewaySessionException>(() => _session.PingAsync());
        // Disposing without an explicit close must also end the session, so its later ping fails
        // the same way.
        var disposed = await _client.OpenSessionAsync();
        await disposed.DisposeAsync();
        await Assert.ThrowsAsync<MxGatewaySessionException>(() => disposed.PingAsync());
    }

    [Fact]
    public async Task ItemLifecycleRunsFromRegisterToUnregister()
    {
        var server = await _session.RegisterAsync("lifecycle");
        var item = await _session.AddItemAsync(server, "Pump_101.Running");
        var item2 = await _session.AddItem2Async(server, "Pump_101.Mode", "context");

        await _session.AdviseAsync(server, item);
        await _session.AdviseSupervisoryAsync(server, item2);
        await _session.UnAdviseAsync(server, item);
        await _session.RemoveItemAsync(server, item);
        await _session.UnregisterAsync(server);

        // After unregistering, the server handle is gone, so advising with it fails as an MXAccess
        // refusal rather than a protocol error.
        await Assert.ThrowsAsync<MxAccessException>(() => _session.AdviseAsync(server, item2));
    }

    [Fact]
    public async Task AWrittenValueIsReadBackAndSeenAsADataChange()
    {
        var server = await _session.RegisterAsync("write");
        var item = await _session.AddItemAsync(server, "Pump_101.Speed");
        await _session.AdviseAsync(server, item);

        await _session.WriteAsync(server, item, 7.25.ToMxValue(), userId: 0);

        var read = Assert.Single(await _session.ReadBulkAsync(server, ["Pump_101.Speed"], TimeSpan.FromSeconds(1)));
        Assert.Equal(7.25, read.Value.ToClrValue());
        using var timeout = new CancellationTokenSource(Patience);
        // Replaying from sequence 0 may yield other events first. The loop skips them until the
        // data change carrying the written value, and the timeout ends it if none comes.
        await foreach (var streamItem in _session.StreamEventItemsAsync(0, timeout.Token))
        {
            if (streamItem.Event.Family == MxEventFamily.OnDataChange && Equals(streamItem.Event.Value.ToClrValue(), 7.25))
            {
                Assert.Equal(item, streamItem.Event.ItemHandle);
                break;
            }
        }
    }

    [Fact]
    public async Task Write2AndSparseArrayElementsSetTheValue()
    {
        var server = await _session.RegisterAsync("write2");
        var speed = await _session.AddItemAsync(server, "Pump_101.Speed");
        var setpoints = await _session.AddItemAsync(server, "Pump_101.Setpoints");
        var stamp = new DateTimeOffset(2026, 12, 15, 9, 30, 0, TimeSpan.Zero);

        await _session.Write2Async(server, speed, 3.5.ToMxValue(), stamp.ToMxValue(), userId: 0);
        // Array length 3 with only index 1 written to 99. The other elements keep their values, so
        // the read gives { 10, 99, 30 }.
        await _session.WriteArrayElementsAsync(server, setpoints, MxDataType.Integer, 3, new Dictionary<uint, MxValue> { [1] = 99.ToMxValue() });

        var read = await _session.ReadBulkAsync(server, ["Pump_101.Speed", "Pump_101.Setpoints"], TimeSpan.FromSeconds(1));
        Assert.Equal(stamp, read[0].SourceTimestamp.ToDateTimeOffset());
        Assert.Equal(new[] { 10, 99, 30 }, read[1].Value.ToClrValue());
    }

    [Fact]
    public async Task SecuredWritesNeedAnAuthenticatedUserAndARefusalHidesTheValue()
    {
        var server = await _session.RegisterAsync("secured");
        var item = await _session.AddItemAsync(server, "Pump_101.Mode");

        var userId = await _session.AuthenticateUserAsync(server, "operator", "op-pass");
        // Looking up the user's ArchestrA id must give the same numeric id that authentication
        // returned.
        Assert.Equal(userId, await _session.ArchestraUserToIdAsync(server, "0b6f3d2a-7c41-4e8a-9f15-3d2c1b0a9e87"));
        await _session.WriteSecuredAsync(server, item, "Manual".ToMxValue(), userId, verifierUserId: 0);
        await _session.WriteSecured2Async(server, item, "Auto".ToMxValue(), DateTimeOffset.UtcNow.ToMxValue(), userId, 0);

        // User 999 was never authenticated, so the secured write is refused.
        var refused = await Assert.ThrowsAsync<MxAccessException>(
            () => _session.WriteSecuredAsync(server, item, "top-secret".ToMxValue(), currentUserId: 999, verifierUserId: 0));
        // The refused value must appear only as <redacted>, in both the message and the status
        // text.
        Assert.Contains("<redacted>", refused.Message);
        Assert.DoesNotContain("top-secret", refused.Message + refused.Statuses[0].DiagnosticText);
        var badPassword = await Assert.ThrowsAsync<MxAccessException>(
            () => _session.AuthenticateUserAsync(server, "operator", "wrong-pass"));
        Assert.DoesNotContain("wrong-pass", badPassword.Message);
    }

    [Fact]
    public async Task BulkCommandsGiveAResultPerEntry()
    {
        var server = await _session.RegisterAsync("bulk");

        // Bulk commands answer per entry in input order. An unknown tag gives a failed entry
        // rather than an exception.
        var added = await _session.AddItemBulkAsync(server, ["Valve_101.Position", "No.Such"]);
        Assert.Equal([true, false], added.Select(result => result.WasSuccessful));
        var handle = added[0].ItemHandle;
        Assert.True(Assert.Single(await _session.AdviseItemBulkAsync(server, [handle])).WasSuccessful);
        var subscribed = Assert.Single(await _session.SubscribeBulkAsync(server, ["Pump_101.Running"]));
        var writes = await _session.WriteBulkAsync(server, [new WriteBulkEntry { ItemHandle = handle, Value = 5.ToMxValue() }]);
        await _session.Write2BulkAsync(server, [new Write2BulkEntry { ItemHandle = subscribed.ItemHandle, Value = true.ToMxValue(), TimestampValue = DateTimeOffset.UtcNow.ToMxValue() }]);
        // User 5 is not an authenticated user, so both secured bulk writes fail per entry without
        // throwing.
        var secured = await _session.WriteSecuredBulkAsync(server, [new WriteSecuredBulkEntry { ItemHandle = handle, Value = 6.ToMxValue(), CurrentUserId = 5 }]);
        var secured2 = await _session.WriteSecured2BulkAsync(server, [new WriteSecured2BulkEntry { ItemHandle = handle, Value = 6.ToMxValue(), TimestampValue = DateTimeOffset.UtcNow.ToMxValue(), CurrentUserId = 5 }]);

        Assert.True(Assert.Single(writes).WasSuccessful);
        Assert.False(Assert.Single(secured).WasSuccessful);
        Assert.False(Assert.Single(secured2).WasSuccessful);
        var read = await _session.ReadBulkAsync(server, ["Valve_101.Position", "Pump_101.Running", "No.Such"], TimeSpan.FromSeconds(1));
        // The unknown tag's result has no value, so the null-conditional gives null in its slot,
        // and it carries an error message instead.
        Assert.Equal(new object?[] { 5, true, null }, read.Select(result => result.Value?.ToClrValue()));
        Assert.NotEmpty(read[2].ErrorMessage);
        Assert.True(Assert.Single(await _session.UnAdviseItemBulkAsync(server, [handle])).WasSuccessful);
        Assert.True(Assert.Single(await _session.UnsubscribeBulkAsync(server, [subscribed.ItemHandle])).WasSuccessful);
        Assert.True(Assert.Single(await _session.RemoveItemBulkAsync(server, [handle])).WasSuccessful);
        // Removing the same handle a second time fails, so removal really took effect.
        Assert.False(Assert.Single(await _session.RemoveItemBulkAsync(server, [handle])).WasSuccessful);
    }

    [Fact]
    public async Task BufferedItemsAndSuspendedItems()
    {
        var server = await _session.RegisterAsync("buffered");
        var item = await _session.AddBufferedItemAsync(server, "Valve_101.Position", null);
        await _session.SetBufferedUpdateIntervalAsync(server, 250);

        // Suspend and Activate return a nullable status. The null-forgiving operator lets
        // IsSuccess be called on the assumption that one came back.
        Assert.True((await _session.SuspendAsync(server, item))!.IsSuccess());
        Assert.True((await _session.ActivateAsync(server, item))!.IsSuccess());
        // server + 1000 names a handle that was never registered, so the gateway refuses it as an
        // MXAccess failure.
        await Assert.ThrowsAsync<MxAccessException>(() => _session.SetBufferedUpdateIntervalAsync(server + 1000, 250));
    }

    [Fact]
    public async Task DiagnosticsAnswerAndDrainHandsOutEachEventOnce()
    {
        var server = await _session.RegisterAsync("diagnostics");
        // Subscribing two items queues two events.
        await _session.SubscribeBulkAsync(server, ["Pump_101.Running", "Pump_101.Mode"]);

        await _session.PingAsync("hello");
        Assert.Equal(SessionState.Ready, await _session.GetSessionStateAsync());
        Assert.True((await _session.GetWorkerInfoAsync()).WorkerProcessId > 0);
        // Draining one event, then the rest, then nothing shows each event is handed out once.
        Assert.Single(await _session.DrainEventsAsync(maxEvents: 1));
        Assert.Single(await _session.DrainEventsAsync());
        Assert.Empty(await _session.DrainEventsAsync());
    }

    [Fact]
    public async Task RawCommandsReturnTheUncheckedReply()
    {
        // A worker shutdown sent through the raw path comes back as an InvalidRequest status
        // instead of an exception.
        var reply = await _session.InvokeAsync(new MxCommandRequest
        {
            SessionId = _session.SessionId,
            ClientCorrelationId = "raw-1",
            Command = new MxCommand { Kind = MxCommandKind.ShutdownWorker, ShutdownWorker = new ShutdownWorkerCommand() }
        });
        // The raw add with handle 999 also does not throw; its MXAccess failure stays in the
        // reply's status.
        var refused = await _session.AddItemRawAsync(999, "Pump_101.Speed");

        Assert.Equal(ProtocolStatusCode.InvalidRequest, reply.ProtocolStatus.Code);
        Assert.Equal("raw-1", reply.CorrelationId);
        Assert.Equal(ProtocolStatusCode.MxaccessFailure, refused.ProtocolStatus.Code);
        // Unchecked replies can still be checked afterwards with the usual protocol check.
        Assert.Throws<MxGatewayCommandException>(() => reply.EnsureProtocolSuccess());
    }

    [Fact]
    public async Task AnUnknownTagIsAnMxAccessFailure()
    {
        var server = await _session.RegisterAsync("unknown");

        var failure = await Assert.ThrowsAsync<MxAccessException>(() => _session.AddItemAsync(server, "No.Such"));

        // A negative HRESULT marks the MXAccess failure, and the message names the unknown tag.
        Assert.True(failure.HResultCode < 0);
        Assert.Contains("No.Such", failure.Message);
        Assert.Equal(_session.SessionId, failure.SessionId);
    }

    [Fact]
    public async Task AWrongApiKeyIsAnAuthenticationFailure()
    {
        await using var client = MxGatewayClient.Create(gateway.Options("wrong-key"));

        await Assert.ThrowsAsync<MxGatewayAuthenticationException>(() => client.OpenSessionAsync());
    }

    [Fact]
    public async Task AReplyOverTheMessageSizeIsRefused()
    {
        // A 16-byte limit is smaller than the open-session reply, so receiving it fails as
        // ResourceExhausted.
        var options = gateway.Options();
        await using var client = MxGatewayClient.Create(new MxGatewayClientOptions
        {
            Endpoint = options.Endpoint, ApiKey = options.ApiKey, UseTls = false, MaxGrpcMessageBytes = 16
        });

        await Assert.ThrowsAsync<MxGatewayResourceExhaustedException>(() => client.OpenSessionAsync());
    }

    [Fact]
    public async Task TheEventStreamOpensOnTheAttachAcknowledgement()
    {
        var server = await _session.RegisterAsync("attach");
        var item = await _session.AddItemAsync(server, "Pump_101.Running");
        await _session.AdviseAsync(server, item);

        // Opening waits for the attach acknowledgement; the event queued by the advise above is
        // then read as sequence 1.
        await using var stream = await _session.OpenEventStreamAsync(attachTimeout: Patience);

        Assert.True(stream.Attached.LiveAfterSequence >= 1);
        await using var events = stream.ReadAllAsync().GetAsyncEnumerator();
        Assert.True(await events.MoveNextAsync());
        Assert.Equal(MxEventFamily.OnDataChange, events.Current.Family);
        Assert.Equal(1ul, events.Current.WorkerSequence);
    }

    [Fact]
    public async Task ASecondStreamIsRefusedAsASubscriberLimit()
    {
        using var timeout = new CancellationTokenSource(Patience);
        // The first stream asks for the attach message and reads it, so it is surely active before
        // the second one tries.
        await using var first = _session.StreamEventsAsync(0, emitStreamAttached: true, timeout.Token).GetAsyncEnumerator(timeout.Token);
        Assert.True(await first.MoveNextAsync());

        // A session allows one event subscriber, so the second stream fails on its first read with
        // a subscriber-limit reason.
        var refused = await Assert.ThrowsAsync<MxGatewayResourceExhaustedException>(
            async () => await _session.StreamEventsAsync(0, timeout.Token).GetAsyncEnumerator(timeout.Token).MoveNextAsync());

        Assert.True(refused.IsSubscriberLimit);
    }

    [Fact]
    public async Task AnIdleStreamSendsHeartbeats()
    {
        using var timeout = new CancellationTokenSource(Patience);
        // No items are advised on this session, so the first item on the stream must be a
        // heartbeat.
        var request = new StreamEventsRequest { SessionId = _session.SessionId, EmitHeartbeats = true };
        await using var items = _client.StreamEventsAsync(request, timeout.Token).AsStreamItemsAsync(timeout.Token)
            .GetAsyncEnumerator(timeout.Token);

        Assert.True(await items.MoveNextAsync());
        Assert.True(items.Current.IsHeartbeat);
    }

    [Fact]
    public async Task ReplayFromDroppedEventsStartsWithAGap()
    {
        var server = await _session.RegisterAsync("gap");
        var item = await _session.AddItemAsync(server, "Valve_101.Position");
        await _session.AdviseAsync(server, item);
        // Five writes queue five data changes.
        for (var value = 1; value <= 5; value++)
        {
            await _session.WriteAsync(server, item, value.ToMxValue(), 0);
        }

        using var timeout = new CancellationTokenSource(Patience);
        await using var items = _session.StreamEventItemsAsync(0, timeout.Token).GetAsyncEnumerator(timeout.Token);

        Assert.True(await items.MoveNextAsync());
        // Replay from sequence 0 starts with a gap entry. It reports sequence 4 as the oldest
        // still available, and the first real event has that sequence.
        Assert.True(items.Current.IsReplayGap);
        Assert.Equal(4ul, items.Current.ReplayGap!.OldestAvailableSequence);
        Assert.True(await items.MoveNextAsync());
        Assert.Equal(4ul, items.Current.Event.WorkerSequence);
    }

    [Fact]
    public async Task AlarmsAreQueriedAcknowledgedAndFollowed()
    {
        using var timeout = new CancellationTokenSource(Patience);
        // The alarm feed sends the active alarms matching the prefix, then a SnapshotComplete
        // marker, then live transitions.
        await using var feed = _client.StreamAlarmsAsync(new StreamAlarmsRequest { AlarmFilterPrefix = "Valve_101" }, timeout.Token)
            .GetAsyncEnumerator(timeout.Token);
        Assert.True(await feed.MoveNextAsync());
        Assert.Equal("Valve_101.Position.Dev", feed.Current.ActiveAlarm.AlarmFullReference);
        Assert.True(await feed.MoveNextAsync());
        Assert.True(feed.Current.SnapshotComplete);

        var active = await _client.QueryActiveAlarmsAsync(new QueryActiveAlarmsRequest { SessionId = _session.SessionId, AlarmFilterPrefix = "Valve" })
            .ToListAsync();
        var acknowledged = await _client.AcknowledgeAlarmAsync(new AcknowledgeAlarmRequest
        {
            AlarmFullReference = "Valve_101.Position.Dev",
            OperatorUser = "operator",
            Comment = "seen"
        });
        // Acknowledging an unknown alarm returns a non-Ok status rather than throwing.
        var unknown = await _client.AcknowledgeAlarmAsync(new AcknowledgeAlarmRequest { AlarmFullReference = "No.Such.Alarm" });

        Assert.Equal("Valve_101", Assert.Single(active).SourceObjectReference);
        Assert.Equal(ProtocolStatusCode.Ok, acknowledged.ProtocolStatus.Code);
        Assert.NotEqual(ProtocolStatusCode.Ok, unknown.ProtocolStatus.Code);
        // The acknowledgement above must reach the open feed as an Acknowledge transition that
        // carries the operator's comment.
        Assert.True(await feed.MoveNextAsync());
        Assert.Equal(AlarmTransitionKind.Acknowledge, feed.Current.Transition.TransitionKind);
        Assert.Equal("seen", feed.Current.Transition.OperatorComment);
    }

    /// <summary>
    /// ToListAsync forces the query to run, so the unknown session is reported as a session
    /// failure; AsTask turns its ValueTask into a Task for the assertion.
    /// </summary>
    [Fact]
    public async Task AnAlarmQueryNamingAnUnknownSessionIsASessionFailure() =>
        await Assert.ThrowsAsync<MxGatewaySessionException>(() =>
            _client.QueryActiveAlarmsAsync(new QueryActiveAlarmsRequest { SessionId = "no-such-session" }).ToListAsync().AsTask());
}
