using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// A command the gateway refused, carrying the reply's session, correlation, protocol status,
/// HRESULT and statuses. Open for the MXAccess failure that derives from it.
/// </summary>
public class MxGatewayCommandException(
    string message,
    string? sessionId,
    string? correlationId,
    ProtocolStatus? protocolStatus,
    int? hResult,
    IReadOnlyList<MxStatusProxy> statuses,
    Exception? innerException = null)
    : MxGatewayException(message, sessionId, correlationId, protocolStatus, hResult, statuses, innerException);
