/*
 * Adapts the generated gateway client's call objects to tasks and async sequences. Each public
 * method hands one RPC, with the caller's call options, to one of two helpers: one for unary
 * calls, one for server streams. Both helpers dispose the gRPC call and pass any RpcException to
 * the mapper. They pass along the token that was in force and whether the call names a session.
 * Options and RawClient are exposed because the owning client reads both from here.
 */
using System.Runtime.CompilerServices;
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Wraps the generated mxaccess_gateway.v1.MxAccessGateway client.</summary>
/// <remarks>
/// Pure transport: every RpcException goes through <see cref="GrpcStatusMapper"/>. Session
/// calls (CloseSession, Invoke, StreamEvents, QueryActiveAlarms) map NotFound and FailedPrecondition to
/// <see cref="MxGatewaySessionException"/>; the others do not name a session.
/// </remarks>
internal sealed class GrpcMxGatewayClientTransport : IMxGatewayClientTransport
{
    public GrpcMxGatewayClientTransport(
        MxGatewayClientOptions options,
        MxAccessGateway.MxAccessGatewayClient rawClient)
    {
        Options = options;
        RawClient = rawClient;
    }

    public MxGatewayClientOptions Options { get; }

    public MxAccessGateway.MxAccessGatewayClient RawClient { get; }

    /// <summary>
    /// Unary calls start as soon as the method runs, since the raw call is made while building the
    /// argument; only the streams below wait for enumeration.
    /// </summary>
    public Task<OpenSessionReply> OpenSessionAsync(OpenSessionRequest request, CallOptions callOptions) =>
        UnaryAsync(RawClient.OpenSessionAsync(request, callOptions), callOptions, sessionScoped: false);

    public Task<CloseSessionReply> CloseSessionAsync(CloseSessionRequest request, CallOptions callOptions) =>
        UnaryAsync(RawClient.CloseSessionAsync(request, callOptions), callOptions, sessionScoped: true);

    public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CallOptions callOptions) =>
        UnaryAsync(RawClient.InvokeAsync(request, callOptions), callOptions, sessionScoped: true);

    /// <summary>
    /// The lambda defers the call until enumeration starts, so enumerating the result twice starts
    /// two separate calls.
    /// </summary>
    public IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CallOptions callOptions) =>
        ReadStreamAsync(() => RawClient.StreamEvents(request, callOptions), callOptions, sessionScoped: true);

    public Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CallOptions callOptions) =>
        UnaryAsync(RawClient.AcknowledgeAlarmAsync(request, callOptions), callOptions, sessionScoped: false);

    public IAsyncEnumerable<ActiveAlarmSnapshot> QueryActiveAlarmsAsync(
        QueryActiveAlarmsRequest request,
        CallOptions callOptions) =>
        ReadStreamAsync(() => RawClient.QueryActiveAlarms(request, callOptions), callOptions, sessionScoped: true);

    public IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CallOptions callOptions) =>
        ReadStreamAsync(() => RawClient.StreamAlarms(request, callOptions), callOptions, sessionScoped: false);

    /// <summary>
    /// The call is disposed whether the response arrives or fails. Exceptions other than
    /// RpcException leave unchanged.
    /// </summary>
    private static async Task<T> UnaryAsync<T>(AsyncUnaryCall<T> call, CallOptions callOptions, bool sessionScoped)
    {
        using (call)
        {
            try
            {
                return await call.ResponseAsync.ConfigureAwait(false);
            }
            catch (RpcException exception)
            {
                // The mapper returns the exception to throw; it gets the token the call was
                // started with.
                throw GrpcStatusMapper.Map(exception, callOptions.CancellationToken, sessionScoped);
            }
        }
    }

    /// <summary>
    /// The call starts when enumeration starts, and is released when the stream ends, fails or the
    /// consumer stops early.
    /// </summary>
    private static async IAsyncEnumerable<T> ReadStreamAsync<T>(
        Func<AsyncServerStreamingCall<T>> startCall,
        CallOptions callOptions,
        bool sessionScoped,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The enumerator's own token wins when it can be canceled. MxGatewayClient.StreamAsync
        // supplies one through WithCancellation, so there the call-options token is used only as a
        // fallback.
        var token = cancellationToken.CanBeCanceled ? cancellationToken : callOptions.CancellationToken;
        using var call = startCall();
        while (true)
        {
            bool moved;
            // yield return can't sit inside a try block that has a catch clause.
            try
            {
                // Only this await sits inside the try, so only RpcExceptions from reading the
                // stream are mapped.
                moved = await call.ResponseStream.MoveNext(token).ConfigureAwait(false);
            }
            catch (RpcException exception)
            {
                // Mapped with the same token that MoveNext used, not necessarily the call options'
                // token.
                throw GrpcStatusMapper.Map(exception, token, sessionScoped);
            }

            if (!moved)
            {
                yield break;
            }

            // Current is valid only until the next MoveNext, which runs only after the consumer
            // asks for another item.
            yield return call.ResponseStream.Current;
        }
    }
}
