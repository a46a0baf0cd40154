using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Thrown by EnsureMxAccessSuccess; Reply holds the reply that failed.
/// </summary>
public sealed class MxAccessException : MxGatewayCommandException
{
    public MxCommandReply Reply
    {
        get;
    }
}
