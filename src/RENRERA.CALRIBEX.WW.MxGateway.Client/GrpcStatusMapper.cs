/*
 * Converts a failed gRPC call into the client's own exception types. Cancellation by the caller
 * wins over any status code. Otherwise the status code picks the exception subtype, each carrying
 * the status detail and the original RpcException. NotFound and FailedPrecondition mean a session
 * failure only for session-scoped calls.
 */
using Grpc.Core;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

internal static class GrpcStatusMapper
{
    public static Exception Map(
        RpcException exception,
        CancellationToken cancellationToken,
        bool sessionScoped)
    {
        var status = exception.Status;
        // When the caller's token is already cancelled, the result is OperationCanceledException
        // whatever the status code, so a cancelled call is not reported as a gateway failure.
        if (cancellationToken.IsCancellationRequested)
        {
            return new OperationCanceledException(status.Detail, exception, cancellationToken);
        }

        // The when guard applies to both NotFound and FailedPrecondition. Without sessionScoped
        // they fall through to plain MxGatewayException, as does any code not listed.
        return exception.StatusCode switch
        {
            StatusCode.Unauthenticated => new MxGatewayAuthenticationException(
                status.Detail,
                innerException: exception),
            StatusCode.PermissionDenied => new MxGatewayAuthorizationException(
                status.Detail,
                innerException: exception),
            StatusCode.ResourceExhausted => new MxGatewayResourceExhaustedException(
                status.Detail,
                MxGatewayResourceExhaustedException.ReadReason(exception),
                exception),
            StatusCode.NotFound or StatusCode.FailedPrecondition when sessionScoped =>
                new MxGatewaySessionException(
                    status.Detail,
                    innerException: exception),
            _ => new MxGatewayException(
                status.Detail,
                exception)
        };
    }
}
