namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Identifies the contract version represented by the .NET client.
/// </summary>
public static class MxGatewayClientContractInfo
{
    /// <summary>
    /// Gateway and worker protocol versions are separate numbers and change independently.
    /// </summary>
    public const uint GatewayProtocolVersion = 3;
    public const uint WorkerProtocolVersion = 1;
}
