/*
 * Wraps a generated gRPC Galaxy repository client so that callers get typed, paged and streamed
 * reads with an API key header, deadlines and retries applied. The static Create methods build the
 * HTTP handler and channel, and both funnel into one constructor that creates the transport and a
 * retry pipeline from the same options. Unary reads go through ExecuteSafeUnaryAsync, which caps
 * all retry attempts with one overall budget, while the deploy-event stream bypasses the retry
 * pipeline and only gets a stream deadline. The paged helpers call the raw methods repeatedly
 * until the server returns a blank page token, and they reject any token that comes back twice.
 * Every public call checks the disposed flag first, and DisposeAsync closes the channel only when
 * this instance created it.
 */
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Grpc.Core;
using Grpc.Net.Client;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;
using Polly;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.Galaxy;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

public sealed class GalaxyRepositoryClient : IAsyncDisposable
{
    /// <summary>
    /// Rows requested per DiscoverHierarchy page; every page of the loop below uses this size,
    /// whatever the caller's options hold.
    /// </summary>
    private const int DiscoverHierarchyPageSize = 5000;
    /// <summary>
    /// Rows requested per BrowseChildren page, set by BuildBrowseChildrenRequest on every request
    /// it builds.
    /// </summary>
    private const int BrowseChildrenPageSize = 500;
    /// <summary>
    /// Stays null when the internal constructor is used with an injected transport, so DisposeAsync
    /// then has nothing to close.
    /// </summary>
    private readonly GrpcChannel? _channel;
    /// <summary>
    /// False when the caller supplied the channel, so the caller keeps responsibility for disposing
    /// it.
    /// </summary>
    private readonly bool _ownsChannel;
    private readonly IGalaxyRepositoryClientTransport _transport;
    private readonly ResiliencePipeline _safeUnaryRetryPipeline;
    private bool _disposed;

    /// <summary>
    /// Takes a ready-made transport and validates the options here, because unlike the private
    /// constructor it is not reached through Create.
    /// </summary>
    internal GalaxyRepositoryClient(
        MxGatewayClientOptions options,
        IGalaxyRepositoryClientTransport transport)
    {
        ArgumentNullException.ThrowIfNull(options);
        options.Validate();

        Options = options;
        _transport = transport ?? throw new ArgumentNullException(nameof(transport));
        _safeUnaryRetryPipeline = MxGatewayClientRetryPolicy.Create(
            options.Retry,
            options.LoggerFactory?.CreateLogger<GalaxyRepositoryClient>());
        _channel = null;
    }

    /// <summary>
    /// Callers have already validated the options, and Options is read back from the transport,
    /// which the Create methods built from that same options object.
    /// </summary>
    private GalaxyRepositoryClient(
        GrpcChannel channel,
        IGalaxyRepositoryClientTransport transport,
        bool ownsChannel)
    {
        _channel = channel;
        _ownsChannel = ownsChannel;
        _transport = transport;
        Options = transport.Options;
        _safeUnaryRetryPipeline = MxGatewayClientRetryPolicy.Create(
            Options.Retry,
            Options.LoggerFactory?.CreateLogger<GalaxyRepositoryClient>());
    }

    public MxGatewayClientOptions Options { get; }

    /// <summary>
    /// Throws rather than returning null when the transport exposes no generated client.
    /// </summary>
    public GalaxyRepository.GalaxyRepositoryClient RawClient =>
        _transport.RawClient ??
        throw new InvalidOperationException("The raw generated gRPC client is not available for this client instance.");

    /// <summary>
    /// The channel's send and receive limits both come from MaxGrpcMessageBytes, and the handler
    /// carries the connect timeout and TLS settings.
    /// </summary>
    public static GalaxyRepositoryClient Create(MxGatewayClientOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);
        options.Validate();

        HttpMessageHandler httpHandler = CreateHttpHandler(options);
        GrpcChannel channel = GrpcChannel.ForAddress(
            options.Endpoint,
            new GrpcChannelOptions
            {
                HttpHandler = httpHandler,
                LoggerFactory = options.LoggerFactory,
                MaxReceiveMessageSize = options.MaxGrpcMessageBytes,
                MaxSendMessageSize = options.MaxGrpcMessageBytes
            });

