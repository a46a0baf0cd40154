using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.Galaxy;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Tree-node helper for lazy Galaxy hierarchy browsing.
/// </summary>
/// <remarks>
/// Construction is free; the first call to <see cref="ExpandAsync"/> issues one
/// <c>BrowseChildrenRequest</c> against <see cref="GalaxyRepositoryClient"/>. Subsequent calls are
/// no-ops.
/// </remarks>
public sealed class LazyBrowseNode
{
    private readonly GalaxyRepositoryClient _client;
    private readonly BrowseChildrenOptions _options;
    private readonly SemaphoreSlim _expandLock = new(1, 1);
    private volatile bool _isExpanded;
    private IReadOnlyList<LazyBrowseNode> _children = Array.Empty<LazyBrowseNode>();

    internal LazyBrowseNode(
        GalaxyRepositoryClient client,
        GalaxyObject @object,
        bool hasChildrenHint,
        BrowseChildrenOptions options)
    {
        _client = client;
        Object = @object;
        HasChildrenHint = hasChildrenHint;
        _options = options;
    }

    /// <summary>The deployed Galaxy object this node represents.</summary>
    public GalaxyObject Object { get; }

    /// <summary>
    /// True when the gateway reported child rows for this object. Mirrors the wire-side
    /// <c>BrowseChildrenReply.child_has_children[]</c> hint and is conservative (may be stale).
    /// </summary>
    public bool HasChildrenHint { get; }

    /// <summary>
    /// Returns the children that have been populated by previous <see cref="ExpandAsync"/> calls.
    /// Empty until the node has been expanded at least once. The returned list is a snapshot — it
    /// is not updated by a later expansion (matching the gateway's cache-until-invalidation rule).
    /// </summary>
    public IReadOnlyList<LazyBrowseNode> Children => Volatile.Read(ref _children);

    /// <summary>True once <see cref="ExpandAsync"/> has completed at least once for this node.</summary>
    public bool IsExpanded => _isExpanded;

    /// <summary>
    /// Fetches the node's children from the gateway, materialising a
    /// <see cref="LazyBrowseNode"/> per child in <see cref="Children"/>. Subsequent calls
    /// are no-ops.
    /// </summary>
    public async Task ExpandAsync(CancellationToken cancellationToken = default)
    {
        // Fast path without the lock; _isExpanded is set only after the children list is
        // published.
        if (_isExpanded)
        {
            return;
        }

        // A cancelled wait throws before the try, so Release never runs for a lock that was not
        // taken.
        await _expandLock.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // Checked again under the lock so callers that queued behind a running expansion do
            // not fetch a second time.
            if (_isExpanded)
            {
                return;
            }

            var children = new List<LazyBrowseNode>();
            var pageToken = string.Empty;
            // A repeated non-blank token would page forever, so it is treated as a gateway error
            // instead.
            var seenPageTokens = new HashSet<string>(StringComparer.Ordinal);
            do
            {
                // A fresh request per page; only the parent id and page token vary.
                var request = GalaxyRepositoryClient.BuildBrowseChildrenRequest(_options);
                request.ParentGobjectId = Object.GobjectId;
                request.PageToken = pageToken;
                var reply = await _client.BrowseChildrenRawAsync(request, cancellationToken).ConfigureAwait(false);
                for (var i = 0; i < reply.Children.Count; i++)
                {
                    // The hint array may be shorter than Children; missing entries count as no
                    // children.
                    var hasChildren = i < reply.ChildHasChildren.Count && reply.ChildHasChildren[i];
                    children.Add(new LazyBrowseNode(_client, reply.Children[i], hasChildren, _options));
                }

                // A null, empty or whitespace token ends paging.
                pageToken = reply.NextPageToken;
                if (!string.IsNullOrWhiteSpace(pageToken) && !seenPageTokens.Add(pageToken))
                {
                    throw new MxGatewayException($"Galaxy BrowseChildren returned a repeated page token '{pageToken}'.");
                }
            }
            while (!string.IsNullOrWhiteSpace(pageToken));

            // The list is written before the flag so a reader that sees IsExpanded also sees the
            // children. If any page throws, neither is written and a later call starts again from
            // the first page.
            Volatile.Write(ref _children, children);
            _isExpanded = true;
        }
        finally
        {
            _expandLock.Release();
        }
    }
}
