using Grpc.Core;
using Microsoft.Extensions.Logging;
using Polly;
using Polly.Retry;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// The retry pipeline for safe reads: only a call that failed transiently (Unavailable or
/// DeadlineExceeded) is repeated, with a doubling delay.
/// </summary>
internal static class MxGatewayClientRetryPolicy
{
    public static ResiliencePipeline Create(MxGatewayClientRetryOptions retry, ILogger? logger)
    {
        ArgumentNullException.ThrowIfNull(retry);
        if (retry.MaxRetries == 0)
        {
            return ResiliencePipeline.Empty;
        }

        return new ResiliencePipelineBuilder()
            .AddRetry(new RetryStrategyOptions
            {
                MaxRetryAttempts = retry.MaxRetries,
                Delay = retry.InitialDelay,
                BackoffType = DelayBackoffType.Exponential,
                UseJitter = false,
                ShouldHandle = new PredicateBuilder().Handle<MxGatewayException>(IsTransient),
                OnRetry = args =>
                {
                    logger?.LogWarning(
                        args.Outcome.Exception,
                        "MxGateway call failed transiently; retry {Retry} of {MaxRetries} in {Delay}.",
                        args.AttemptNumber + 1,
                        retry.MaxRetries,
                        args.RetryDelay);
                    return default;
                }
            })
            .Build();
    }

    /// <summary>Time for the attempts to start, beyond their timeouts and delays.</summary>
    private static readonly TimeSpan StartSlack = TimeSpan.FromSeconds(1);

    /// <summary>
    /// Covers every attempt's timeout, the delays between them and <see cref="StartSlack"/>, since
    /// each attempt's deadline is set when it starts: with three retries and a 200 ms delay, four
    /// timeouts plus 200 + 400 + 800 ms plus one second. The last attempt keeps its full timeout.
    /// </summary>
    public static TimeSpan ComputeOverallBudget(MxGatewayClientRetryOptions retry, TimeSpan perCallTimeout)
    {
        ArgumentNullException.ThrowIfNull(retry);
        var budget = perCallTimeout * (retry.MaxRetries + 1) + StartSlack;
        for (var attempt = 0; attempt < retry.MaxRetries; attempt++)
        {
            budget += retry.InitialDelay * Math.Pow(2, attempt);
        }

        return budget;
    }

    private static bool IsTransient(MxGatewayException exception) =>
        exception.InnerException is RpcException
        {
            StatusCode: StatusCode.Unavailable or StatusCode.DeadlineExceeded
        };
}
