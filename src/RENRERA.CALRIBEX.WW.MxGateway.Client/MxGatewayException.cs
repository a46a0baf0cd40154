using System;
using System.Collections.Generic;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Raised when the gateway returns a non-OK protocol status or when the client's
/// state machine refuses an operation.
/// </summary>
public class MxGatewayException : Exception
{
    public MxGatewayException(string message) : base(message)
    {
        // Empty rather than null, so callers can enumerate Statuses without a check; the
        // identifiers and HResultCode stay null, and ProtocolStatus keeps its default.
        Statuses = Array.Empty<MxStatusProxy>();
    }

    public MxGatewayException(string message, Exception innerException) : base(message, innerException)
    {
        // Same empty Statuses default as above.
        Statuses = Array.Empty<MxStatusProxy>();
    }

    /// <summary>Server-side session identifier correlated with this failure.</summary>
    public string? SessionId { get; }

    /// <summary>Server-side correlation identifier.</summary>
    public string? CorrelationId { get; }

    /// <summary>Gateway-level protocol status mapped from the server envelope.</summary>
    public ProtocolStatus ProtocolStatus { get; }

    /// <summary>COM HRESULT surfaced from the MXAccess proxy, when the failure originated there.</summary>
    public int? HResultCode { get; }

    /// <summary>MXAccess status details attached to this failure.</summary>
    public IReadOnlyList<MxStatusProxy> Statuses { get; }

    public MxGatewayException(string message, string? sessionId, string? correlationId,
        ProtocolStatus protocolStatus, int? hResult, IReadOnlyList<MxStatusProxy> statuses, Exception? innerException = null)
        : base(message, innerException)
    {
        SessionId = sessionId;
        CorrelationId = correlationId;
        ProtocolStatus = protocolStatus;
        // This is separate from the base HResult, which is left unchanged.
        HResultCode = hResult;
        // The list is stored as given, not copied.
        Statuses = statuses;
    }
}
