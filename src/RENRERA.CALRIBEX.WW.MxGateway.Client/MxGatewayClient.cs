/*
 * Front end of the gateway. Create builds a channel from the options, or wraps one the caller
 * owns, and puts a transport over it. Each public call checks its argument and disposal, then
 * builds call options with a bearer header and a deadline, and passes straight through. Unary
 * calls use DefaultCallTimeout and streams use StreamTimeout; a stream's deadline is fixed when
 * enumeration starts. OpenSessionAsync is the only method that reads a reply; the rest return raw
 * gateway messages. Disposal closes the channel only when this client created it.
 */
using System.Runtime.CompilerServices;
using Grpc.Core;
using Grpc.Net.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// The gateway client: opens sessions, carries their commands and event streams, and reaches
/// the alarm calls. Commands can write, so nothing here is retried.
/// </summary>
public sealed class MxGatewayClient : IAsyncDisposable
{
    private readonly GrpcChannel _channel;
    /// <summary>
    /// True only when Create built the channel itself; DisposeAsync reads it to decide whether to
    /// dispose the channel.
    /// </summary>
    private readonly bool _ownsChannel;
    private readonly IMxGatewayClientTransport _transport;
    /// <summary>
    /// Checked when a method is called, not when a returned sequence is later enumerated.
    /// </summary>
    private bool _disposed;

    private MxGatewayClient(GrpcChannel channel, IMxGatewayClientTransport transport, bool ownsChannel)
    {
        _channel = channel;
        _ownsChannel = ownsChannel;
        _transport = transport;
        // The transport holds the same options instance passed to Create, so both see one set of
        // settings.
        Options = transport.Options;
    }

    public MxGatewayClientOptions Options { get; }

    /// <summary>
    /// Calls made through this bypass CreateCallOptions, so they get neither the header nor the
    /// deadline added here.
    /// </summary>
    public MxAccessGateway.MxAccessGatewayClient RawClient => _transport.RawClient;

    public static MxGatewayClient Create(MxGatewayClientOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);
        options.Validate();

        // The HTTP handler comes from the repository client's helper, so both clients set up HTTP
        // from the same options. One option caps both message directions.
        GrpcChannel channel = GrpcChannel.ForAddress(
            options.Endpoint!,
            new GrpcChannelOptions
            {
                HttpHandler = GalaxyRepositoryClient.CreateSocketsHttpHandler(options),
                LoggerFactory = options.LoggerFactory,
                MaxReceiveMessageSize = options.MaxGrpcMessageBytes,
                MaxSendMessageSize = options.MaxGrpcMessageBytes
            });

