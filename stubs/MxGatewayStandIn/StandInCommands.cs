// Stand-in for the MxGateway service: carries out each MXAccess command against the in-memory tags.
using System.Collections;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace MxGatewayStandIn;

/// <summary>Runs under <see cref="GatewayState.Gate"/>.</summary>
public sealed class StandInCommands(GatewayState state, StandInSession session)
{
    /// <summary>E_FAIL, the HRESULT of every refusal.</summary>
    private const int Failed = unchecked((int)0x80004005);

    public MxCommandReply Execute(MxCommandRequest request)
    {
        var command = request.Command ?? new MxCommand();
        var reply = new MxCommandReply
        {
            SessionId = session.Id,
            CorrelationId = request.ClientCorrelationId,
            Kind = command.Kind,
            ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.Ok }
        };

        try
        {
            if (command.PayloadCase.ToString() != command.Kind.ToString() || !Run(command, reply))
            {
                reply.ProtocolStatus = new ProtocolStatus
                {
                    Code = ProtocolStatusCode.InvalidRequest,
                    Message = $"The stand-in does not serve {command.Kind} with a {command.PayloadCase} payload."
                };
            }
        }
        catch (Refusal refusal)
        {
            reply.ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.MxaccessFailure, Message = "MXAccess refused the command." };
            reply.Hresult = Failed;
            reply.Statuses.Add(refusal.Status);
        }

        return reply;
    }

    private bool Run(MxCommand command, MxCommandReply reply)
    {
        switch (command.Kind)
        {
            case MxCommandKind.Register:
                var serverHandle = session.NextHandle();
                session.Registrations[serverHandle] = command.Register.ClientName;
                reply.Register = new RegisterReply { ServerHandle = serverHandle };
                break;
            case MxCommandKind.Unregister:
                RequireServer(command.Unregister.ServerHandle);
                foreach (var itemHandle in session.Items.Where(item => item.Value.ServerHandle == command.Unregister.ServerHandle).Select(item => item.Key).ToArray())
                {
                    session.Items.Remove(itemHandle);
                }

                session.Registrations.Remove(command.Unregister.ServerHandle);
                break;
            case MxCommandKind.AddItem:
                reply.AddItem = new AddItemReply { ItemHandle = AddItem(command.AddItem.ServerHandle, command.AddItem.ItemDefinition) };
                break;
            case MxCommandKind.AddItem2:
                reply.AddItem2 = new AddItem2Reply { ItemHandle = AddItem(command.AddItem2.ServerHandle, command.AddItem2.ItemDefinition) };
                break;
            case MxCommandKind.AddBufferedItem:
                reply.AddBufferedItem = new AddBufferedItemReply
                {
                    ItemHandle = AddItem(command.AddBufferedItem.ServerHandle, command.AddBufferedItem.ItemDefinition)
                };
                break;
            case MxCommandKind.RemoveItem:
                RequireItem(command.RemoveItem.ServerHandle, command.RemoveItem.ItemHandle);
                session.Items.Remove(command.RemoveItem.ItemHandle);
                break;
            case MxCommandKind.Advise:
                Advise(command.Advise.ServerHandle, command.Advise.ItemHandle);
                break;
            case MxCommandKind.AdviseSupervisory:
                Advise(command.AdviseSupervisory.ServerHandle, command.AdviseSupervisory.ItemHandle);
                break;
            case MxCommandKind.UnAdvise:
                RequireItem(command.UnAdvise.ServerHandle, command.UnAdvise.ItemHandle).Advised = false;
                break;
            case MxCommandKind.SetBufferedUpdateInterval:
                RequireServer(command.SetBufferedUpdateInterval.ServerHandle);
                session.BufferedUpdateIntervals[command.SetBufferedUpdateInterval.ServerHandle] =
                    command.SetBufferedUpdateInterval.UpdateIntervalMilliseconds;
                break;
            case MxCommandKind.Suspend:
                RequireItem(command.Suspend.ServerHandle, command.Suspend.ItemHandle).Suspended = true;
                reply.Suspend = new SuspendReply { Status = GatewayState.OkStatus() };
                break;
            case MxCommandKind.Activate:
                RequireItem(command.Activate.ServerHandle, command.Activate.ItemHandle).Suspended = false;
                reply.Activate = new ActivateReply { Status = GatewayState.OkStatus() };
                break;
            case MxCommandKind.Write:
                Write(command.Write.ServerHandle, command.Write.ItemHandle, command.Write.Value, null);
                break;
            case MxCommandKind.Write2:
                Write(command.Write2.ServerHandle, command.Write2.ItemHandle, command.Write2.Value, command.Write2.TimestampValue);
                break;
            case MxCommandKind.WriteSecured:
                RequireUser(command.WriteSecured.CurrentUserId, command.WriteSecured.Value);
                Write(command.WriteSecured.ServerHandle, command.WriteSecured.ItemHandle, command.WriteSecured.Value, null);
                break;
            case MxCommandKind.WriteSecured2:
                RequireUser(command.WriteSecured2.CurrentUserId, command.WriteSecured2.Value);
                Write(command.WriteSecured2.ServerHandle, command.WriteSecured2.ItemHandle, command.WriteSecured2.Value, command.WriteSecured2.TimestampValue);
                break;
            case MxCommandKind.AuthenticateUser:
                reply.AuthenticateUser = new AuthenticateUserReply { UserId = Authenticate(command.AuthenticateUser) };
                break;
            case MxCommandKind.ArchestraUserToId:
                RequireServer(command.ArchestraUserToId.ServerHandle);
                var guid = command.ArchestraUserToId.UserIdGuid;
                reply.ArchestraUserToId = new ArchestrAUserToIdReply
                {
                    UserId = state.Model.Users.FirstOrDefault(user => string.Equals(user.Guid, guid, StringComparison.OrdinalIgnoreCase))?.Id
                             ?? throw new Refusal($"No user has the guid '{guid}'.", MxStatusCategory.SecurityError)
                };
                break;
            case MxCommandKind.AddItemBulk:
                reply.AddItemBulk = Subscribe(command.AddItemBulk.ServerHandle, command.AddItemBulk.TagAddresses, advise: false);
                break;
            case MxCommandKind.SubscribeBulk:
                reply.SubscribeBulk = Subscribe(command.SubscribeBulk.ServerHandle, command.SubscribeBulk.TagAddresses, advise: true);
                break;
            case MxCommandKind.AdviseItemBulk:
                reply.AdviseItemBulk = ForEachItem(command.AdviseItemBulk.ServerHandle, command.AdviseItemBulk.ItemHandles, Advise);
                break;
            case MxCommandKind.UnAdviseItemBulk:
                reply.UnAdviseItemBulk = ForEachItem(command.UnAdviseItemBulk.ServerHandle, command.UnAdviseItemBulk.ItemHandles,
                    (server, item) => RequireItem(server, item).Advised = false);
                break;
            case MxCommandKind.RemoveItemBulk:
                reply.RemoveItemBulk = ForEachItem(command.RemoveItemBulk.ServerHandle, command.RemoveItemBulk.ItemHandles, RemoveItem);
                break;
            case MxCommandKind.UnsubscribeBulk:
                reply.UnsubscribeBulk = ForEachItem(command.UnsubscribeBulk.ServerHandle, command.UnsubscribeBulk.ItemHandles, RemoveItem);
                break;
            case MxCommandKind.WriteBulk:
                reply.WriteBulk = WriteEach(command.WriteBulk.ServerHandle, command.WriteBulk.Entries,
                    entry => (entry.ItemHandle, entry.Value, null, null));
                break;
            case MxCommandKind.Write2Bulk:
                reply.Write2Bulk = WriteEach(command.Write2Bulk.ServerHandle, command.Write2Bulk.Entries,
                    entry => (entry.ItemHandle, entry.Value, entry.TimestampValue, null));
                break;
            case MxCommandKind.WriteSecuredBulk:
                reply.WriteSecuredBulk = WriteEach(command.WriteSecuredBulk.ServerHandle, command.WriteSecuredBulk.Entries,
                    entry => (entry.ItemHandle, entry.Value, null, entry.CurrentUserId));
                break;
            case MxCommandKind.WriteSecured2Bulk:
                reply.WriteSecured2Bulk = WriteEach(command.WriteSecured2Bulk.ServerHandle, command.WriteSecured2Bulk.Entries,
                    entry => (entry.ItemHandle, entry.Value, entry.TimestampValue, entry.CurrentUserId));
                break;
            case MxCommandKind.ReadBulk:
                reply.ReadBulk = Read(command.ReadBulk);
                break;
            case MxCommandKind.Ping:
                reply.ReturnValue = new MxValue { DataType = MxDataType.String, StringValue = command.Ping.Message };
                break;
            case MxCommandKind.GetSessionState:
                reply.SessionState = new SessionStateReply { State = SessionState.Ready };
                break;
            case MxCommandKind.GetWorkerInfo:
                reply.WorkerInfo = new WorkerInfoReply { WorkerProcessId = Environment.ProcessId, WorkerVersion = "stand-in" };
                break;
            case MxCommandKind.DrainEvents:
                reply.DrainEvents = new DrainEventsReply { Events = { session.Drain(command.DrainEvents.MaxEvents) } };
                break;
            default:
                return false;
        }

        return true;
    }

    private void RequireServer(int serverHandle)
    {
        if (!session.Registrations.ContainsKey(serverHandle))
        {
            throw new Refusal($"Server handle {serverHandle} is not registered.");
        }
    }

    private StandInItem RequireItem(int serverHandle, int itemHandle)
    {
        RequireServer(serverHandle);
        return session.Items.TryGetValue(itemHandle, out var item) && item.ServerHandle == serverHandle
            ? item
            : throw new Refusal($"Item handle {itemHandle} is not an item of server handle {serverHandle}.");
    }

    private int AddItem(int serverHandle, string tag)
    {
        RequireServer(serverHandle);
        if (!state.Tags.ContainsKey(tag))
        {
            throw new Refusal($"The tag '{tag}' does not exist.");
        }

        var itemHandle = session.NextHandle();
        session.Items[itemHandle] = new StandInItem(serverHandle, tag);
        return itemHandle;
    }

    private void RemoveItem(int serverHandle, int itemHandle)
    {
        RequireItem(serverHandle, itemHandle);
        session.Items.Remove(itemHandle);
    }

    /// <summary>An advised item is sent its current value at once.</summary>
    private void Advise(int serverHandle, int itemHandle)
    {
        var item = RequireItem(serverHandle, itemHandle);
        item.Advised = true;
        session.Publish(GatewayState.DataChange(item, itemHandle, state.Tags[item.Tag]));
    }

    private void RequireUser(int userId, MxValue value)
    {
        if (!session.AuthenticatedUsers.Contains(userId))
        {
            throw new Refusal(
                $"The secured write of '{Text(value)}' was refused: user {userId} is not authenticated in this session.",
                MxStatusCategory.SecurityError);
        }
    }

    private int Authenticate(AuthenticateUserCommand command)
    {
        RequireServer(command.ServerHandle);
        var user = state.Model.Users.FirstOrDefault(candidate =>
                       string.Equals(candidate.Name, command.VerifyUser, StringComparison.OrdinalIgnoreCase)
                       && candidate.Password == command.VerifyUserPassword)
                   ?? throw new Refusal(
                       $"User '{command.VerifyUser}' with password '{command.VerifyUserPassword}' was not authenticated.",
                       MxStatusCategory.SecurityError);
        session.AuthenticatedUsers.Add(user.Id);
        return user.Id;
    }

    private void Write(int serverHandle, int itemHandle, MxValue value, MxValue? timestampValue)
    {
        var item = RequireItem(serverHandle, itemHandle);
        var tag = state.Tags[item.Tag];
        var written = value.SparseArrayValue is { } sparse ? WriteElements(tag.Value, sparse, item.Tag) : value;
        state.SetTag(item.Tag, written, timestampValue?.TimestampValue ?? Timestamp.FromDateTime(DateTime.UtcNow));
        session.Publish(new MxEvent
        {
            Family = MxEventFamily.OnWriteComplete,
            ServerHandle = serverHandle,
            ItemHandle = itemHandle,
            Quality = GatewayState.GoodQuality,
            SourceTimestamp = tag.Time,
            Statuses = { GatewayState.OkStatus() },
            OnWriteComplete = new OnWriteCompleteEvent()
        });
    }

    /// <summary>Sets the given elements of the tag's array, which keeps its length and type.</summary>
    private static MxValue WriteElements(MxValue current, MxSparseArray sparse, string tag)
    {
        if (current.ArrayValue is not { } array || array.ElementDataType != sparse.ElementDataType)
        {
            throw new Refusal($"The tag '{tag}' is not an array of {sparse.ElementDataType}.");
        }

        var result = current.Clone();
        var typedArray = (IMessage)MxArray.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(result.ArrayValue)
            .Accessor.GetValue(result.ArrayValue);
        var values = (IList)typedArray.Descriptor.FindFieldByName("values").Accessor.GetValue(typedArray);
        var elementType = values.GetType().GetGenericArguments()[0];
        foreach (var element in sparse.Elements)
        {
            if (element.Index >= values.Count)
            {
                throw new Refusal($"Index {element.Index} is outside the {values.Count} elements of '{tag}'.");
            }

            var elementValue = element.Value is null
                ? null
                : MxValue.Descriptor.Oneofs[0].Accessor.GetCaseFieldDescriptor(element.Value)?.Accessor.GetValue(element.Value);
            if (elementValue?.GetType() != elementType)
            {
                throw new Refusal($"Element {element.Index} of the write to '{tag}' holds no {sparse.ElementDataType} value.");
            }

            values[(int)element.Index] = elementValue;
        }

        return result;
    }

    private BulkSubscribeReply Subscribe(int serverHandle, IEnumerable<string> tags, bool advise)
    {
        var reply = new BulkSubscribeReply();
        foreach (var tag in tags)
        {
            var result = new SubscribeResult { ServerHandle = serverHandle, TagAddress = tag };
            try
            {
                result.ItemHandle = AddItem(serverHandle, tag);
                if (advise)
                {
                    Advise(serverHandle, result.ItemHandle);
                }

                result.WasSuccessful = true;
            }
            catch (Refusal refusal)
            {
                result.ErrorMessage = refusal.Message;
            }

            reply.Results.Add(result);
        }

        return reply;
    }

    private BulkSubscribeReply ForEachItem(int serverHandle, IEnumerable<int> itemHandles, Action<int, int> action)
    {
        var reply = new BulkSubscribeReply();
        foreach (var itemHandle in itemHandles)
        {
            var result = new SubscribeResult { ServerHandle = serverHandle, ItemHandle = itemHandle };
            try
            {
                result.TagAddress = RequireItem(serverHandle, itemHandle).Tag;
                action(serverHandle, itemHandle);
                result.WasSuccessful = true;
            }
            catch (Refusal refusal)
            {
                result.ErrorMessage = refusal.Message;
            }

            reply.Results.Add(result);
        }

        return reply;
    }

    /// <summary>A secured entry names the user whose sign-in it needs.</summary>
    private BulkWriteReply WriteEach<TEntry>(
        int serverHandle,
        IEnumerable<TEntry> entries,
        Func<TEntry, (int ItemHandle, MxValue Value, MxValue? Timestamp, int? UserId)> read)
    {
        var reply = new BulkWriteReply();
        foreach (var entry in entries)
        {
            var (itemHandle, value, timestamp, userId) = read(entry);
            var result = new BulkWriteResult { ServerHandle = serverHandle, ItemHandle = itemHandle };
            try
            {
                if (userId is not null)
                {
                    RequireUser(userId.Value, value);
                }

                Write(serverHandle, itemHandle, value, timestamp);
                result.WasSuccessful = true;
                result.Hresult = 0;
            }
            catch (Refusal refusal)
            {
                result.Hresult = Failed;
                result.Statuses.Add(refusal.Status);
                result.ErrorMessage = refusal.Message;
            }

            reply.Results.Add(result);
        }

        return reply;
    }

    private BulkReadReply Read(ReadBulkCommand command)
    {
        RequireServer(command.ServerHandle);
        var reply = new BulkReadReply();
        foreach (var address in command.TagAddresses)
        {
            var result = new BulkReadResult { ServerHandle = command.ServerHandle, TagAddress = address };
            if (state.Tags.TryGetValue(address, out var tag))
            {
                result.WasSuccessful = true;
                result.ItemHandle = session.Items.FirstOrDefault(item =>
                    item.Value.ServerHandle == command.ServerHandle
                    && string.Equals(item.Value.Tag, address, StringComparison.OrdinalIgnoreCase)).Key;
                result.Value = tag.Value.Clone();
                result.Quality = GatewayState.GoodQuality;
                result.SourceTimestamp = tag.Time;
                result.Statuses.Add(GatewayState.OkStatus());
            }
            else
            {
                result.ErrorMessage = $"The tag '{address}' does not exist.";
            }

            reply.Results.Add(result);
        }

        return reply;
    }

    private static string Text(MxValue value) =>
        value.KindCase == MxValue.KindOneofCase.StringValue ? value.StringValue : value.ToString();

    private sealed class Refusal(string message, MxStatusCategory category = MxStatusCategory.ConfigurationError)
        : Exception(message)
    {
        public MxStatusProxy Status { get; } = new()
        {
            Success = 0,
            Category = category,
            DetectedBy = MxStatusSource.RespondingLmx,
            DiagnosticText = message
        };
    }
}
