/*
 * A sealed exception built like MxGatewaySessionException but of a distinct type, so handlers can
 * catch each one separately.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// A null statuses list becomes an empty collection; the other arguments reach the base unchanged.
/// </summary>
public sealed class MxGatewayWorkerException(
    string message,
    string? sessionId = null,
    string? correlationId = null,
    ProtocolStatus? protocolStatus = null,
    int? hResult = null,
    IReadOnlyList<MxStatusProxy>? statuses = null,
    Exception? innerException = null)
    : MxGatewayException(message, sessionId, correlationId, protocolStatus, hResult, statuses ?? [], innerException);
