using System;
using System.Collections.Generic;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Per-call configuration for <see cref="GalaxyRepositoryClient.DiscoverHierarchyAsync(DiscoverHierarchyOptions, CancellationToken)"/>.
/// </summary>
public sealed class DiscoverHierarchyOptions
{
    /// <summary>The <c>gobject_id</c> of the starting node.</summary>
    public int? RootGobjectId { get; init; }

    /// <summary>The tag name of the starting node.</summary>
    public string? RootTagName { get; init; }

    /// <summary>The contained-name path of the starting node.</summary>
    public string? RootContainedPath { get; init; }

    /// <summary>The maximum recursion depth. <see langword="null"/> means unbounded.</summary>
    public int? MaxDepth { get; init; }

    /// <summary>Glob pattern matched against <c>tag_name</c>. <see langword="null"/> matches every sibling.</summary>
    public string? TagNameGlob { get; init; }

    /// <summary>When <c>true</c>, every node in the reply carries its primitives and primitive attributes.</summary>
    public bool? IncludeAttributes { get; init; }

    /// <summary>Restrict to nodes whose <c>has_alarm = true</c> on at least one primitive.</summary>
    public bool AlarmBearingOnly { get; init; }

    /// <summary>Restrict to nodes whose <c>is_historized = true</c> on at least one primitive.</summary>
    public bool HistorizedOnly { get; init; }

    /// <summary>Category ids to match. Empty matches every category.</summary>
    public IReadOnlyList<int> CategoryIds { get; init; } = Array.Empty<int>();

    /// <summary>Substrings that <c>template_chain</c> must contain.</summary>
    public IReadOnlyList<string> TemplateChainContains { get; init; } = Array.Empty<string>();
}
