/*
 * Wraps one gateway session and turns typed method calls into MxCommand messages that the client
 * sends. Most operations come in pairs. The Raw method checks its arguments, sets Kind and the
 * matching command field, and returns the reply unchecked. The typed method awaits that reply,
 * runs EnsureProtocolSuccess and then EnsureMxAccessSuccess, and reads a handle, status or result
 * list out of it. Every command goes through InvokeCommandAsync, which adds the session id from
 * the cached OpenSessionReply and a new correlation id. Closing runs under a semaphore and the
 * first close reply is cached, so CloseAsync and DisposeAsync send no further close once one has
 * returned.
 */
using System.Runtime.CompilerServices;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// The session keeps no handle state of its own. Callers must keep the server and item handles that
/// Register, AddItem and similar calls return, and pass them back in later calls. Disposing the
/// session closes it, so an await using block ends the gateway session.
/// </summary>
public sealed class MxGatewaySession : IAsyncDisposable
{
    /// <summary>
    /// Every request goes through this client. The session only builds messages and forwards
    /// streams.
    /// </summary>
    private readonly MxGatewayClient _client;
    /// <summary>
    /// Lets one close run at a time. A second caller waits here and then finds the cached reply.
    /// DisposeAsync disposes it; after that, a close that has not yet succeeded fails when it tries
    /// to wait.
    /// </summary>
    private readonly SemaphoreSlim _closeLock = new(1, 1);
    /// <summary>
    /// Stays null until a close reply is stored. A failed or cancelled close leaves it null, so the
    /// next CloseAsync sends the request again.
    /// </summary>
    private CloseSessionReply? _closeReply;

    /// <summary>
    /// Internal, so only code in this assembly creates sessions. Both arguments are required, and
    /// the open reply is kept as given for SessionId and the capability checks.
    /// </summary>
    internal MxGatewaySession(MxGatewayClient client, OpenSessionReply openSessionReply)
    {
        _client = client ?? throw new ArgumentNullException(nameof(client));
        OpenSessionReply = openSessionReply ?? throw new ArgumentNullException(nameof(openSessionReply));
    }

    /// <summary>
    /// Read from the open reply on every access. It therefore always matches the id that
    /// InvokeCommandAsync and the stream calls put into requests.
    /// </summary>
    public string SessionId => OpenSessionReply.SessionId;

    public OpenSessionReply OpenSessionReply { get; }

    public async Task<CloseSessionReply> CloseAsync(CancellationToken cancellationToken = default)
    {
        // Lock-free fast path for repeat calls. It is also the only path by which CloseAsync still
        // returns after DisposeAsync has disposed the lock.
        if (_closeReply is not null)
        {
            return _closeReply;
        }

        // If cancelled here, the call throws before the try block is entered. No request is sent,
        // and the finally below does not release a lock this call never took.
        await _closeLock.WaitAsync(cancellationToken).ConfigureAwait(false);

        try
        {
            // Second check under the lock. A caller that waited while another one closed gets the
            // stored reply instead of sending a second close.
            if (_closeReply is not null)
            {
                return _closeReply;
            }

            // An exception from this call skips the assignment, so the cache stays empty and a
            // later CloseAsync retries. No status check is made on the reply here, so whatever
            // reply comes back is cached and returned.
            var closeReply =
                await _client.CloseSessionRawAsync(new CloseSessionRequest { SessionId = SessionId }, cancellationToken)
                    .ConfigureAwait(false);
            _closeReply = closeReply;
            return _closeReply;
        }
        finally
        {
            // Released whether the close succeeded or threw, so a failed close does not block
            // later callers.
            _closeLock.Release();
        }
    }

    /// <summary>
    /// Returns the server handle that the item, write and unregister calls below take as
    /// serverHandle.
    /// </summary>
    public async Task<int> RegisterAsync(string clientName, CancellationToken cancellationToken = default)
    {
        var reply = await RegisterRawAsync(clientName, cancellationToken).ConfigureAwait(false);
        // The protocol status is checked before the MxAccess status. If either check fails, the
        // call ends before any handle is read.
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        // Uses ServerHandle from the Register payload when it is present. When the reply has no
        // Register payload, the handle is read from ReturnValue.Int32Value instead.
        return reply.Register?.ServerHandle ?? reply.ReturnValue.Int32Value;
    }

