namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts;

/// <summary>
/// Stable capability names advertised by the gateway service.
/// </summary>
public static class GatewayCapabilities
{
    /// <summary>
    /// Indicates StreamEvents acknowledges that its streams are attached.
    /// </summary>
    public const string StreamEventsAttachedAck = "stream-events-attached-ack";
}
