using Microsoft.AspNetCore.Builder;
using MxGatewayStandIn;
using RENRERA.CALRIBEX.WW.MxGateway.Client;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

/// <summary>
/// Starts the stand-in gateway in-process on 127.0.0.1, on a port picked at run time, over a
/// copy of the test plant model.
/// </summary>
public sealed class StandInFixture : IAsyncLifetime
{
    public const string ApiKey = "test-api-key";
    private WebApplication? _app;

    /// <summary>
    /// The GUID in the name keeps this copy from clashing with another fixture's file, since
    /// File.Copy throws if the target exists.
    /// </summary>
    public string PlantModelPath { get; } = Path.Combine(Path.GetTempPath(), $"plant-model-{Guid.NewGuid():N}.json");

    public Uri Endpoint { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        File.Copy(Path.Combine(AppContext.BaseDirectory, "plant-model.test.json"), PlantModelPath);
        // Port 0 asks the OS for any free port, and the small page size and buffer capacity keep
        // tests fast.
        _app = StandInHost.Build(
        [
            "--urls", "http://127.0.0.1:0",
            "--ApiKey", ApiKey,
            "--PlantModel", PlantModelPath,
            "--EventBufferCapacity", "8",
            "--HeartbeatInterval", "00:00:00.200",
            "--MaxPageSize", "2",
            "--Logging:LogLevel:Default", "Warning"
        ]);
        await _app.StartAsync();
        // Urls holds the real port only after StartAsync, and Single throws unless exactly one
        // address is bound.
        Endpoint = new Uri(_app.Urls.Single());
    }

    public MxGatewayClientOptions Options(string apiKey = ApiKey) => new()
    {
        Endpoint = Endpoint,
        ApiKey = apiKey,
        UseTls = false
    };

    public async Task DisposeAsync()
    {
        if (_app is not null)
        {
            await _app.DisposeAsync();
        }

        // File.Delete does not throw for a missing file, so cleanup still completes if the copy
        // never happened.
        File.Delete(PlantModelPath);
    }
}

[CollectionDefinition(Name)]
public sealed class StandInCollection : ICollectionFixture<StandInFixture>
{
    public const string Name = "stand-in";
}
