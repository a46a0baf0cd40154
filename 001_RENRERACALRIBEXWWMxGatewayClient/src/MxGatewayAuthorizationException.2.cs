using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

public sealed class MxGatewayAuthorizationException : MxGatewayException
{
    /// <summary>
    /// A null statuses list becomes an empty array, so the base class never receives null.
    /// </summary>
    public MxGatewayAuthorizationException(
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
