// Stand-in for the MxGateway service: the GalaxyRepository gRPC service over the plant model file.
using System.Text;
using System.Text.RegularExpressions;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.Galaxy;

namespace MxGatewayStandIn;

public sealed class GalaxyRepositoryService(GatewayState state) : GalaxyRepository.GalaxyRepositoryBase
{
    private static readonly TimeSpan ReloadPollInterval = TimeSpan.FromMilliseconds(100);

    public override Task<TestConnectionReply> TestConnection(TestConnectionRequest request, ServerCallContext context)
    {
        state.CurrentModel();
        return Task.FromResult(new TestConnectionReply { Ok = state.ModelLoaded });
    }

    public override Task<GetLastDeployTimeReply> GetLastDeployTime(GetLastDeployTimeRequest request, ServerCallContext context)
    {
        var deployTime = state.CurrentModel().DeployTime;
        return Task.FromResult(new GetLastDeployTimeReply
        {
            Present = deployTime is not null,
            TimeOfLastDeploy = deployTime is null ? null : Timestamp.FromDateTimeOffset(deployTime.Value)
        });
    }

    /// <summary>
    /// Depth first from the named root (every root when none is named) down to max_depth, the
    /// root being depth 0; objects that fail a filter are left out but their children are not.
    /// </summary>
    public override Task<DiscoverHierarchyReply> DiscoverHierarchy(DiscoverHierarchyRequest request, ServerCallContext context)
    {
        var model = state.CurrentModel();
        var roots = request.RootCase switch
        {
            DiscoverHierarchyRequest.RootOneofCase.RootGobjectId => [Find(model, plantObject => plantObject.GobjectId == request.RootGobjectId)],
            DiscoverHierarchyRequest.RootOneofCase.RootTagName => [Find(model, plantObject => string.Equals(plantObject.TagName, request.RootTagName, StringComparison.OrdinalIgnoreCase))],
            DiscoverHierarchyRequest.RootOneofCase.RootContainedPath => [Find(model, plantObject => string.Equals(ContainedPath(model, plantObject), request.RootContainedPath, StringComparison.OrdinalIgnoreCase))],
            _ => Children(model, 0).ToArray()
        };

        var found = new List<PlantObject>();
        void Walk(PlantObject plantObject, int depth)
        {
            found.Add(plantObject);
            if (!request.HasMaxDepth || depth < request.MaxDepth)
            {
                foreach (var child in Children(model, plantObject.GobjectId))
                {
                    Walk(child, depth + 1);
                }
            }
        }

        foreach (var root in roots)
        {
            Walk(root, 0);
        }

        var filter = new Filter(request.CategoryIds, request.TemplateChainContains, request.HasTagNameGlob ? request.TagNameGlob : null,
            request.AlarmBearingOnly, request.HistorizedOnly);
        var (page, next) = Page(found.Where(filter.Passes).ToList(), request.PageSize, request.PageToken);
        var reply = new DiscoverHierarchyReply { NextPageToken = next };
        reply.Objects.Add(page.Select(plantObject => ToGalaxyObject(plantObject, request.IncludeAttributes)));
        return Task.FromResult(reply);
    }

    public override Task<BrowseChildrenReply> BrowseChildren(BrowseChildrenRequest request, ServerCallContext context)
    {
        var model = state.CurrentModel();
        if (request.ParentGobjectId != 0)
        {
            Find(model, plantObject => plantObject.GobjectId == request.ParentGobjectId);
        }

        var filter = new Filter(request.CategoryIds, request.TemplateChainContains, request.HasTagNameGlob ? request.TagNameGlob : null,
            request.AlarmBearingOnly, request.HistorizedOnly);
        var (page, next) = Page(Children(model, request.ParentGobjectId).Where(filter.Passes).ToList(), request.PageSize, request.PageToken);
        var reply = new BrowseChildrenReply { NextPageToken = next };
        foreach (var child in page)
        {
            reply.Children.Add(ToGalaxyObject(child, request.IncludeAttributes));
            reply.ChildHasChildren.Add(Children(model, child.GobjectId).Any());
        }

        return Task.FromResult(reply);
    }

