using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Thrown by EnsureMxAccessSuccess; Reply holds the reply that failed.
/// </summary>
public sealed class MxAccessException : MxGatewayCommandException
{
    /// <summary>
    /// The base is filled from the reply; an absent HRESULT stays null.
    /// </summary>
    public MxAccessException(string message, MxCommandReply reply, Exception? innerException = null)
        : base(
            message,
            reply.SessionId,
            reply.CorrelationId,
            reply.ProtocolStatus,
            reply.HasHresult ? reply.Hresult : null,
            reply.Statuses.ToArray(),
            innerException)
    {
        Reply = reply;
    }

    public MxCommandReply Reply
    {
        get;
    }
}
