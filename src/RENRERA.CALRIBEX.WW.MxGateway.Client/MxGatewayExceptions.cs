using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Thrown when a gateway reply violates the wire contract.</summary>
public sealed class MxGatewayMalformedReplyException : MxGatewayException
{
    public MxGatewayMalformedReplyException(string message) : base(message)
    {
    }

    public MxGatewayMalformedReplyException(
        string message,
        string? sessionId = null,
        string? correlationId = null,
        ProtocolStatus? protocolStatus = null,
        int? hResult = null,
        IReadOnlyList<MxStatusProxy>? statuses = null,
        Exception? innerException = null)
        : base(message, sessionId, correlationId, protocolStatus, hResult, statuses ?? Array.Empty<MxStatusProxy>(), innerException)
    {
    }
}

/// <summary>
/// A capacity-exhaustion refusal from the gateway, identified by the reason the gateway
/// reported for it.
/// </summary>
public sealed class MxGatewayResourceExhaustedException : MxGatewayException
{
    /// <summary>
    /// Reason is stored as given, and IsOverflow and IsSubscriberLimit compare it by exact,
    /// case-sensitive match. A reason of "Subscriber-Limit" would make both false.
    /// </summary>
    public MxGatewayResourceExhaustedException(string message, string reason, Exception? innerException = null)
        : base(message, innerException)
    {
        Reason = reason;
    }

    /// <summary>The gateway's <c>mxgw-reason</c> trailer for the refusal (for example
    /// <c>event-queue-overflow</c> or <c>subscriber-limit</c>).</summary>
    public string Reason { get; }

    /// <summary>True when the refusal is gateway-side event overflow
    /// (<c>event-queue-overflow</c>) or alarm-feed overflow
    /// (<c>alarm-feed-overflow</c>).</summary>
    public bool IsOverflow =>
        Reason is ResourceExhaustedReasons.EventQueueOverflow or ResourceExhaustedReasons.AlarmFeedOverflow;

    /// <summary>True when the refusal names a subscriber/event-slot limit
    /// (<c>subscriber-limit</c>, or <c>subscriber-already-active</c>).</summary>
    public bool IsSubscriberLimit =>
        Reason is ResourceExhaustedReasons.SubscriberLimit or ResourceExhaustedReasons.SubscriberAlreadyActive;

    /// <summary>Reads the <c>mxgw-reason</c> trailer off a gRPC call failure, or null if absent.</summary>
    internal static string? ReadReason(RpcException exception)
    {
        // The header key is matched without regard to case, binary entries are skipped, and the
        // first match wins if the trailer is repeated.
        foreach (var entry in exception.Trailers)
        {
            if (!entry.IsBinary && string.Equals(entry.Key, ResourceExhaustedReasons.TrailerKey, StringComparison.OrdinalIgnoreCase))
            {
                return entry.Value;
            }
        }

        // Null means no text trailer was present, so the reason is unknown; this is different from
        // an empty value.
        return null;
    }
}
