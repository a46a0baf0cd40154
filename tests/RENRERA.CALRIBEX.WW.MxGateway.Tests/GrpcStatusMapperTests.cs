/*
 * Checks how GrpcStatusMapper turns an RpcException into the client's exception types. The choice
 * depends on the status code, on whether the call was session scoped, on a reason trailer for
 * ResourceExhausted, and on whether the caller's token was already cancelled. Mapped exceptions
 * keep the status detail as their message and the original RpcException as their inner exception.
 */
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class GrpcStatusMapperTests
{
    /// <summary>
    /// NotFound and FailedPrecondition become session exceptions only when the call is session
    /// scoped; otherwise they fall back to the base type. Unavailable stays the base type even when
    /// session scoped.
    /// </summary>
    [Theory]
    [InlineData(StatusCode.Unauthenticated, false, typeof(MxGatewayAuthenticationException))]
    [InlineData(StatusCode.PermissionDenied, false, typeof(MxGatewayAuthorizationException))]
    [InlineData(StatusCode.NotFound, true, typeof(MxGatewaySessionException))]
    [InlineData(StatusCode.FailedPrecondition, true, typeof(MxGatewaySessionException))]
    [InlineData(StatusCode.NotFound, false, typeof(MxGatewayException))]
    [InlineData(StatusCode.Unavailable, true, typeof(MxGatewayException))]
    public void StatusCodesMapToTheirExceptions(StatusCode code, bool sessionScoped, Type expected)
    {
        var rpc = new RpcException(new Status(code, "detail"));

        var mapped = GrpcStatusMapper.Map(rpc, CancellationToken.None, sessionScoped);

        Assert.IsType(expected, mapped);
        Assert.Equal("detail", mapped.Message);
        Assert.Same(rpc, mapped.InnerException);
    }

    [Fact]
    public void ResourceExhaustedCarriesTheGatewaysReason()
    {
        // The gateway's reason travels in a trailer under ResourceExhaustedReasons.TrailerKey. The
        // mapper reads it into Reason, and from it IsSubscriberLimit and IsOverflow.
        var trailers = new Metadata { { ResourceExhaustedReasons.TrailerKey, ResourceExhaustedReasons.SubscriberAlreadyActive } };
        var rpc = new RpcException(new Status(StatusCode.ResourceExhausted, "busy"), trailers);

        var mapped = Assert.IsType<MxGatewayResourceExhaustedException>(
            GrpcStatusMapper.Map(rpc, CancellationToken.None, sessionScoped: true));

        Assert.Equal(ResourceExhaustedReasons.SubscriberAlreadyActive, mapped.Reason);
        Assert.True(mapped.IsSubscriberLimit);
        Assert.False(mapped.IsOverflow);
    }

    [Fact]
    public void ACancelledCallerTokenStaysACancellation()
    {
        using var cancelled = new CancellationTokenSource();
        // The token is cancelled before mapping, so the caller's cancellation must win over the
        // Unauthenticated status.
        cancelled.Cancel();

        var mapped = GrpcStatusMapper.Map(
            new RpcException(new Status(StatusCode.Unauthenticated, "late")),
            cancelled.Token,
            sessionScoped: true);

        // The OperationCanceledException must carry the caller's own token, so callers can tell
        // their cancellation from other failures.
        Assert.Equal(cancelled.Token, Assert.IsType<OperationCanceledException>(mapped).CancellationToken);
    }
}
