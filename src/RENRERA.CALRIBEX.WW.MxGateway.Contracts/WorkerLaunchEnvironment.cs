namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts;

/// <summary>
/// Stable environment variable names used by the gateway host to pass launch parameters into a
/// worker process.
/// </summary>
public static class WorkerLaunchEnvironment
{
    /// <summary>Per-launch nonce passed by the gateway host.</summary>
    public const string WorkerNonce = "MXGATEWAY_WORKER_NONCE";

    /// <summary>Timeout for a single worker pipe connect attempt.</summary>
    public const string PipeConnectAttemptTimeoutMilliseconds = "MXGATEWAY_WORKER_PIPE_CONNECT_ATTEMPT_TIMEOUT_MS";

    /// <summary>Wait for a pipe write to complete.</summary>
    public const string WriteCompletionWaitMilliseconds = "MXGATEWAY_WORKER_WRITE_COMPLETION_WAIT_MS";

    /// <summary>Capacity of the worker's event queue.</summary>
    public const string EventQueueCapacity = "MXGATEWAY_EVENT_QUEUE_CAPACITY";

    /// <summary>Alarm poll interval.</summary>
    public const string AlarmPollIntervalMilliseconds = "MXGATEWAY_ALARM_POLL_INTERVAL_MS";

    /// <summary>Maximum alarms delivered per fetch.</summary>
    public const string MaxAlarmsPerFetch = "MXGATEWAY_ALARM_MAX_ALARMS_PER_FETCH";

    /// <summary>Client name used when acknowledging alarms.</summary>
    public const string AlarmAckClientName = "MXGATEWAY_ALARM_ACK_CLIENT_NAME";

    /// <summary>Cadence at which the worker sends heartbeats.</summary>
    public const string HeartbeatSendIntervalMilliseconds = "MXGATEWAY_WORKER_HEARTBEAT_SEND_INTERVAL_MS";

    /// <summary>Ceiling above which a missing heartbeat marks the worker stuck.</summary>
    public const string HeartbeatStuckCeilingMilliseconds = "MXGATEWAY_WORKER_HEARTBEAT_STUCK_CEILING_MS";

    /// <summary>Grace period allowed for a missing heartbeat.</summary>
    public const string HeartbeatGraceMilliseconds = "MXGATEWAY_WORKER_HEARTBEAT_GRACE_MS";
}
