/*
 * Defines the trailer key and the fixed reason values that tell a client which resource limit
 * ended its call.
 */
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts;

/// <summary>
/// Stable reasons carried in resource-exhausted gRPC trailers.
/// </summary>
public static class ResourceExhaustedReasons
{
    /// <summary>
    /// Trailer name under which one of the reason strings below is sent.
    /// </summary>
    public const string TrailerKey = "mxgw-reason";
    public const string EventQueueOverflow = "event-queue-overflow";
    public const string AlarmFeedOverflow = "alarm-feed-overflow";
    public const string SubscriberLimit = "subscriber-limit";
    public const string SubscriberAlreadyActive = "subscriber-already-active";
    public const string SessionLimit = "session-limit";
    public const string CommandTooLarge = "command-too-large";
}
