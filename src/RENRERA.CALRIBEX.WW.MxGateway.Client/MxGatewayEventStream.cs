using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Wraps the gateway-to-client direction of a <c>StreamEvents</c> call with the
/// <c>StreamAttached</c> attach acknowledgement and a once-only read.
/// </summary>
/// <remarks>
/// Obtained via <see cref="MxGatewaySession.OpenEventStreamAsync"/>.
/// </remarks>
public sealed class MxGatewayEventStream : IAsyncDisposable
{
    /// <summary>
    /// The single enumerator is shared by every read, which is why a second enumeration would take
    /// messages from the first rather than start its own.
    /// </summary>
    private readonly IAsyncEnumerator<MxEvent> _enumerator;
    private readonly CancellationTokenSource _lifetime;
    /// <summary>
    /// Set once by an atomic exchange from 0 to 1; it is never reset, so the stream stays read-once
    /// even after the first enumeration ends.
    /// </summary>
    private int _readStarted;
    private int _disposed;

    private MxGatewayEventStream(
        IAsyncEnumerator<MxEvent> enumerator,
        CancellationTokenSource lifetime,
        StreamAttached attached)
    {
        _enumerator = enumerator;
        _lifetime = lifetime;
        Attached = attached;
    }

    /// <summary>
    /// The gateway's <c>StreamAttached</c> acknowledgement returned as the first message of
    /// the stream.
    /// </summary>
    public StreamAttached Attached { get; }

    /// <summary>
    /// Reads the gateway-to-client stream once, oldest first. Cancelling the enumeration
    /// ends the underlying call. Enumerating more than once throws
    /// <see cref="InvalidOperationException"/> — a second enumeration would otherwise
    /// silently steal gRPC messages from the first.
    /// </summary>
    public async IAsyncEnumerable<MxEvent> ReadAllAsync(
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // Runs on the first MoveNextAsync, not when ReadAllAsync is called, because the method is
        // an async iterator.
        ObjectDisposedException.ThrowIf(Volatile.Read(in _disposed) != 0, this);
        if (Interlocked.Exchange(ref _readStarted, 1) != 0)
        {
            throw new InvalidOperationException("The event stream can be enumerated only once.");
        }

        // Cancelling the caller's token cancels the stream's lifetime source, which ends the gRPC
        // call rather than only stopping this loop; the registration is removed when enumeration
        // ends.
        using var registration = cancellationToken.Register(static state =>
            ((CancellationTokenSource)state!).Cancel(), _lifetime);
        while (await _enumerator.MoveNextAsync().ConfigureAwait(false))
        {
            yield return _enumerator.Current;
        }
    }

    /// <summary>
    /// Completes the underlying call and releases the stream; idempotent.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        // Only the first caller gets past this point, so cancel and dispose never run twice on the
        // same source.
        if (Interlocked.Exchange(ref _disposed, 1) != 0)
        {
            return;
        }

        // The call is cancelled before the enumerator is disposed, so the dispose does not wait on
        // a still-open stream.
        await _lifetime.CancelAsync().ConfigureAwait(false);
        try
        {
            await _enumerator.DisposeAsync().ConfigureAwait(false);
        }
        finally
        {
            // Placed in a finally so the source is released even if disposing the enumerator
            // throws.
            _lifetime.Dispose();
        }
    }

    /// <summary>
    /// Opens an event stream by invoking <paramref name="openStream"/> with the stream's
    /// own cancellation token, reads the mandatory first message, and hands the stream off
    /// only once that message proves to be the attach acknowledgement. Any failure after
    /// the call has started — including a first message that is not an acknowledgement —
    /// disposes the enumerator (ending the call) and propagates.
    /// </summary>
    internal static async Task<MxGatewayEventStream> OpenAsync(
        Func<CancellationToken, IAsyncEnumerable<MxEvent>> openStream,
        string sessionId,
        TimeSpan? attachTimeout,
        CancellationToken cancellationToken)
    {
        // Linked to the caller's token, so cancelling the open also cancels the call; ownership
        // passes to the stream only on a successful hand-off.
        var lifetime = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var enumerator = openStream(lifetime.Token).GetAsyncEnumerator(lifetime.Token);
        Task<bool>? first = null;
        var handedOff = false;
        try
        {
            // Kept in an outer variable so the cleanup below can wait on a move that is still
            // pending after a timeout or cancellation.
            first = enumerator.MoveNextAsync().AsTask();
            bool moved;
            try
            {
                // With a timeout, the wait gives up after attachTimeout and leaves the move
                // running; the finally block then cancels it and lets it settle.
                moved = attachTimeout.HasValue
                    ? await first.WaitAsync(attachTimeout.Value, cancellationToken).ConfigureAwait(false)
                    : await first.WaitAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (TimeoutException) when (!first.IsCompleted)
            {
                // Only a timeout from the wait itself is rewrapped; a TimeoutException raised by a
                // completed move passes through unchanged.
                throw new TimeoutException(
                    $"The gateway did not acknowledge the event-stream attach for session {sessionId} within {attachTimeout}.");
            }

            if (!moved)
            {
                throw new MxGatewayException(
                    "The gateway ended the event stream for session " + sessionId + " before acknowledging the attach.");
            }

            // A first message of any other kind means the gateway did not send the
            // acknowledgement, so the open is refused rather than dropping that message.
            var attached = enumerator.Current.StreamAttached;
            if (attached is null)
            {
                throw new NotSupportedException(
                    "The gateway's first event-stream message for session " + sessionId +
                    " was not the attach acknowledgement; the gateway does not support emit_stream_attached.");
            }

            var stream = new MxGatewayEventStream(enumerator, lifetime, attached);
            // Set after the constructor succeeds, so any earlier exception leaves handedOff false
            // and the finally block tears the call down.
            handedOff = true;
            return stream;
        }
        finally
        {
            if (!handedOff)
            {
                await lifetime.CancelAsync().ConfigureAwait(false);
                // Let the (possibly still-pending) first move settle before the enumerator
                // is disposed under it; its outcome is irrelevant once we abandon the open.
                if (first is not null)
                {
                    try { await first.ConfigureAwait(false); } catch (Exception) { /* already failing */ }
                }

                try
                {
                    // Disposal comes only after the pending move has settled, as the comment above
                    // explains, and the source is released even if it throws.
                    await enumerator.DisposeAsync().ConfigureAwait(false);
                }
                finally
                {
                    lifetime.Dispose();
                }
            }
        }
    }
}
