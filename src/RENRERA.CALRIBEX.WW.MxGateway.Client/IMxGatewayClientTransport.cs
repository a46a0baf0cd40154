/*
 * Declares the internal seam over the MxAccess gateway gRPC service, so callers depend on an
 * interface rather than the generated client. Session open and close, command invocation and alarm
 * acknowledgement each return a single reply as a Task. Events, active-alarm snapshots and the
 * alarm feed are consumed as async sequences.
 */
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

internal interface IMxGatewayClientTransport
{
    MxGatewayClientOptions Options { get; }

    MxAccessGateway.MxAccessGatewayClient RawClient { get; }

    Task<OpenSessionReply> OpenSessionAsync(OpenSessionRequest request, CallOptions callOptions);

    Task<CloseSessionReply> CloseSessionAsync(CloseSessionRequest request, CallOptions callOptions);

    Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CallOptions callOptions);

    IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CallOptions callOptions);

    Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CallOptions callOptions);

    IAsyncEnumerable<ActiveAlarmSnapshot> QueryActiveAlarmsAsync(QueryActiveAlarmsRequest request, CallOptions callOptions);

    IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CallOptions callOptions);
}
