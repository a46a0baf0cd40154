using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Represents an underlying MXAccess failure reported by the Gateway.</summary>
public sealed class MxAccessException : MxGatewayCommandException
{
    /// <summary>Gets the structured MXAccess command reply associated with the failure.</summary>
    public MxCommandReply Reply { get; }
}
