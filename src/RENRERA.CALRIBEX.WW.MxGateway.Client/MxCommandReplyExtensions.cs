using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Extensions on command replies returned by gateway service.Application code can either inspect
/// the returned replies directly or opt into fail-fast handling for protocol and MXAccess failures.
/// </summary>
public static class MxCommandReplyExtensions
{
    /// <summary>
    /// Returns the reply unchanged for Ok or MxaccessFailure (the gateway exchange itself worked).
    /// A reply with no protocol status counts as Unspecified and throws.
    /// </summary>
    public static MxCommandReply EnsureProtocolSuccess(this MxCommandReply reply)
    {
        ArgumentNullException.ThrowIfNull(reply);

        var protocolStatus = reply.ProtocolStatus?.Code ?? ProtocolStatusCode.Unspecified;
        if (protocolStatus is ProtocolStatusCode.Ok or ProtocolStatusCode.MxaccessFailure)
        {
            return reply;
        }

        throw CreateProtocolException(reply, protocolStatus);
    }

    public static MxCommandReply EnsureMxAccessSuccess(this MxCommandReply reply)
    {
        ArgumentNullException.ThrowIfNull(reply);

        // MxaccessFailure passes EnsureProtocolSuccess but counts as a failure here.
        var hasProtocolFailure = reply.ProtocolStatus?.Code == ProtocolStatusCode.MxaccessFailure;
        // Negative HRESULTs are failures; a reply without an HRESULT passes this check.
        var hasHresultFailure = reply.HasHresult && reply.Hresult < 0;
        // One unsuccessful entry fails the whole reply; an empty list passes.
        var hasStatusFailure = reply.Statuses.Any(status => !status.IsSuccess());

        return hasProtocolFailure || hasHresultFailure || hasStatusFailure
            ? throw new MxAccessException(CreateMxAccessMessage(reply), reply)
            : reply;
    }

    private static MxGatewayException CreateProtocolException(
        MxCommandReply reply,
        ProtocolStatusCode code)
    {
        var message = CreateProtocolMessage(reply);
        // An absent HRESULT stays null, not 0, so it can be told apart from a zero result.
        var hResult = reply.HasHresult ? reply.Hresult : (int?)null;
        var statuses = reply.Statuses.ToArray();

        // Session and worker codes get their own subtypes. Every other code, Unspecified included,
        // becomes a plain command exception.
        return code switch
        {
            ProtocolStatusCode.SessionNotFound or ProtocolStatusCode.SessionNotReady =>
                new MxGatewaySessionException(
                    message,
                    reply.SessionId,
                    reply.CorrelationId,
                    reply.ProtocolStatus,
                    hResult,
                    statuses),
            ProtocolStatusCode.WorkerUnavailable =>
                new MxGatewayWorkerException(
                    message,
                    reply.SessionId,
                    reply.CorrelationId,
                    reply.ProtocolStatus,
                    hResult,
                    statuses),
            _ => new MxGatewayCommandException(
                message,
                reply.SessionId,
                reply.CorrelationId,
                reply.ProtocolStatus,
                hResult,
                statuses)
        };
    }

    private static string CreateProtocolMessage(MxCommandReply reply)
    {
        // A blank gateway message is replaced so the text never starts empty.
        var message = string.IsNullOrWhiteSpace(reply.ProtocolStatus?.Message)
            ? "Gateway protocol failure."
            : reply.ProtocolStatus.Message;
        return $"{message} code={reply.ProtocolStatus?.Code}; session={reply.SessionId}; correlation={reply.CorrelationId}";
    }

    private static string CreateMxAccessMessage(MxCommandReply reply)
    {
        var statusSummary = reply.Statuses.Count == 0
            ? "no MXSTATUS_PROXY entries"
            : string.Join("; ", reply.Statuses.Select(status => status.ToDiagnosticSummary()));
        // X8 prints the two's-complement bits, so -1 shows as 0xFFFFFFFF.
        var hresult = reply.HasHresult ? $"0x{reply.Hresult:X8}" : "none";
        return $"MXAccess command failed. kind={reply.Kind}; hresult={hresult}; statuses={statusSummary}";
    }
}
