/*
 * Checks the rules for opening an event stream without a gateway. A session that lacks the stream
 * capability is refused before any network call. A stream whose attach acknowledgement never
 * arrives times out and cancels the underlying call. A stream whose first message is not the
 * acknowledgement is refused. The last two drive MxGatewayEventStream.OpenAsync directly with a
 * fake event source.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class EventStreamRuleTests
{
    [Fact]
    public async Task AGatewayWithoutTheCapabilityIsRefusedBeforeAnyCall()
    {
        await using var client = MxGatewayClient.Create(new MxGatewayClientOptions
        {
            Endpoint = new Uri("http://127.0.0.1:9"),
            ApiKey = "key"
        });
        // The session is built straight from an open reply whose capability list has only "other",
        // so the check can only come from that list.
        var session = new MxGatewaySession(client, new OpenSessionReply { SessionId = "s1", Capabilities = { "other" } });

        // The refusal must come as NotSupportedException; the client's endpoint is never
        // contacted.
        await Assert.ThrowsAsync<NotSupportedException>(() => session.OpenEventStreamAsync());
    }

    [Fact]
    public async Task AnAttachThatNeverComesTimesOutAndEndsTheCall()
    {
        var ended = new TaskCompletionSource();

        // With a 50 ms attach timeout and a source that never yields, OpenAsync must give up with
        // TimeoutException.
        await Assert.ThrowsAsync<TimeoutException>(() => MxGatewayEventStream.OpenAsync(
            token => Silent(token, ended),
            "s1",
            TimeSpan.FromMilliseconds(50),
            CancellationToken.None));

        // This completes only when Silent's token is cancelled and its finally runs. That shows
        // the timeout also ended the call, not just the wait.
        await ended.Task.WaitAsync(TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task AFirstMessageThatIsNotTheAcknowledgementIsRefused()
    {
        // The first message is an ordinary event with sequence 1 rather than the acknowledgement,
        // so opening is refused. A null timeout means the refusal cannot come from a timer.
        await Assert.ThrowsAsync<NotSupportedException>(() => MxGatewayEventStream.OpenAsync(
            _ => new[] { new MxEvent { WorkerSequence = 1 } }.ToAsyncEnumerable(),
            "s1",
            null,
            CancellationToken.None));
    }

    /// <summary>
    /// A fake source that yields nothing and waits until its token is cancelled. The finally
    /// signals ended whether the wait ends by cancellation or by an exception.
    /// </summary>
    private static async IAsyncEnumerable<MxEvent> Silent(
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token,
        TaskCompletionSource ended)
    {
        try
        {
            await Task.Delay(Timeout.Infinite, token);
        }
        finally
        {
            ended.TrySetResult();
        }

        // Makes the method an async iterator; the infinite delay can only end by throwing, so no
        // item is ever produced.
        yield break;
    }
}
