/*
 * Runs each Galaxy repository job against the shared gateway fixture through
 * GalaxyRepositoryClient. It covers connection testing, reading the deploy time, hierarchy
 * discovery with filters, lazy browsing and deploy events from a rewritten plant model file. The
 * retry tests point the client at a closed port or a listener that never answers. They check how
 * many retries are logged and that the total time stays inside ComputeOverallBudget. Each test
 * gets a fresh client from the fixture's options in InitializeAsync and disposes it afterwards.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using RENRERA.CALRIBEX.WW.MxGateway.Client;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

/// <summary>Each plant-model job run end to end against the stand-in, which pages two objects at a time.</summary>
[Collection(StandInCollection.Name)]
public sealed class PlantModelJobTests(StandInFixture gateway) : IAsyncLifetime
{
    /// <summary>
    /// The deploy time the fixture's plant model starts with, as UTC. The deploy-watch test
    /// rewrites exactly this value and restores it.
    /// </summary>
    private static readonly DateTime Deployed = new(2026, 12, 1, 6, 0, 0, DateTimeKind.Utc);
    private GalaxyRepositoryClient _client = null!;

    public Task InitializeAsync()
    {
        _client = GalaxyRepositoryClient.Create(gateway.Options());
        return Task.CompletedTask;
    }

    public async Task DisposeAsync() => await _client.DisposeAsync();

    [Fact]
    public async Task TheConnectionWorksAndTheDeployTimeIsRead()
    {
        Assert.True(await _client.TestConnectionAsync());
        Assert.Equal(Deployed, await _client.GetLastDeployTimeAsync());
    }

    /// <summary>
    /// Results come depth-first, with each object followed by its descendants. Rooting at gobject 2
    /// gives only Area_A's subtree. MaxDepth 1 from Site gives Site and its direct children. The
    /// contained path, glob and category together leave only Valve_101. The template, alarm and
    /// historized filters together leave only Pump_101.
    /// </summary>
    public static TheoryData<DiscoverHierarchyOptions, string[]> Hierarchies => new()
    {
        { new DiscoverHierarchyOptions(), ["Site", "Area_A", "Pump_101", "Valve_101", "Area_B", "Area_C", "Utilities"] },
        { new DiscoverHierarchyOptions { RootGobjectId = 2 }, ["Area_A", "Pump_101", "Valve_101"] },
        { new DiscoverHierarchyOptions { RootTagName = "Site", MaxDepth = 1 }, ["Site", "Area_A", "Area_B", "Area_C"] },
        { new DiscoverHierarchyOptions { RootContainedPath = "Site.AreaA", TagNameGlob = "*_1?1", CategoryIds = [11] }, ["Valve_101"] },
        { new DiscoverHierarchyOptions { TemplateChainContains = ["Pump"], AlarmBearingOnly = true, HistorizedOnly = true }, ["Pump_101"] },
    };

    [Theory]
    [MemberData(nameof(Hierarchies))]
    public async Task TheHierarchyIsDiscoveredOverEveryPage(DiscoverHierarchyOptions options, string[] expected)
    {
        var found = await _client.DiscoverHierarchyAsync(options);

        Assert.Equal(expected, found.Select(galaxyObject => galaxyObject.TagName));
        // Discovery without IncludeAttributes must leave every object's attribute list empty.
        Assert.All(found, galaxyObject => Assert.Empty(galaxyObject.Attributes));
    }

    [Fact]
    public async Task AttributesComeOnlyWhenAskedFor()
    {
        var pump = Assert.Single(await _client.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootTagName = "Pump_101", IncludeAttributes = true }));

        Assert.Equal(["Speed", "Running", "Mode", "Setpoints"], pump.Attributes.Select(attribute => attribute.AttributeName));
        // An unknown root tag is an error, not an empty result.
        await Assert.ThrowsAsync<MxGatewayException>(() => _client.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootTagName = "No_Such" }));
    }

    [Fact]
    public async Task BrowsingExpandsNodesLazilyOverEveryPage()
    {
        // Browsing returns only the roots; children are fetched by ExpandAsync, and
        // HasChildrenHint tells beforehand whether expansion will find any.
        var roots = await _client.BrowseAsync();

        Assert.Equal(["Site", "Utilities"], roots.Select(root => root.Object.TagName));
        Assert.Equal([true, false], roots.Select(root => root.HasChildrenHint));
        Assert.Empty(roots[0].Children);
        await roots[0].ExpandAsync();
        Assert.True(roots[0].IsExpanded);
        Assert.Equal(["Area_A", "Area_B", "Area_C"], roots[0].Children.Select(child => child.Object.TagName));
        Assert.Equal([true, false, false], roots[0].Children.Select(child => child.HasChildrenHint));
        await roots[0].Children[0].ExpandAsync();
        Assert.Equal(["Pump_101", "Valve_101"], roots[0].Children[0].Children.Select(child => child.Object.TagName));
    }

    [Fact]
    public async Task ARewrittenPlantModelIsSeenAsADeployEvent()
    {
        // The plant model file is shared by the collection, so its text is kept here and written
        // back in finally whatever the outcome.
        var original = await File.ReadAllTextAsync(gateway.PlantModelPath);
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        await using var events = _client.WatchDeployEventsAsync(new DateTimeOffset(Deployed), timeout.Token).GetAsyncEnumerator(timeout.Token);
        // The wait for the first event starts before the file changes. Since the watch begins at
        // the current deploy time, nothing may arrive until the rewrite.
        var next = events.MoveNextAsync().AsTask();
        try
        {
            await Task.Delay(300);
            Assert.False(next.IsCompleted);
            // Replacing the deploy timestamp in the file is the deploy; the next event must report
            // the new time.
            await File.WriteAllTextAsync(gateway.PlantModelPath, original.Replace("2026-12-01T06:00:00Z", "2026-12-02T07:00:00Z"));

            Assert.True(await next);
            Assert.Equal(new DateTime(2026, 12, 2, 7, 0, 0, DateTimeKind.Utc), events.Current.TimeOfLastDeploy.ToDateTime());
        }
        finally
        {
            await File.WriteAllTextAsync(gateway.PlantModelPath, original);
        }
    }

    [Fact]
    public async Task ATransientFailureIsRetriedWithinTheOverallBudget()
    {
        // Counts the client's log entries, which stand for retries here; see RetryCounter.
        var counter = new RetryCounter();
        using var loggerFactory = LoggerFactory.Create(logging => logging.AddProvider(counter));
        var options = new MxGatewayClientOptions
        {
            Endpoint = new Uri($"http://127.0.0.1:{UnusedPort()}"),
            ApiKey = StandInFixture.ApiKey,
            UseTls = false,
            DefaultCallTimeout = TimeSpan.FromSeconds(2),
            Retry = new MxGatewayClientRetryOptions { MaxRetries = 2, InitialDelay = TimeSpan.FromMilliseconds(50) },
            LoggerFactory = loggerFactory
        };
        await using var client = GalaxyRepositoryClient.Create(options);
        var clock = Stopwatch.StartNew();

        var failure = await Assert.ThrowsAsync<MxGatewayException>(() => client.TestConnectionAsync());

        Assert.Equal(StatusCode.Unavailable, Assert.IsType<RpcException>(failure.InnerException).StatusCode);
        // Two retries allowed means three attempts and two logged retries.
        Assert.Equal(2, counter.Retries);
        // The budget here is 3 × 2000 + (50 + 100) + 2000 = 8150 ms; the whole failing call must
        // finish within it.
        Assert.True(clock.Elapsed < MxGatewayClientRetryPolicy.ComputeOverallBudget(options.Retry, options.DefaultCallTimeout));
    }

    [Fact]
    public async Task AnUnansweredReadEndsInItsDeadlineWithinTheOverallBudget()
    {
        // This listener accepts connections but never answers, so each attempt runs until its own
        // deadline.
        using var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        var options = new MxGatewayClientOptions
        {
            Endpoint = new Uri($"http://127.0.0.1:{((IPEndPoint)silent.LocalEndpoint).Port}"),
            ApiKey = StandInFixture.ApiKey,
            UseTls = false,
            DefaultCallTimeout = TimeSpan.FromMilliseconds(400),
            Retry = new MxGatewayClientRetryOptions { MaxRetries = 1, InitialDelay = TimeSpan.FromMilliseconds(50) }
        };
        await using var client = GalaxyRepositoryClient.Create(options);
        var clock = Stopwatch.StartNew();

        var failure = await Assert.ThrowsAsync<MxGatewayException>(() => client.TestConnectionAsync());

        Assert.Equal(StatusCode.DeadlineExceeded, Assert.IsType<RpcException>(failure.InnerException).StatusCode);
        // One retry means two attempts, each waiting the full 400 ms deadline. So the time is at
        // least 800 ms and at most the budget of 2 × 400 + 50 + 400 = 1250 ms.
        Assert.InRange(clock.Elapsed, 2 * options.DefaultCallTimeout, MxGatewayClientRetryPolicy.ComputeOverallBudget(options.Retry, options.DefaultCallTimeout));
    }

    [Fact]
    public async Task AFailureThatIsNotTransientIsNotRetried()
    {
        var counter = new RetryCounter();
        using var loggerFactory = LoggerFactory.Create(logging => logging.AddProvider(counter));
        // A wrong key is rejected as Unauthenticated, which must neither be retried nor logged as
        // a retry.
        await using var client = GalaxyRepositoryClient.Create(new MxGatewayClientOptions
        {
            Endpoint = gateway.Endpoint,
            ApiKey = "wrong-key",
            UseTls = false,
            LoggerFactory = loggerFactory
        });

        await Assert.ThrowsAsync<MxGatewayAuthenticationException>(() => client.TestConnectionAsync());
        Assert.Equal(0, counter.Retries);
    }

    /// <summary>
    /// Port 0 lets the system choose a free port. The listener is disposed before returning, so the
    /// port is left with nothing listening.
    /// </summary>
    private static int UnusedPort()
    {
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    /// <summary>Counts what the client logs under its own category: one entry a retry.</summary>
    private sealed class RetryCounter : ILoggerProvider, ILogger
    {
        private int _retries;

        public int Retries => Volatile.Read(ref _retries);

        /// <summary>
        /// Only the client's own category returns this counter; all other categories get
        /// NullLogger, so outside logging does not count.
        /// </summary>
        public ILogger CreateLogger(string categoryName) =>
            categoryName == typeof(GalaxyRepositoryClient).FullName ? this : NullLogger.Instance;

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        /// <summary>
        /// Every entry counts, whatever its level. Interlocked and Volatile are used because the
        /// client may log on other threads than the one reading Retries.
        /// </summary>
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter) =>
            Interlocked.Increment(ref _retries);

        public void Dispose()
        {
        }
    }
}
