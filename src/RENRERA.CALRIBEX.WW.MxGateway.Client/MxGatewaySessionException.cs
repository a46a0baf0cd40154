/*
 * A sealed exception with no members of its own, so catch blocks can tell it apart from other
 * MxGatewayException types.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// All arguments pass through unchanged, except a null statuses list, which becomes an empty
/// collection.
/// </summary>
public sealed class MxGatewaySessionException(
    string message,
    string? sessionId = null,
    string? correlationId = null,
    ProtocolStatus? protocolStatus = null,
    int? hResult = null,
    IReadOnlyList<MxStatusProxy>? statuses = null,
    Exception? innerException = null)
    : MxGatewayException(message, sessionId, correlationId, protocolStatus, hResult, statuses ?? [], innerException);