    public Task<MxCommandReply> RegisterRawAsync(string clientName, CancellationToken cancellationToken = default)
    {
        // Rejects null, empty and whitespace-only names before anything is sent.
        ArgumentException.ThrowIfNullOrWhiteSpace(clientName);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Register,
                Register = new RegisterCommand { ClientName = clientName }
            },
            cancellationToken);
    }

    /// <summary>
    /// Returns an item handle. Advise, Write, RemoveItem and the other single-item calls take it
    /// together with the same server handle.
    /// </summary>
    public async Task<int> AddItemAsync(int serverHandle, string itemDefinition, CancellationToken cancellationToken = default)
    {
        var reply = await AddItemRawAsync(serverHandle, itemDefinition, cancellationToken).ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        // Same order as Register: the typed ItemHandle first, then the int32 in ReturnValue.
        return reply.AddItem?.ItemHandle ?? reply.ReturnValue.Int32Value;
    }

    public Task<MxCommandReply> AddItemRawAsync(
        int serverHandle,
        string itemDefinition,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(itemDefinition);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.AddItem,
                AddItem = new AddItemCommand
                {
                    ServerHandle = serverHandle,
                    ItemDefinition = itemDefinition
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Variant of AddItemAsync that also sends an item context. The handle comes from the AddItem2
    /// payload, or else from ReturnValue.
    /// </summary>
    public async Task<int> AddItem2Async(
        int serverHandle,
        string itemDefinition,
        string? itemContext,
        CancellationToken cancellationToken = default)
    {
        var reply = await AddItem2RawAsync(serverHandle, itemDefinition, itemContext, cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.AddItem2?.ItemHandle ?? reply.ReturnValue.Int32Value;
    }

    public Task<MxCommandReply> AddItem2RawAsync(
        int serverHandle,
        string itemDefinition,
        string? itemContext,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(itemDefinition);

        // A null itemContext is sent as an empty string, because generated protobuf string fields
        // reject null. On the wire an absent context looks the same as an empty one.
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.AddItem2,
                AddItem2 = new AddItem2Command
                {
                    ServerHandle = serverHandle,
                    ItemDefinition = itemDefinition,
                    ItemContext = itemContext ?? string.Empty
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Returns nothing. The reply is used only to throw when the protocol or MxAccess status is a
    /// failure.
    /// </summary>
    public async Task AdviseAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        (await AdviseRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    /// <summary>
    /// Like every Raw call, this returns the gateway's reply even when it reports failure. The
    /// caller must read ProtocolStatus and the statuses itself.
    /// </summary>
    public Task<MxCommandReply> AdviseRawAsync(
        int serverHandle,
        int itemHandle,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Advise,
                Advise = new AdviseCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Counterpart of AdviseAsync, taking the same pair of handles.
    /// </summary>
    public async Task UnAdviseAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        (await UnAdviseRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> UnAdviseRawAsync(
        int serverHandle,
        int itemHandle,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.UnAdvise,
                UnAdvise = new UnAdviseCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Sends only the two handles. No Advise state is undone here first, so a caller that wants
    /// UnAdvise before removal must call it.
    /// </summary>
    public async Task RemoveItemAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        (await RemoveItemRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> RemoveItemRawAsync(
        int serverHandle,
        int itemHandle,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.RemoveItem,
                RemoveItem = new RemoveItemCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Sends the whole address list in one command. Reply-level failures throw. Otherwise the
    /// per-entry SubscribeResult list is returned for the caller to inspect.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> AddItemBulkAsync(
        int serverHandle,
        IReadOnlyList<string> tagAddresses,
        CancellationToken cancellationToken = default)
    {
        // A null list throws. An empty list is still sent to the gateway.
        ArgumentNullException.ThrowIfNull(tagAddresses);

        var command = new AddItemBulkCommand { ServerHandle = serverHandle };
        // Copies the addresses into the repeated field in list order.
        command.TagAddresses.Add(tagAddresses);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.AddItemBulk, AddItemBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        // ToArray copies the repeated field into a plain array. A reply without the AddItemBulk
        // payload gives an empty list, not an error.
        return reply.AddItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Bulk form of AdviseAsync, keyed by item handles. Its request and result shapes match
    /// AddItemBulkAsync.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> AdviseItemBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new AdviseItemBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.AdviseItemBulk, AdviseItemBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.AdviseItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Bulk form of RemoveItemAsync. It still returns SubscribeResult entries, the result type
    /// shared by the handle and address bulk calls above it.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> RemoveItemBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new RemoveItemBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.RemoveItemBulk, RemoveItemBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.RemoveItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Bulk form of UnAdviseAsync, with the same null and empty-list handling as the other bulk
    /// calls.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> UnAdviseItemBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new UnAdviseItemBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.UnAdviseItemBulk, UnAdviseItemBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.UnAdviseItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Takes the same address list as AddItemBulkAsync but sends it under the SubscribeBulk kind.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> SubscribeBulkAsync(
        int serverHandle,
        IReadOnlyList<string> tagAddresses,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(tagAddresses);

        var command = new SubscribeBulkCommand { ServerHandle = serverHandle };
        command.TagAddresses.Add(tagAddresses);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.SubscribeBulk, SubscribeBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.SubscribeBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Handle-keyed counterpart of SubscribeBulkAsync.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> UnsubscribeBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new UnsubscribeBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.UnsubscribeBulk, UnsubscribeBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.UnsubscribeBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Batches caller-built WriteBulkEntry messages into one command. Results come back as
    /// BulkWriteResult, and a missing payload gives an empty list.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> WriteBulkAsync(
        int serverHandle,
        IReadOnlyList<WriteBulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new WriteBulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.WriteBulk, WriteBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.WriteBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Same shape as WriteBulkAsync, but with Write2BulkEntry items.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> Write2BulkAsync(
        int serverHandle,
        IReadOnlyList<Write2BulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new Write2BulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.Write2Bulk, Write2Bulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.Write2Bulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Bulk form of WriteSecuredAsync built from caller-made entries. Failures come straight from
    /// the Ensure checks.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> WriteSecuredBulkAsync(
        int serverHandle,
        IReadOnlyList<WriteSecuredBulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new WriteSecuredBulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.WriteSecuredBulk, WriteSecuredBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.WriteSecuredBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Same shape as WriteSecuredBulkAsync, but with WriteSecured2BulkEntry items.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> WriteSecured2BulkAsync(
        int serverHandle,
        IReadOnlyList<WriteSecured2BulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new WriteSecured2BulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.WriteSecured2Bulk, WriteSecured2Bulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.WriteSecured2Bulk?.Results.ToArray() ?? [];
    }

    public async Task<IReadOnlyList<BulkReadResult>> ReadBulkAsync(
        int serverHandle,
        IReadOnlyList<string> tagAddresses,
        TimeSpan timeout,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(tagAddresses);

        // The timeout is converted to whole milliseconds. Zero or negative, including
        // Timeout.InfiniteTimeSpan, becomes 0. A value of 1.5 s becomes 1500, and 250.9 ms
        // truncates to 250. Anything above uint.MaxValue ms (about 49.7 days), such as
        // TimeSpan.MaxValue, is clamped to 4294967295.
        var command = new ReadBulkCommand
        {
            ServerHandle = serverHandle,
            TimeoutMs = timeout <= TimeSpan.Zero
                ? 0u
                : (uint)Math.Min(timeout.TotalMilliseconds, uint.MaxValue)
        };
        command.TagAddresses.Add(tagAddresses);

        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.ReadBulk, ReadBulk = command },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        // A reply without the ReadBulk payload gives an empty list, as with the other bulk calls.
        return reply.ReadBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// userId is passed unchanged into WriteCommand. The reply must pass both status checks.
    /// </summary>
    public async Task WriteAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        int userId,
        CancellationToken cancellationToken = default)
    {
        (await WriteRawAsync(serverHandle, itemHandle, value, userId, cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    /// <summary>
    /// Writes only selected array elements. It wraps them in a sparse-array value and sends that
    /// through WriteAsync, so the checks and errors match a single-value write. userId defaults to
    /// 0.
    /// </summary>
    public Task WriteArrayElementsAsync(
        int serverHandle,
        int itemHandle,
        MxDataType elementDataType,
        uint totalLength,
        IReadOnlyDictionary<uint, MxValue> elements,
        int userId = 0,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(elements);

        var value = BuildSparseArray(elementDataType, totalLength, elements);
        return WriteAsync(serverHandle, itemHandle, value, userId, cancellationToken);
    }

    /// <summary>
    /// Copies each pair into an MxSparseElement in the dictionary's enumeration order. Indices are
    /// not sorted and not checked against totalLength. For totalLength 10 and {2: a, 7: b}, the
    /// value has TotalLength 10 and two elements, at index 2 and index 7. An empty dictionary gives
    /// a sparse array with no elements.
    /// </summary>
    internal static MxValue BuildSparseArray(
        MxDataType elementDataType,
        uint totalLength,
        IReadOnlyDictionary<uint, MxValue> elements)
    {
        var sparse = new MxSparseArray
        {
            ElementDataType = elementDataType,
            TotalLength = totalLength
        };

        foreach (var kvp in elements)
        {
            sparse.Elements.Add(new MxSparseElement { Index = kvp.Key, Value = kvp.Value });
        }

        // The sparse array is set as the MxValue's oneof, so the value holds no other kind.
        return new MxValue { SparseArrayValue = sparse };
    }

    public Task<MxCommandReply> WriteRawAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        int userId,
        CancellationToken cancellationToken = default)
    {
        // The value is required. The status checks are left to WriteAsync or to the caller.
        ArgumentNullException.ThrowIfNull(value);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Write,
                Write = new WriteCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle,
                    Value = value,
                    UserId = userId
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Same as WriteAsync, with an extra timestamp value. Both values must be non-null.
    /// </summary>
    public async Task Write2Async(
        int serverHandle,
        int itemHandle,
        MxValue value,
        MxValue timestampValue,
        int userId,
        CancellationToken cancellationToken = default)
    {
        (await Write2RawAsync(serverHandle, itemHandle, value, timestampValue, userId, cancellationToken)
                .ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> Write2RawAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        MxValue timestampValue,
        int userId,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(value);
        ArgumentNullException.ThrowIfNull(timestampValue);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Write2,
                Write2 = new Write2Command
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle,
                    Value = value,
                    TimestampValue = timestampValue,
                    UserId = userId
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Sends only the server handle from RegisterAsync. Items added under it are not removed here
    /// first.
    /// </summary>
    public async Task UnregisterAsync(int serverHandle, CancellationToken cancellationToken = default)
    {
        (await UnregisterRawAsync(serverHandle, cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> UnregisterRawAsync(int serverHandle, CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Unregister,
                Unregister = new UnregisterCommand { ServerHandle = serverHandle }
            },
            cancellationToken);
    }

    /// <summary>
    /// Advise variant with the same handle pair and the same status checks.
    /// </summary>
    public async Task AdviseSupervisoryAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        (await AdviseSupervisoryRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> AdviseSupervisoryRawAsync(
        int serverHandle,
        int itemHandle,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.AdviseSupervisory,
                AdviseSupervisory = new AdviseSupervisoryCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Unlike AddItemAsync, the handle goes through ResolveInt32Result. That throws a
    /// malformed-reply exception when the reply has neither the typed handle nor an int32
    /// ReturnValue.
    /// </summary>
    public async Task<int> AddBufferedItemAsync(
        int serverHandle,
        string itemDefinition,
        string? itemContext,
        CancellationToken cancellationToken = default)
    {
        var reply = await AddBufferedItemRawAsync(serverHandle, itemDefinition, itemContext, cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return ResolveInt32Result(reply.AddBufferedItem?.ItemHandle, reply, "AddBufferedItem");
    }

    public Task<MxCommandReply> AddBufferedItemRawAsync(
        int serverHandle,
        string itemDefinition,
        string? itemContext,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(itemDefinition);

        // A null itemContext becomes an empty string, as in AddItem2RawAsync.
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.AddBufferedItem,
                AddBufferedItem = new AddBufferedItemCommand
                {
                    ServerHandle = serverHandle,
                    ItemDefinition = itemDefinition,
                    ItemContext = itemContext ?? string.Empty
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// The interval is sent as given. No range check is made here, so zero or negative values reach
    /// the gateway.
    /// </summary>
    public async Task SetBufferedUpdateIntervalAsync(
        int serverHandle,
        int updateIntervalMilliseconds,
        CancellationToken cancellationToken = default)
    {
        (await SetBufferedUpdateIntervalRawAsync(serverHandle, updateIntervalMilliseconds, cancellationToken)
                .ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> SetBufferedUpdateIntervalRawAsync(
        int serverHandle,
        int updateIntervalMilliseconds,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.SetBufferedUpdateInterval,
                SetBufferedUpdateInterval = new SetBufferedUpdateIntervalCommand
                {
                    ServerHandle = serverHandle,
                    UpdateIntervalMilliseconds = updateIntervalMilliseconds
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Returns the status proxy from the Suspend payload, or null when the reply has no such
    /// payload. No malformed-reply exception is raised in that case.
    /// </summary>
    public async Task<MxStatusProxy?> SuspendAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        var reply = await SuspendRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.Suspend?.Status;
    }

    public Task<MxCommandReply> SuspendRawAsync(
        int serverHandle,
        int itemHandle,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Suspend,
                Suspend = new SuspendCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Mirrors SuspendAsync: it returns the Activate payload's status, or null.
    /// </summary>
    public async Task<MxStatusProxy?> ActivateAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        var reply = await ActivateRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return reply.Activate?.Status;
    }

    public Task<MxCommandReply> ActivateRawAsync(
        int serverHandle,
        int itemHandle,
        CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Activate,
                Activate = new ActivateCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Sends the acting user id and the verifying user id together, both unchanged.
    /// </summary>
    public async Task WriteSecuredAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        int currentUserId,
        int verifierUserId,
        CancellationToken cancellationToken = default)
    {
        var reply =
            await WriteSecuredRawAsync(serverHandle, itemHandle, value, currentUserId, verifierUserId,
                    cancellationToken)
                .ConfigureAwait(false);

        // Only exceptions from the status checks are caught here; exceptions from the awaited call
        // above propagate as thrown. What escapes is ex.Redacted with the written string, or with
        // null for a non-string value, never ex itself.
        try
        {
            reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        }
        catch (MxGatewayException ex)
        {
            throw ex.Redacted(ExtractSecretString(value));
        }
    }

    public Task<MxCommandReply> WriteSecuredRawAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        int currentUserId,
        int verifierUserId,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(value);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.WriteSecured,
                WriteSecured = new WriteSecuredCommand
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle,
                    CurrentUserId = currentUserId,
                    VerifierUserId = verifierUserId,
                    Value = value
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Secured write that also sends a timestamp value. Both values must be non-null.
    /// </summary>
    public async Task WriteSecured2Async(
        int serverHandle,
        int itemHandle,
        MxValue value,
        MxValue timestampValue,
        int currentUserId,
        int verifierUserId,
        CancellationToken cancellationToken = default)
    {
        var reply =
            await WriteSecured2RawAsync(serverHandle, itemHandle, value, timestampValue, currentUserId, verifierUserId,
                    cancellationToken)
                .ConfigureAwait(false);

        // Same redaction as WriteSecuredAsync. Only the written value is passed for redaction, not
        // the timestamp.
        try
        {
            reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        }
        catch (MxGatewayException ex)
        {
            throw ex.Redacted(ExtractSecretString(value));
        }
    }

    public Task<MxCommandReply> WriteSecured2RawAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        MxValue timestampValue,
        int currentUserId,
        int verifierUserId,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(value);
        ArgumentNullException.ThrowIfNull(timestampValue);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.WriteSecured2,
                WriteSecured2 = new WriteSecured2Command
                {
                    ServerHandle = serverHandle,
                    ItemHandle = itemHandle,
                    CurrentUserId = currentUserId,
                    VerifierUserId = verifierUserId,
                    Value = value,
                    TimestampValue = timestampValue
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Returns an int32 user id, read through ResolveInt32Result from the typed payload or from
    /// ReturnValue.
    /// </summary>
    public async Task<int> AuthenticateUserAsync(
        int serverHandle,
        string verifyUser,
        string verifyUserPassword,
        CancellationToken cancellationToken = default)
    {
        var reply = await AuthenticateUserRawAsync(serverHandle, verifyUser, verifyUserPassword, cancellationToken)
            .ConfigureAwait(false);

        // The try covers both the status checks and ResolveInt32Result. Any MxGatewayException
        // from either is rethrown redacted against the password.
        try
        {
            reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

            return ResolveInt32Result(reply.AuthenticateUser?.UserId, reply, "AuthenticateUser");
        }
        catch (MxGatewayException ex)
        {
            throw ex.Redacted(verifyUserPassword);
        }
    }

    public Task<MxCommandReply> AuthenticateUserRawAsync(
        int serverHandle,
        string verifyUser,
        string verifyUserPassword,
        CancellationToken cancellationToken = default)
    {
        // Only null is rejected. Empty strings are sent, unlike the whitespace checks on names and
        // item definitions.
        ArgumentNullException.ThrowIfNull(verifyUser);
        ArgumentNullException.ThrowIfNull(verifyUserPassword);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.AuthenticateUser,
                AuthenticateUser = new AuthenticateUserCommand
                {
                    ServerHandle = serverHandle,
                    VerifyUser = verifyUser,
                    VerifyUserPassword = verifyUserPassword
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Maps a user GUID string to an int32 id. The operation label given to ResolveInt32Result
    /// appears in the malformed-reply message.
    /// </summary>
    public async Task<int> ArchestraUserToIdAsync(
        int serverHandle,
        string userIdGuid,
        CancellationToken cancellationToken = default)
    {
        var reply = await ArchestraUserToIdRawAsync(serverHandle, userIdGuid, cancellationToken).ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return ResolveInt32Result(reply.ArchestraUserToId?.UserId, reply, "ArchestrAUserToId");
    }

    public Task<MxCommandReply> ArchestraUserToIdRawAsync(
        int serverHandle,
        string userIdGuid,
        CancellationToken cancellationToken = default)
    {
        // Rejects null or whitespace. The text is not parsed as a Guid here, so any other string
        // is sent as it is.
        ArgumentException.ThrowIfNullOrWhiteSpace(userIdGuid);

        return InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.ArchestraUserToId,
                ArchestraUserToId = new ArchestrAUserToIdCommand
                {
                    ServerHandle = serverHandle,
                    UserIdGuid = userIdGuid
                }
            },
            cancellationToken);
    }

    /// <summary>
    /// Takes the first usable source: the typed field, then ReturnValue, but only when its oneof
    /// holds Int32Value. A reply with no typed field and a ReturnValue holding a string throws
    /// instead of returning 0.
    /// </summary>
    private static int ResolveInt32Result(int? typedValue, MxCommandReply reply, string operation)
    {
        if (typedValue is not null)
        {
            return typedValue.Value;
        }

        // The property pattern also fails for a null ReturnValue, which falls through to the
        // throw.
        if (reply.ReturnValue is { KindCase: MxValue.KindOneofCase.Int32Value })
        {
            return reply.ReturnValue.Int32Value;
        }

        // The exception carries the session id, the correlation id, the protocol status, the
        // HRESULT only when the reply has one, and a copy of the statuses.
        throw new MxGatewayMalformedReplyException(
            $"{operation} returned a malformed reply: OK reply carried neither the typed payload nor an int32 return_value",
            reply.SessionId,
            reply.CorrelationId,
            reply.ProtocolStatus,
            reply.HasHresult ? reply.Hresult : null,
            reply.Statuses.ToArray());
    }

    /// <summary>
    /// Only string values are treated as secrets. Any other kind gives null, which is what Redacted
    /// then receives.
    /// </summary>
    private static string? ExtractSecretString(MxValue value)
    {
        return value.KindCase == MxValue.KindOneofCase.StringValue ? value.StringValue : null;
    }

    /// <summary>
    /// Sends a caller-built request unchanged. Unlike InvokeCommandAsync, it adds no session id or
    /// correlation id, so the request goes out with whatever session id it already holds.
    /// </summary>
    public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);

        return _client.InvokeAsync(request, cancellationToken);
    }

    /// <summary>
    /// A null message is sent as an empty string. Success means only that no exception was thrown.
    /// </summary>
    public async Task PingAsync(string? message = null, CancellationToken cancellationToken = default)
    {
        (await InvokeCommandAsync(
            new MxCommand
            {
                Kind = MxCommandKind.Ping,
                Ping = new PingCommand { Message = message ?? string.Empty }
            },
            cancellationToken).ConfigureAwait(false))
            .EnsureProtocolSuccess()
            .EnsureMxAccessSuccess();
    }

    /// <summary>
    /// Throws a malformed-reply exception when an OK reply has no SessionState payload. Otherwise
    /// it returns only that payload's State.
    /// </summary>
    public async Task<SessionState> GetSessionStateAsync(CancellationToken cancellationToken = default)
    {
        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.GetSessionState, GetSessionState = new GetSessionStateCommand() },
                cancellationToken)
            .ConfigureAwait(false);
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();

        return (reply.SessionState ?? throw CreateMalformed(reply, "GetSessionState")).State;
    }

    public async Task<WorkerInfoReply> GetWorkerInfoAsync(CancellationToken cancellationToken = default)
    {
        var reply = await InvokeCommandAsync(
                new MxCommand { Kind = MxCommandKind.GetWorkerInfo, GetWorkerInfo = new GetWorkerInfoCommand() },
                cancellationToken)
            .ConfigureAwait(false);

        // The Ensure methods return the reply, so the payload can be read in the same chain.
        return reply.EnsureProtocolSuccess().EnsureMxAccessSuccess().WorkerInfo
               ?? throw CreateMalformed(reply, "GetWorkerInfo");
    }

    /// <summary>
    /// maxEvents goes into the command unchanged, 0 included. Any events are copied into an array,
    /// and a missing DrainEvents payload gives an empty list.
    /// </summary>
    public async Task<IReadOnlyList<MxEvent>> DrainEventsAsync(
        uint maxEvents = 0,
        CancellationToken cancellationToken = default)
    {
        var reply = await InvokeCommandAsync(
                new MxCommand
                {
                    Kind = MxCommandKind.DrainEvents,
                    DrainEvents = new DrainEventsCommand { MaxEvents = maxEvents }
                },
                cancellationToken)
            .ConfigureAwait(false);

        return reply.EnsureProtocolSuccess().EnsureMxAccessSuccess().DrainEvents?.Events.ToArray() ?? [];
    }

    /// <summary>
    /// Used by GetSessionStateAsync and GetWorkerInfoAsync. Unlike ResolveInt32Result, it never
    /// looks at ReturnValue.
    /// </summary>
    private static MxGatewayMalformedReplyException CreateMalformed(MxCommandReply reply, string operation) =>
        new(
            $"{operation} returned a malformed reply: OK reply carried no typed payload",
            reply.SessionId,
            reply.CorrelationId,
            reply.ProtocolStatus,
            reply.HasHresult ? reply.Hresult : null,
            reply.Statuses.ToArray());

    /// <summary>
    /// Leaves EmitStreamAttached at its protobuf default of false. afterWorkerSequence is passed
    /// through and defaults to 0.
    /// </summary>
    public IAsyncEnumerable<MxEvent> StreamEventsAsync(
        ulong afterWorkerSequence = 0,
        CancellationToken cancellationToken = default)
    {
        return _client.StreamEventsAsync(
            new StreamEventsRequest { SessionId = SessionId, AfterWorkerSequence = afterWorkerSequence },
            cancellationToken);
    }

    /// <summary>
    /// Same request as the overload above, except the caller sets the attached-ack flag.
    /// </summary>
    public IAsyncEnumerable<MxEvent> StreamEventsAsync(
        ulong afterWorkerSequence,
        bool emitStreamAttached,
        CancellationToken cancellationToken = default)
    {
        return _client.StreamEventsAsync(
            new StreamEventsRequest
            {
                SessionId = SessionId,
                AfterWorkerSequence = afterWorkerSequence,
                EmitStreamAttached = emitStreamAttached
            },
            cancellationToken);
    }

    /// <summary>
    /// Adapts the raw event stream with AsStreamItemsAsync and hands the same token to both stages.
    /// </summary>
    public IAsyncEnumerable<MxEventStreamItem> StreamEventItemsAsync(
        ulong afterWorkerSequence,
        bool emitStreamAttached,
        CancellationToken cancellationToken = default)
    {
        return StreamEventsAsync(afterWorkerSequence, emitStreamAttached, cancellationToken).AsStreamItemsAsync(
            cancellationToken);
    }

    /// <summary>
    /// Whether the connected gateway acknowledges event-stream attachment with an initial
    /// <c>stream_attached</c> item.
    /// </summary>
    /// <remarks>
    /// Reads only the cached open-session capabilities. An empty capability list reports <c>false</c>.
    /// </remarks>
    public bool SupportsStreamAttachedAck =>
        OpenSessionReply.Capabilities.Contains(GatewayCapabilities.StreamEventsAttachedAck);

    /// <summary>
    /// Opens an event stream that requests the gateway's <c>stream_attached</c> acknowledgement.
    /// </summary>
    /// <remarks>
    /// <para>
    /// If the gateway advertises its capability set but omits the attached-ack capability, this throws
    /// <see cref="NotSupportedException"/>. Check <see cref="SupportsStreamAttachedAck"/> first to branch
    /// without handling the exception. An empty capability list is accepted.
    /// </para>
    /// <para>
    /// Use <see cref="StreamEventsAsync(ulong, bool, CancellationToken)"/> only when the caller
    /// explicitly wants the raw event iterator.
    /// </para>
    /// </remarks>
    public async Task<MxGatewayEventStream> OpenEventStreamAsync(
        ulong afterWorkerSequence = 0,
        TimeSpan? attachTimeout = null,
        CancellationToken cancellationToken = default)
    {
        // This check runs before any stream is opened, so the NotSupportedException comes without
        // a round trip to the gateway.
        if (OpenSessionReply.Capabilities.Count > 0 && !SupportsStreamAttachedAck)
        {
            throw new NotSupportedException(
                $"The gateway for session {SessionId} does not advertise " +
                $"'{GatewayCapabilities.StreamEventsAttachedAck}'; it cannot acknowledge an event-stream attach.");
        }

        // Passes a factory rather than an open stream, so OpenAsync decides when to start the
        // stream and which token to give it. emitStreamAttached is always true on this path.
        return await MxGatewayEventStream.OpenAsync(
                token => StreamEventsAsync(afterWorkerSequence, emitStreamAttached: true, token),
                SessionId,
                attachTimeout,
                cancellationToken)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Binds to StreamEventsAsync(ulong, CancellationToken), so the stream_attached flag stays
    /// false.
    /// </summary>
    public IAsyncEnumerable<MxEventStreamItem> StreamEventItemsAsync(
        ulong afterWorkerSequence = 0,
        CancellationToken cancellationToken = default)
    {
        return StreamEventsAsync(afterWorkerSequence, cancellationToken).AsStreamItemsAsync(cancellationToken);
    }

    /// <summary>
    /// Closes with no cancellation token, so disposal waits for the close lock and for the reply.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        try
        {
            // Gateway, object-disposed and gRPC failures during the close are swallowed, so
            // disposal completes. Any other exception type propagates after the finally block has
            // run.
            await CloseAsync().ConfigureAwait(false);
        }
        catch (Exception ex) when (
            ex is MxGatewayException or
                ObjectDisposedException or
                Grpc.Core.RpcException)
        {
        }
        finally
        {
            // Runs whether or not the close succeeded. Afterwards CloseAsync works only through
            // its cached-reply fast path.
            _closeLock.Dispose();
        }
    }

    /// <summary>
    /// Every typed and Raw command goes through here. The session id comes from the open reply, and
    /// each call gets a new correlation id of 32 hex digits (Guid format N, no hyphens). Nothing
    /// here checks _closeReply, so commands sent after CloseAsync still carry the old session id.
    /// </summary>
    private Task<MxCommandReply> InvokeCommandAsync(MxCommand command, CancellationToken cancellationToken)
    {
        var request = new MxCommandRequest
        {
            SessionId = SessionId,
            ClientCorrelationId = Guid.NewGuid().ToString("N"),
            Command = command
        };

        return _client.InvokeAsync(request, cancellationToken);
    }
}
