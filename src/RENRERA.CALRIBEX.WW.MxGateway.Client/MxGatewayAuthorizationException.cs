/*
 * Exception for a denied gateway permission. GrpcStatusMapper produces it from a PermissionDenied
 * status and passes only the detail message and the RpcException.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

public sealed class MxGatewayAuthorizationException : MxGatewayException
{
    /// <summary>
    /// Every context argument is optional. A null status list is replaced by an empty array before
    /// it reaches MxGatewayException.
    /// </summary>
    public MxGatewayAuthorizationException(
        string message,
        string? sessionId = null,
        string? correlationId = null,
        ProtocolStatus? protocolStatus = null,
        int? hResult = null,
        IReadOnlyList<MxStatusProxy>? statuses = null,
        Exception? innerException = null)
        : base(
            message,
            sessionId,
            correlationId,
            protocolStatus,
            hResult,
            statuses ?? Array.Empty<MxStatusProxy>(),
            innerException)
    {
    }
}
