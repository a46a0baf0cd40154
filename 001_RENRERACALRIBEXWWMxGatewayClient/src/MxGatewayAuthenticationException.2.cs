using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Represents authentication failure from the Gateway.</summary>
public sealed class MxGatewayAuthenticationException : MxGatewayException
{
    /// <summary>Initializes a new instance of the <see cref="MxGatewayAuthenticationException"/> class.</summary>
    /// <param name="message">The failure message.</param>
    /// <param name="sessionId">The relevant Gateway session identifier.</param>
    /// <param name="correlationId">The relevant correlation identifier.</param>
    /// <param name="protocolStatus">The structured protocol status.</param>
    /// <param name="hResult">The relevant Win32-style HRESULT when an MXAccess call failed directly.</param>
    /// <param name="statuses">Structured MXAccess statuses returned with the failure.</param>
    /// <param name="innerException">The underlying exception, when one exists.</param>
    public MxGatewayAuthenticationException(
        string message,
        string? sessionId = null,
        string? correlationId = null,
        ProtocolStatus? protocolStatus = null,
        int? hResult = null,
        IReadOnlyList<MxStatusProxy>? statuses = null,
        Exception? innerException = null)
        : base(message, sessionId, correlationId, protocolStatus, hResult, statuses ?? [], innerException)
    {
    }
}