        return new GalaxyRepositoryClient(
            channel,
            new GrpcGalaxyRepositoryClientTransport(options, new GalaxyRepository.GalaxyRepositoryClient(channel)),
            ownsChannel: true);
    }

    /// <summary>
    /// The caller's channel settings are used as given, and ownsChannel false means DisposeAsync
    /// leaves this channel open.
    /// </summary>
    public static GalaxyRepositoryClient Create(GrpcChannel channel, MxGatewayClientOptions options)
    {
        ArgumentNullException.ThrowIfNull(channel);
        ArgumentNullException.ThrowIfNull(options);
        options.Validate();

        return new GalaxyRepositoryClient(
            channel,
            new GrpcGalaxyRepositoryClientTransport(options, new GalaxyRepository.GalaxyRepositoryClient(channel)),
            ownsChannel: false);
    }

    public async Task<bool> TestConnectionAsync(CancellationToken cancellationToken = default)
    {
        TestConnectionReply reply = await TestConnectionRawAsync(
                new TestConnectionRequest(),
                cancellationToken)
            .ConfigureAwait(false);
        return reply.Ok;
    }

    public Task<TestConnectionReply> TestConnectionRawAsync(
        TestConnectionRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return ExecuteSafeUnaryAsync(
            token => _transport.TestConnectionAsync(request, CreateCallOptions(token)),
            cancellationToken);
    }

    public async Task<DateTime?> GetLastDeployTimeAsync(CancellationToken cancellationToken = default)
    {
        GetLastDeployTimeReply reply = await GetLastDeployTimeRawAsync(
                new GetLastDeployTimeRequest(),
                cancellationToken)
            .ConfigureAwait(false);

        // ToDateTime yields a UTC DateTime, and null is returned when the server reports no deploy
        // or omits the timestamp even though Present is set.
        return reply.Present && reply.TimeOfLastDeploy is not null
            ? reply.TimeOfLastDeploy.ToDateTime()
            : null;
    }

    public Task<GetLastDeployTimeReply> GetLastDeployTimeRawAsync(
        GetLastDeployTimeRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return ExecuteSafeUnaryAsync(
            token => _transport.GetLastDeployTimeAsync(request, CreateCallOptions(token)),
            cancellationToken);
    }

    public async Task<IReadOnlyList<GalaxyObject>> DiscoverHierarchyAsync(
        CancellationToken cancellationToken = default) =>
        await DiscoverHierarchyAsync(new DiscoverHierarchyOptions(), cancellationToken)
            .ConfigureAwait(false);

    public async Task<IReadOnlyList<GalaxyObject>> DiscoverHierarchyAsync(
        DiscoverHierarchyOptions options,
        CancellationToken cancellationToken = default)
    {
        // Always loop on NextPageToken. Terminate only when it's empty,
        // and guard against a repeated non-empty token (it would otherwise loop
        // forever). Internal request is page-oriented; we never set LimitRows.
        var allObjects = new List<GalaxyObject>();
        // Ordinal comparison treats two tokens as the same only when they are byte-for-byte equal.
        var seenPageTokens = new HashSet<string>(StringComparer.Ordinal);
        var pageToken = string.Empty;

        do
        {
            // A fresh request is built on every pass, so a null options object throws
            // ArgumentNullException on the first pass before any call is made.
            DiscoverHierarchyRequest request = CreateDiscoverHierarchyRequest(options);
            request.PageSize = DiscoverHierarchyPageSize;
            request.PageToken = pageToken;

            DiscoverHierarchyReply reply = await DiscoverHierarchyRawAsync(request, cancellationToken)
                .ConfigureAwait(false);

            allObjects.AddRange(reply.Objects);

            pageToken = reply.NextPageToken;
            // The first request sends an empty token that is never recorded. Example: replies with
            // tokens "p2", "p3", then "" make three calls and end; replies with "p2", then "p2"
            // again make Add return false, and the loop throws instead of asking for the same page
            // forever.
            if (!string.IsNullOrWhiteSpace(pageToken) && !seenPageTokens.Add(pageToken))
            {
                throw new MxGatewayException(
                    $"Galaxy DiscoverHierarchy returned a repeated page token '{pageToken}'.");
            }
        }
        while (!string.IsNullOrWhiteSpace(pageToken));

        // Objects from all pages are concatenated in arrival order with no de-duplication, so the
        // whole hierarchy is held in memory at once.
        return allObjects;
    }

    private static DiscoverHierarchyRequest CreateDiscoverHierarchyRequest(DiscoverHierarchyOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);

        var request = new DiscoverHierarchyRequest
        {
            AlarmBearingOnly = options.AlarmBearingOnly,
            HistorizedOnly = options.HistorizedOnly
        };

        // Only one root selector is sent, in this order of precedence: with RootGobjectId 42 and
        // RootTagName "X" both set, only 42 goes out; blank strings count as unset.
        if (options.RootGobjectId is not null)
        {
            request.RootGobjectId = options.RootGobjectId.Value;
        }
        else if (!string.IsNullOrWhiteSpace(options.RootTagName))
        {
            request.RootTagName = options.RootTagName;
        }
        else if (!string.IsNullOrWhiteSpace(options.RootContainedPath))
        {
            request.RootContainedPath = options.RootContainedPath;
        }

        if (options.MaxDepth is not null)
        {
            request.MaxDepth = options.MaxDepth.Value;
        }

        // The repeated fields are appended from the options' collections, so an empty collection
        // sends no filter values.
        request.CategoryIds.Add(options.CategoryIds);
        request.TemplateChainContains.Add(options.TemplateChainContains);

        if (!string.IsNullOrWhiteSpace(options.TagNameGlob))
        {
            request.TagNameGlob = options.TagNameGlob;
        }

        if (options.IncludeAttributes is not null)
        {
            request.IncludeAttributes = options.IncludeAttributes.Value;
        }

        return request;
    }

    public Task<DiscoverHierarchyReply> DiscoverHierarchyRawAsync(
        DiscoverHierarchyRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        // Call options are created inside the lambda, so each retry attempt gets its own fresh
        // deadline and headers.
        return ExecuteSafeUnaryAsync(
            token => _transport.DiscoverHierarchyAsync(request, CreateCallOptions(token)),
            cancellationToken);
    }

    public Task<IReadOnlyList<LazyBrowseNode>> BrowseAsync(
        CancellationToken cancellationToken = default) =>
        BrowseAsync(options: null, cancellationToken);

    public async Task<IReadOnlyList<LazyBrowseNode>> BrowseAsync(
        BrowseChildrenOptions? options,
        CancellationToken cancellationToken = default)
    {
        // A null options argument becomes default options, and that same object is passed to every
        // node returned.
        BrowseChildrenOptions effectiveOptions = options ?? new BrowseChildrenOptions();
        var roots = new List<LazyBrowseNode>();
        var pageToken = string.Empty;
        var seenPageTokens = new HashSet<string>(StringComparer.Ordinal);

        do
        {
            // No parent is set on the request built here, so only the options' filters and the
            // page token shape each page.
            BrowseChildrenRequest request = BuildBrowseChildrenRequest(effectiveOptions);
            request.PageToken = pageToken;

            BrowseChildrenReply reply = await BrowseChildrenRawAsync(request, cancellationToken)
                .ConfigureAwait(false);

            for (var index = 0; index < reply.Children.Count; index++)
            {
                // ChildHasChildren is read as a list that runs alongside Children; if it is
                // shorter, the missing entries count as false (with 3 children and 2 flags, the
                // third child gets false).
                var hasChildren = index < reply.ChildHasChildren.Count && reply.ChildHasChildren[index];
                // Each node keeps a reference to this client and the effective options along with
                // its reply entry.
                roots.Add(new LazyBrowseNode(this, reply.Children[index], hasChildren, effectiveOptions));
            }

            pageToken = reply.NextPageToken;
            if (!string.IsNullOrWhiteSpace(pageToken) && !seenPageTokens.Add(pageToken))
            {
                throw new MxGatewayException(
                    $"Galaxy BrowseChildren returned a repeated page token '{pageToken}'.");
            }
        }
        while (!string.IsNullOrWhiteSpace(pageToken));

        return roots;
    }

    public Task<BrowseChildrenReply> BrowseChildrenRawAsync(
        BrowseChildrenRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        return ExecuteSafeUnaryAsync(
            token => _transport.BrowseChildrenAsync(request, CreateCallOptions(token)),
            cancellationToken);
    }

    /// <summary>
    /// Internal and static so other code in the assembly can build browse requests with the same
    /// fixed page size and filters; root and depth selectors are not part of this request.
    /// </summary>
    internal static BrowseChildrenRequest BuildBrowseChildrenRequest(BrowseChildrenOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);

        var request = new BrowseChildrenRequest
        {
            PageSize = BrowseChildrenPageSize,
            AlarmBearingOnly = options.AlarmBearingOnly,
            HistorizedOnly = options.HistorizedOnly
        };

        request.CategoryIds.Add(options.CategoryIds);
        request.TemplateChainContains.Add(options.TemplateChainContains);

        if (!string.IsNullOrWhiteSpace(options.TagNameGlob))
        {
            request.TagNameGlob = options.TagNameGlob;
        }

        if (options.IncludeAttributes is not null)
        {
            request.IncludeAttributes = options.IncludeAttributes.Value;
        }

        return request;
    }

    public IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(
        DateTimeOffset? lastSeenDeployTime = null,
        CancellationToken cancellationToken = default)
    {
        // Checks for disposal here because the iterator below runs nothing until it is first
        // enumerated.
        ThrowIfDisposed();

        var request = new WatchDeployEventsRequest();
        if (lastSeenDeployTime is not null)
        {
            // Timestamp.FromDateTimeOffset stores the instant in UTC, so the caller's offset does
            // not change which deploys are meant.
            request.LastSeenDeployTime = Timestamp.FromDateTimeOffset(lastSeenDeployTime.Value);
        }

        return WatchDeployEventsRawAsync(request, cancellationToken);
    }

    public IAsyncEnumerable<DeployEvent> WatchDeployEventsRawAsync(
        WatchDeployEventsRequest request,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);
        ThrowIfDisposed();

        // Argument and disposal checks run eagerly in this method, and the async iterator does the
        // deferred streaming.
        return WatchDeployEventsCoreAsync(request, cancellationToken);
    }

    private async IAsyncEnumerable<DeployEvent> WatchDeployEventsCoreAsync(
        WatchDeployEventsRequest request,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        // The stream uses StreamTimeout as its deadline instead of the unary timeout and is not
        // retried; a failure surfaces to whoever is enumerating it.
        await foreach (DeployEvent item in _transport.WatchDeployEventsAsync(
                               request,
                               CreateStreamCallOptions(cancellationToken))
                           .WithCancellation(cancellationToken)
                           .ConfigureAwait(false))
        {
            // Items are passed through one at a time as they arrive, with no buffering.
            yield return item;
        }
    }

    public ValueTask DisposeAsync()
    {
        // Repeated disposal returns without doing anything, and the transport itself is never
        // disposed here.
        if (_disposed)
        {
            return ValueTask.CompletedTask;
        }

        _disposed = true;
        if (_ownsChannel)
        {
            _channel?.Dispose();
        }

        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// Unary calls use DefaultCallTimeout, and each call works it out anew from the current time.
    /// </summary>
    internal CallOptions CreateCallOptions(CancellationToken cancellationToken) =>
        CreateCallOptions(cancellationToken, Options.DefaultCallTimeout);

    internal CallOptions CreateStreamCallOptions(CancellationToken cancellationToken) =>
        CreateCallOptions(cancellationToken, Options.StreamTimeout);

    internal CallOptions CreateCallOptions(
        CancellationToken cancellationToken,
        TimeSpan? timeout)
    {
        // Every call carries the API key as a bearer authorization header.
        var headers = new Metadata
        {
            { "authorization", $"Bearer {Options.ApiKey}" }
        };

        // A 30-second timeout gives a deadline of UtcNow plus 30 seconds; a null timeout gives no
        // deadline, so the call is bounded only by the token.
        DateTime? deadline = timeout is null ? null : DateTime.UtcNow.Add(timeout.Value);
        return new CallOptions(headers, deadline, cancellationToken);
    }

    /// <summary>
    /// Runs a safe-read call with the overall MxGateway retry budget.
    /// </summary>
    private async Task<T> ExecuteSafeUnaryAsync<T>(
        Func<CancellationToken, Task<T>> call,
        CancellationToken cancellationToken)
    {
        using CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        // The linked source cancels when the caller cancels or when the overall budget from the
        // retry options and the per-call timeout runs out, whichever comes first; this limits the
        // total time across all attempts, while each attempt keeps its own deadline.
        timeout.CancelAfter(MxGatewayClientRetryPolicy.ComputeOverallBudget(
            Options.Retry,
            Options.DefaultCallTimeout));

        return await _safeUnaryRetryPipeline.ExecuteAsync(
                async token => await call(token).ConfigureAwait(false),
                timeout.Token)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Kept as a separate seam that returns the base handler type to the channel options.
    /// </summary>
    private static HttpMessageHandler CreateHttpHandler(MxGatewayClientOptions options) =>
        CreateSocketsHttpHandler(options);

    internal static SocketsHttpHandler CreateSocketsHttpHandler(MxGatewayClientOptions options)
    {
        // Without TLS only the connect timeout is applied.
        var handler = new SocketsHttpHandler
        {
            ConnectTimeout = options.ConnectTimeout
        };

        if (!options.UseTls)
        {
            return handler;
        }

        // With TLS and neither a CA file nor relaxed validation, the handler keeps the platform's
        // default certificate validation.
        handler.SslOptions = new SslClientAuthenticationOptions();

        if (!string.IsNullOrWhiteSpace(options.ServerNameOverride))
        {
            // TargetHost set here replaces the endpoint host for the TLS server name and for the
            // name match the platform checks.
            handler.SslOptions.TargetHost = options.ServerNameOverride;
        }

        if (!string.IsNullOrWhiteSpace(options.CaCertificatePath))
        {
            // The CA file is read once, when the handler is built, so a load failure surfaces from
            // Create, and the loaded root is shared by every connection this handler makes.
            X509Certificate2 trustedRoot = X509CertificateLoader.LoadCertificateFromFile(options.CaCertificatePath);
            handler.SslOptions.RemoteCertificateValidationCallback = (_, certificate, chain, errors) =>
            {
                // A host name mismatch is rejected before the custom chain is built, because that
                // chain check does not look at names.
                if ((errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
                {
                    return false;
                }

                if (certificate is null)
                {
                    return false;
                }

                using var chainHandle = new X509Chain();
                // Only the configured root anchors the chain, so a certificate that chains to a
                // system-trusted root alone fails here; revocation is not checked.
                chainHandle.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                chainHandle.ChainPolicy.CustomTrustStore.Add(trustedRoot);
                chainHandle.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chainHandle.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

                // Certificates that are not X509Certificate2 are re-imported from their DER export
                // so X509Chain can build from them.
                X509Certificate2 certificate2 = certificate as X509Certificate2 ?? X509CertificateLoader.LoadCertificate(certificate.Export(X509ContentType.Cert));
                // Whether the chain builds is the final answer, so other policy errors the
                // platform reported are not consulted.
                return chainHandle.Build(certificate2);
            };
        }
        else if (!options.RequireCertificateValidation)
        {
            // With validation not required and no CA file given, the callback accepts every server
            // certificate.
            handler.SslOptions.RemoteCertificateValidationCallback = static (_, _, _, _) => true;
        }

        return handler;
    }

    /// <summary>
    /// Used by the public methods before any transport call.
    /// </summary>
    private void ThrowIfDisposed() => ObjectDisposedException.ThrowIf(_disposed, this);
}
