// Stand-in for the MxGateway service: builds the web host that serves it.
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace MxGatewayStandIn;

public static class StandInHost
{
    /// <summary>
    /// Settings come from the command line or the environment: ApiKey (required), PlantModel (a
    /// JSON file; the sample beside the program by default), EventBufferCapacity, HeartbeatInterval,
    /// MaxPageSize (the most plant-model objects in one page).
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var configuration = builder.Configuration;
        var settings = new StandInSettings(
            configuration["ApiKey"] is { Length: > 0 } apiKey
                ? apiKey
                : throw new InvalidOperationException("The stand-in needs an ApiKey setting."),
            configuration["PlantModel"] ?? Path.Combine(AppContext.BaseDirectory, "plant-model.json"),
            configuration.GetValue("EventBufferCapacity", 1000),
            configuration.GetValue("HeartbeatInterval", TimeSpan.FromSeconds(5)),
            configuration.GetValue("MaxPageSize", 1000));

        builder.WebHost.ConfigureKestrel(kestrel =>
            kestrel.ConfigureEndpointDefaults(endpoint => endpoint.Protocols = HttpProtocols.Http2));
        builder.Services.AddSingleton(settings);
        builder.Services.AddSingleton(new GatewayState(settings, PlantModel.Load(settings.PlantModelPath)));
        builder.Services.AddGrpc(grpc => grpc.Interceptors.Add<ApiKeyInterceptor>());

        var app = builder.Build();
        app.MapGrpcService<MxAccessGatewayService>();
        app.MapGrpcService<GalaxyRepositoryService>();
        return app;
    }
}

public sealed record StandInSettings(
    string ApiKey,
    string PlantModelPath,
    int EventBufferCapacity,
    TimeSpan HeartbeatInterval,
    int MaxPageSize);
