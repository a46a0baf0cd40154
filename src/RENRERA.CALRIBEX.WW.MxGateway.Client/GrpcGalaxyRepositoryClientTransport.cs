/*
 * Forwards each Galaxy repository call to the generated gRPC client and turns any RpcException
 * into the gateway's exception types through one shared static mapper. The four single-response
 * methods share one shape: start the call with the caller's CallOptions, await ResponseAsync, and
 * map failures against that CallOptions cancellation token. The streaming method owns its call
 * object and disposes it when enumeration ends, whether by completion, error or the consumer
 * stopping early.
 */
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.Galaxy;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Wraps the generated mxaccessgw.galaxy.GalaxyRepository client and maps RpcException to MxGatewayException.</summary>
/// <remarks>
/// <para>
/// Pure transport: maps RpcExceptions into the SDK exception hierarchy
/// (<see cref="MxGatewayAuthenticationException"/>, <see cref="MxGatewayAuthorizationException"/>,
/// otherwise <see cref="MxGatewayException"/>). Cancellation is surfaced as
/// <see cref="OperationCanceledException"/>. This type just holds references to the options and the raw client.
/// </para>
/// </remarks>
internal sealed class GrpcGalaxyRepositoryClientTransport : IGalaxyRepositoryClientTransport
{
    public GrpcGalaxyRepositoryClientTransport(
        MxGatewayClientOptions options,
        GalaxyRepository.GalaxyRepositoryClient rawClient)
    {
        // Both references are stored as given; every RPC below goes through RawClient.
        Options = options;
        RawClient = rawClient;
    }

    public MxGatewayClientOptions Options { get; }

    public GalaxyRepository.GalaxyRepositoryClient RawClient { get; }

    /// <summary>
    /// The explicit interface member returns the same instance as the public property, so interface
    /// and direct callers share one client.
    /// </summary>
    GalaxyRepository.GalaxyRepositoryClient IGalaxyRepositoryClientTransport.RawClient => RawClient;

    public async Task<TestConnectionReply> TestConnectionAsync(
        TestConnectionRequest request,
        CallOptions callOptions)
    {
        try
        {
            return await RawClient
                .TestConnectionAsync(request, callOptions)
                .ResponseAsync
                .ConfigureAwait(false);
        }
        catch (RpcException exception)
        {
            // Passing the caller's token lets a cancelled caller get OperationCanceledException
            // even when the server reports another status.
            throw MapRpcException(exception, callOptions.CancellationToken);
        }
    }

    public async Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(
        GetLastDeployTimeRequest request,
        CallOptions callOptions)
    {
        try
        {
            return await RawClient
                .GetLastDeployTimeAsync(request, callOptions)
                .ResponseAsync
                .ConfigureAwait(false);
        }
        catch (RpcException exception)
        {
            throw MapRpcException(exception, callOptions.CancellationToken);
        }
    }

    public async Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(
        DiscoverHierarchyRequest request,
        CallOptions callOptions)
    {
        try
        {
            return await RawClient
                .DiscoverHierarchyAsync(request, callOptions)
                .ResponseAsync
                .ConfigureAwait(false);
        }
        catch (RpcException exception)
        {
            throw MapRpcException(exception, callOptions.CancellationToken);
        }
    }

    public async Task<BrowseChildrenReply> BrowseChildrenAsync(
        BrowseChildrenRequest request,
        CallOptions callOptions)
    {
        try
        {
            return await RawClient
                .BrowseChildrenAsync(request, callOptions)
                .ResponseAsync
                .ConfigureAwait(false);
        }
        catch (RpcException exception)
        {
            throw MapRpcException(exception, callOptions.CancellationToken);
        }
    }

    public async IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(
        WatchDeployEventsRequest request,
        CallOptions callOptions,
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken cancellationToken = default)
    {
        // Prefer the enumerator's cancellationToken when it can be cancelled; otherwise fall back to
        // callOptions.CancellationToken. The call itself is still started with callOptions.
        var combinedToken = cancellationToken.CanBeCanceled ? cancellationToken : callOptions.CancellationToken;

        // The call is started before the try block, so the finally only disposes a call that
        // exists; disposing an unfinished streaming call requests its cancellation, which is what
        // stops the server stream when the consumer breaks out early.
        var call = RawClient.WatchDeployEvents(request, callOptions);
        try
        {
            var stream = call.ResponseStream;
            while (true)
            {
                bool moved;
                // Only MoveNext is wrapped because C# forbids yield return inside a try that has a
                // catch, hence the separate moved flag.
                try
                {
                    moved = await stream.MoveNext(combinedToken).ConfigureAwait(false);
                }
                catch (RpcException exception)
                {
                    throw MapRpcException(exception, combinedToken);
                }

                if (!moved)
                {
                    // The server completed the stream normally; the finally block still runs and
                    // disposes the call.
                    yield break;
                }

                yield return stream.Current;
            }
        }
        finally
        {
            call.Dispose();
        }
    }

    /// <summary>
    /// This overload passes no token, so the token comes from WithCancellation on the returned
    /// enumerable if one is supplied, otherwise it is default and callOptions.CancellationToken
    /// governs.
    /// </summary>
    IAsyncEnumerable<DeployEvent> IGalaxyRepositoryClientTransport.WatchDeployEventsAsync(
        WatchDeployEventsRequest request,
        CallOptions callOptions)
        => WatchDeployEventsAsync(request, callOptions);

    private static Exception MapRpcException(RpcException exception, CancellationToken cancellationToken)
    {
        // Cancellation is checked before the status switch: if the token is cancelled and the
        // server answers Unauthenticated, the caller still gets OperationCanceledException, not an
        // authentication error.
        if (cancellationToken.IsCancellationRequested || exception.StatusCode == StatusCode.Cancelled)
        {
            return new OperationCanceledException(exception.Status.Detail, exception, cancellationToken);
        }

        // Every other status, such as Unavailable or DeadlineExceeded, becomes the base
        // MxGatewayException, with Status.Detail as the message and the RpcException kept as the
        // inner exception.
        return exception.StatusCode switch
        {
            StatusCode.Unauthenticated =>
                new MxGatewayAuthenticationException(exception.Status.Detail, innerException: exception),
            StatusCode.PermissionDenied =>
                new MxGatewayAuthorizationException(exception.Status.Detail, innerException: exception),
            _ =>
                new MxGatewayException(exception.Status.Detail, exception)
        };
    }
}
