using System;
using System.Collections.Generic;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>Per-call filters and include flags for <see cref="GalaxyRepositoryClient.BrowseAsync(BrowseChildrenOptions?, CancellationToken)"/>.</summary>
public sealed class BrowseChildrenOptions
{
    /// <summary>Glob pattern matched against <c>tag_name</c>. <c>null</c> matches every sibling.</summary>
    public string? TagNameGlob { get; init; }

    /// <summary>When <c>true</c>, every node in the reply carries its primitives and attributes.</summary>
    public bool? IncludeAttributes { get; init; }

    /// <summary>Category ids to match. Empty matches every category.</summary>
    public IReadOnlyList<int> CategoryIds { get; init; } = Array.Empty<int>();

    /// <summary>Match nodes whose <c>template_chain</c> contains any of these substrings.</summary>
    public IReadOnlyList<string> TemplateChainContains { get; init; } = Array.Empty<string>();

    /// <summary>Restrict to nodes whose serialised primitive set has <c>HasAlarm = true</c>.</summary>
    public bool AlarmBearingOnly { get; init; }

    /// <summary>Restrict to nodes whose serialised primitive set has <c>IsHistorized = true</c>.</summary>
    public bool HistorizedOnly { get; init; }
}
