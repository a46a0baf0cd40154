using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.Galaxy;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Represents a Galaxy browse node that expands children on first access.</summary>
public sealed class LazyBrowseNode
{
    private readonly GalaxyRepositoryClient _client;
    private readonly BrowseChildrenOptions _options;
    private readonly SemaphoreSlim _expandLock = new(1, 1);
    private IReadOnlyList<LazyBrowseNode> _children = [];
    private volatile bool _isExpanded;

    internal LazyBrowseNode(GalaxyRepositoryClient client, GalaxyObject obj, bool hasChildrenHint, BrowseChildrenOptions options)
    {
        _client = client;
        Object = obj;
        HasChildrenHint = hasChildrenHint;
        _options = options;
    }

    /// <summary>Gets the represented Galaxy object.</summary>
    public GalaxyObject Object { get; }

    /// <summary>Gets whether the service reported a possible child node for this object.</summary>
    public bool HasChildrenHint { get; }

    /// <summary>Gets the expanded child nodes.</summary>
    public IReadOnlyList<LazyBrowseNode> Children => Volatile.Read(ref _children);

    /// <summary>Gets whether children have been expanded.</summary>
    public bool IsExpanded => _isExpanded;

    /// <summary>Expands direct children for this node.</summary>
    public async Task ExpandAsync(CancellationToken cancellationToken = default)
    {
        // Lock-free fast path: the flag is set only after the children list is published, so a
        // true read already sees the full list.
        if (_isExpanded)
        {
            return;
        }

        await _expandLock.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // Re-checked under the lock because another caller may have finished expanding while
            // this one waited.
            if (_isExpanded)
            {
                return;
            }

            // Pages are gathered locally, so a failed or cancelled page leaves the node unexpanded
            // and Children unchanged.
            List<LazyBrowseNode> children = [];
            var pageToken = string.Empty;
            // A token returned twice would make the loop run forever, so each one is remembered
            // and a repeat throws.
            HashSet<string> seenPageTokens = new(StringComparer.Ordinal);
            do
            {
                var request = GalaxyRepositoryClient.BuildBrowseChildrenRequest(_options);
                request.ParentGobjectId = Object.GobjectId;
                request.PageToken = pageToken;

                var reply = await _client.BrowseChildrenRawAsync(request, cancellationToken).ConfigureAwait(false);
                for (var index = 0; index < reply.Children.Count; index++)
                {
                    // When the hint list is shorter than the children, the missing entries count
                    // as no children.
                    var childHasChildrenHint = index < reply.ChildHasChildren.Count && reply.ChildHasChildren[index];
                    children.Add(new LazyBrowseNode(_client, reply.Children[index], childHasChildrenHint, _options));
                }

                pageToken = reply.NextPageToken;
                if (!string.IsNullOrWhiteSpace(pageToken) && !seenPageTokens.Add(pageToken))
                {
                    throw new MxGatewayException($"Galaxy BrowseChildren returned a repeated page token '{pageToken}'.");
                }
            }
            while (!string.IsNullOrWhiteSpace(pageToken));

            Volatile.Write(ref _children, children);
            _isExpanded = true;
        }
        finally
        {
            _expandLock.Release();
        }
    }
}
