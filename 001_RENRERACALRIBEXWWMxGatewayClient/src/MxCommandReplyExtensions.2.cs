using System.Linq;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Provides typed Gateway failure enforcement for MXAccess command replies.</summary>
public static class MxCommandReplyExtensions
{
    /// <summary>Returns the reply unchanged when it represents protocol success.</summary>
    /// <param name="reply">The MXAccess command reply to inspect.</param>
    /// <returns>The original reply for successful protocol replies.</returns>
    public static MxCommandReply EnsureProtocolSuccess(this MxCommandReply reply)
    {
        ArgumentNullException.ThrowIfNull(reply);

        // A reply with no protocol status counts as Unspecified and so fails.
        var code = reply.ProtocolStatus?.Code ?? ProtocolStatusCode.Unspecified;
        // MxaccessFailed passes because the Gateway exchange itself worked; EnsureMxAccessSuccess
        // judges the MXAccess outcome.
        if (code is ProtocolStatusCode.Ok or ProtocolStatusCode.MxaccessFailed)
        {
            return reply;
        }

        throw CreateProtocolException(reply, code);
    }

    /// <summary>Returns the reply unchanged when protocol and MXAccess statuses are successful.</summary>
    /// <param name="reply">The MXAccess command reply to inspect.</param>
    /// <returns>The original reply for successful MXAccess replies.</returns>
    public static MxCommandReply EnsureMxAccessSuccess(this MxCommandReply reply)
    {
        ArgumentNullException.ThrowIfNull(reply);

        var protocolCode = reply.ProtocolStatus?.Code;
        var protocolFailed = protocolCode == ProtocolStatusCode.MxaccessFailed;
        // A negative HRESULT has the failure bit set; zero and positive values count as success.
        var hResultFailed = reply.HasHresult && reply.Hresult < 0;
        // One unsuccessful status fails the whole reply, even when the HRESULT is success.
        var statusesFailed = reply.Statuses.Any(static status => !status.IsSuccess());
        if (!protocolFailed && !hResultFailed && !statusesFailed)
        {
            return reply;
        }

        throw new MxAccessException(CreateMxAccessMessage(reply), reply);
    }

    private static MxGatewayException CreateProtocolException(MxCommandReply reply, ProtocolStatusCode code)
    {
        var message = CreateProtocolMessage(reply);
        int? hResult = reply.HasHresult ? reply.Hresult : null;
        var statuses = reply.Statuses.ToArray();

        // SessionInvalid and RateLimited give the session error and WorkerUnavailable the worker
        // error; every other code, Unspecified included, gives the generic command error.
        return code switch
        {
            ProtocolStatusCode.SessionInvalid or ProtocolStatusCode.RateLimited
                => new MxGatewaySessionException(message, reply.SessionId, reply.CorrelationId, reply.ProtocolStatus, hResult, statuses),
            ProtocolStatusCode.WorkerUnavailable
                => new MxGatewayWorkerException(message, reply.SessionId, reply.CorrelationId, reply.ProtocolStatus, hResult, statuses),
            _
                => new MxGatewayCommandException(message, reply.SessionId, reply.CorrelationId, reply.ProtocolStatus, hResult, statuses)
        };
    }

    private static string CreateProtocolMessage(MxCommandReply reply)
    {
        var protocolMessage = string.IsNullOrWhiteSpace(reply.ProtocolStatus?.Message)
            ? "Gateway protocol failure."
            : reply.ProtocolStatus.Message;
        return $"{protocolMessage} code={reply.ProtocolStatus?.Code}; session={reply.SessionId}; correlation={reply.CorrelationId}";
    }

    private static string CreateMxAccessMessage(MxCommandReply reply)
    {
        // An empty status list is spelled out so the message never ends in a blank field.
        var statusSummary = reply.Statuses.Count == 0
            ? "no MXSTATUS_PROXY entries"
            : string.Join("; ", reply.Statuses.Select(static status => status.ToDiagnosticSummary()));
        // X8 prints the two's-complement bits, so an HRESULT of -1 reads 0xFFFFFFFF.
        var hResult = reply.HasHresult ? $"0x{reply.Hresult:X8}" : "none";
        return $"MXAccess command failed. kind={reply.Kind}; hresult={hResult}; statuses={statusSummary}";
    }
}