    /// <summary>An event at once when the deploy time is later than the last one seen, then one at each later deploy.</summary>
    public override async Task WatchDeployEvents(
        WatchDeployEventsRequest request,
        IServerStreamWriter<DeployEvent> responseStream,
        ServerCallContext context)
    {
        var lastSeen = request.LastSeenDeployTime?.ToDateTimeOffset() ?? DateTimeOffset.MinValue;
        try
        {
            while (true)
            {
                if (state.CurrentModel().DeployTime is { } deployTime && deployTime > lastSeen)
                {
                    await responseStream.WriteAsync(new DeployEvent { TimeOfLastDeploy = Timestamp.FromDateTimeOffset(deployTime) });
                    lastSeen = deployTime;
                }

                await Task.Delay(ReloadPollInterval, context.CancellationToken);
            }
        }
        catch (OperationCanceledException) when (context.CancellationToken.IsCancellationRequested)
        {
        }
    }

    private static PlantObject Find(PlantModel model, Func<PlantObject, bool> match) =>
        model.Objects.FirstOrDefault(match)
        ?? throw new RpcException(new Status(StatusCode.NotFound, "No plant-model object matches the request."));

    private static IEnumerable<PlantObject> Children(PlantModel model, int parent) =>
        model.Objects.Where(plantObject => plantObject.Parent == parent);

    /// <summary>The contained names joined with dots from the top.</summary>
    private static string ContainedPath(PlantModel model, PlantObject plantObject)
    {
        var parent = model.Objects.FirstOrDefault(candidate => candidate.GobjectId == plantObject.Parent);
        return parent is null ? plantObject.ContainedName : $"{ContainedPath(model, parent)}.{plantObject.ContainedName}";
    }

    /// <summary>Pages hold page_size objects, capped by MaxPageSize; the token is the next offset, encoded.</summary>
    private (List<PlantObject> Page, string Next) Page(List<PlantObject> all, int pageSize, string pageToken)
    {
        var size = pageSize <= 0 ? state.Settings.MaxPageSize : Math.Min(pageSize, state.Settings.MaxPageSize);
        int offset;
        try
        {
            offset = pageToken.Length == 0 ? 0 : int.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(pageToken)));
        }
        catch (FormatException)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, $"The page token '{pageToken}' is not one this service gave out."));
        }

        var page = all.Skip(offset).Take(size).ToList();
        var nextOffset = offset + page.Count;
        return (page, nextOffset < all.Count ? Convert.ToBase64String(Encoding.UTF8.GetBytes(nextOffset.ToString())) : string.Empty);
    }

    private static GalaxyObject ToGalaxyObject(PlantObject plantObject, bool includeAttributes)
    {
        var galaxyObject = new GalaxyObject
        {
            GobjectId = plantObject.GobjectId,
            TagName = plantObject.TagName,
            ContainedName = plantObject.ContainedName,
            ParentGobjectId = plantObject.Parent,
            CategoryId = plantObject.CategoryId,
            TemplateChain = { plantObject.TemplateChain }
        };
        if (includeAttributes)
        {
            galaxyObject.Attributes.Add(plantObject.Attributes.Select(attribute => new GalaxyAttribute
            {
                AttributeName = attribute.Name,
                HasAlarm = attribute.HasAlarm,
                IsHistorized = attribute.IsHistorized
            }));
        }

        return galaxyObject;
    }

    /// <summary>An object is kept when it passes every filter that is set.</summary>
    private sealed class Filter(
        RepeatedField<int> categoryIds,
        RepeatedField<string> templateChainContains,
        string? tagNameGlob,
        bool alarmBearingOnly,
        bool historizedOnly)
    {
        private readonly Regex? _tagName = tagNameGlob is null
            ? null
            : new Regex("^" + Regex.Escape(tagNameGlob).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);

        public bool Passes(PlantObject plantObject) =>
            (_tagName is null || _tagName.IsMatch(plantObject.TagName))
            && (categoryIds.Count == 0 || categoryIds.Contains(plantObject.CategoryId))
            && (templateChainContains.Count == 0 || templateChainContains.Any(part =>
                plantObject.TemplateChain.Any(template => template.Contains(part, StringComparison.OrdinalIgnoreCase))))
            && (!alarmBearingOnly || plantObject.Attributes.Any(attribute => attribute.HasAlarm))
            && (!historizedOnly || plantObject.Attributes.Any(attribute => attribute.IsHistorized));
    }
}
