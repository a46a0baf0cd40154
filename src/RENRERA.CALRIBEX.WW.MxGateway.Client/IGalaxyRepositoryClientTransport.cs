/*
 * Declares the internal seam over the Galaxy repository gRPC service. Each query takes a request
 * plus gRPC CallOptions and returns its reply as a Task, while deploy events arrive as an async
 * sequence. The settings and the generated client are exposed beside these calls.
 */
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.Galaxy;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

internal interface IGalaxyRepositoryClientTransport
{
    MxGatewayClientOptions Options { get; }

    GalaxyRepository.GalaxyRepositoryClient RawClient { get; }

    Task<TestConnectionReply> TestConnectionAsync(TestConnectionRequest request, CallOptions callOptions);

    Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(GetLastDeployTimeRequest request, CallOptions callOptions);

    Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(DiscoverHierarchyRequest request, CallOptions callOptions);

    Task<BrowseChildrenReply> BrowseChildrenAsync(BrowseChildrenRequest request, CallOptions callOptions);

    IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(WatchDeployEventsRequest request, CallOptions callOptions);
}
