namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts;

/// <summary>
/// Names of the environment variables the gateway sets for each worker it launches; worker and
/// gateway must use these same constants or values go unread.
/// </summary>
public static class WorkerLaunchEnvironment
{
    /// <summary>
    /// Nonce is unique per launch.
    /// </summary>
    public const string WorkerNonce = "MXGATEWAY_WORKER_NONCE";
    public const string PipeConnectAttemptTimeoutMilliseconds = "MXGATEWAY_WORKER_PIPE_CONNECT_ATTEMPT_TIMEOUT_MS";
    public const string WriteCompletionWaitMilliseconds = "MXGATEWAY_WORKER_WRITE_COMPLETION_WAIT_MS";
    public const string EventQueueCapacity = "MXGATEWAY_EVENT_QUEUE_CAPACITY";
    public const string AlarmPollIntervalMilliseconds = "MXGATEWAY_ALARM_POLL_INTERVAL_MS";
    public const string MaxAlarmsPerFetch = "MXGATEWAY_ALARM_MAX_ALARMS_PER_FETCH";
    public const string AlarmAckClientName = "MXGATEWAY_ALARM_ACK_CLIENT_NAME";
}