        return new MxGatewayClient(
            channel,
            new GrpcMxGatewayClientTransport(options, new MxAccessGateway.MxAccessGatewayClient(channel)),
            ownsChannel: true);
    }

    /// <summary>
    /// The channel keeps its own address; options.Endpoint is not read here. Disposing this client
    /// leaves the channel open.
    /// </summary>
    public static MxGatewayClient Create(GrpcChannel channel, MxGatewayClientOptions options)
    {
        ArgumentNullException.ThrowIfNull(channel);
        ArgumentNullException.ThrowIfNull(options);
        options.Validate();

        return new MxGatewayClient(
            channel,
            new GrpcMxGatewayClientTransport(options, new MxAccessGateway.MxAccessGatewayClient(channel)),
            ownsChannel: false);
    }

    /// <summary>
    /// Opens a session; a reply whose protocol status is not Ok throws
    /// <see cref="MxGatewaySessionException"/> carrying that status.
    /// </summary>
    public async Task<MxGatewaySession> OpenSessionAsync(
        string? clientSessionName = null,
        CancellationToken cancellationToken = default)
    {
        // Protobuf string fields can't hold null, so a missing name is sent as empty. Each call
        // gets a fresh 32-hex-digit correlation id.
        var reply = await OpenSessionRawAsync(
                new OpenSessionRequest
                {
                    ClientSessionName = clientSessionName ?? string.Empty,
                    ClientCorrelationId = Guid.NewGuid().ToString("N")
                },
                cancellationToken)
            .ConfigureAwait(false);

        // With no ProtocolStatus at all, the null-conditional gives null, which is not Ok. Such a
        // reply throws too, with empty message and code parts.
        if (reply.ProtocolStatus?.Code != ProtocolStatusCode.Ok)
        {
            throw new MxGatewaySessionException(
                $"The gateway refused to open a session: {reply.ProtocolStatus?.Message} code={reply.ProtocolStatus?.Code}",
                reply.SessionId,
                protocolStatus: reply.ProtocolStatus);
        }

        return new MxGatewaySession(this, reply);
    }

    public Task<OpenSessionReply> OpenSessionRawAsync(
        OpenSessionRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        // Unlike OpenSessionAsync, this returns the reply whatever its protocol status, so callers
        // must check it.
        return _transport.OpenSessionAsync(request, CreateCallOptions(cancellationToken, Options.DefaultCallTimeout));
    }

    public Task<CloseSessionReply> CloseSessionRawAsync(
        CloseSessionRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return _transport.CloseSessionAsync(request, CreateCallOptions(cancellationToken, Options.DefaultCallTimeout));
    }

    public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return _transport.InvokeAsync(request, CreateCallOptions(cancellationToken, Options.DefaultCallTimeout));
    }

    public IAsyncEnumerable<MxEvent> StreamEventsAsync(
        StreamEventsRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        // ThrowIfDisposed runs now, but StreamAsync, being an iterator, builds call options and
        // starts the call only on enumeration.
        return StreamAsync(callOptions => _transport.StreamEventsAsync(request, callOptions), cancellationToken);
    }

    public Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(
        AcknowledgeAlarmRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return _transport.AcknowledgeAlarmAsync(request, CreateCallOptions(cancellationToken, Options.DefaultCallTimeout));
    }

    public IAsyncEnumerable<ActiveAlarmSnapshot> QueryActiveAlarmsAsync(
        QueryActiveAlarmsRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return StreamAsync(callOptions => _transport.QueryActiveAlarmsAsync(request, callOptions), cancellationToken);
    }

    public IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(
        StreamAlarmsRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return StreamAsync(callOptions => _transport.StreamAlarmsAsync(request, callOptions), cancellationToken);
    }

    /// <summary>
    /// Idempotent: a second call finds _disposed set and returns without touching the channel.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        if (_disposed)
        {
            return ValueTask.CompletedTask;
        }

        _disposed = true;
        if (_ownsChannel)
        {
            _channel.Dispose();
        }

        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// The stream's call options, and so its deadline, are made when enumeration starts.
    /// </summary>
    private async IAsyncEnumerable<T> StreamAsync<T>(
        Func<CallOptions, IAsyncEnumerable<T>> stream,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        // The compiler links the method argument with any token given to the enumerator. That
        // combined token goes into the call options and, via WithCancellation, to the transport's
        // enumerator, where it takes precedence.
        await foreach (T item in stream(CreateCallOptions(cancellationToken, Options.StreamTimeout))
                           .WithCancellation(cancellationToken)
                           .ConfigureAwait(false))
        {
            yield return item;
        }
    }

    private CallOptions CreateCallOptions(CancellationToken cancellationToken, TimeSpan? timeout)
    {
        // A new header set is built per call, so a change to Options.ApiKey reaches the next call.
        var headers = new Metadata
        {
            { "authorization", $"Bearer {Options.ApiKey}" }
        };

        // A 30-second timeout gives an absolute UTC deadline 30 seconds from now, and null gives
        // no deadline. For a stream it bounds the whole stream, not each message.
        DateTime? deadline = timeout is null ? null : DateTime.UtcNow.Add(timeout.Value);
        return new CallOptions(headers, deadline, cancellationToken);
    }

    private void ThrowIfDisposed() => ObjectDisposedException.ThrowIf(_disposed, this);
}
