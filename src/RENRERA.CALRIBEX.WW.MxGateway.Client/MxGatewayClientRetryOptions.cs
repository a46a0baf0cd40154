namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// How often a safe read is retried after a transient failure, and how long it waits first.
/// </summary>
public sealed class MxGatewayClientRetryOptions
{
    /// <summary>Retries after the first attempt; 0 turns retrying off.</summary>
    public int MaxRetries { get; init; } = 3;

    /// <summary>The wait before the first retry; each later wait doubles it.</summary>
    public TimeSpan InitialDelay { get; init; } = TimeSpan.FromMilliseconds(200);
}
