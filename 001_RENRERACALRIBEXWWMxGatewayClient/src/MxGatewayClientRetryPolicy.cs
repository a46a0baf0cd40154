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

    /// <summary>
    /// Covers every attempt's timeout and the delays between them: with three retries and a
    /// 200 ms delay, four timeouts plus 200 + 400 + 800 ms.
    /// </summary>
    public static TimeSpan ComputeOverallBudget(MxGatewayClientRetryOptions retry, TimeSpan perCallTimeout)
    {
        ArgumentNullException.ThrowIfNull(retry);
        var budget = perCallTimeout * (retry.MaxRetries + 1);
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
