// Stand-in for the MxGateway service: refuses every call that lacks the configured API key.
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace MxGatewayStandIn;

public sealed class ApiKeyInterceptor(StandInSettings settings) : Interceptor
{
    public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
    {
        Authenticate(context);
        return continuation(request, context);
    }

    public override Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        Authenticate(context);
        return continuation(request, responseStream, context);
    }

    private void Authenticate(ServerCallContext context)
    {
        if (context.RequestHeaders.GetValue("authorization") != $"Bearer {settings.ApiKey}")
        {
            throw new RpcException(new Status(StatusCode.Unauthenticated, "The API key is missing or wrong."));
        }
    }
}
