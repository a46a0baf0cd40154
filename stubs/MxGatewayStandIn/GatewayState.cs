// Stand-in for the MxGateway service: the sessions, tag values and alarms it holds in memory.
using System.Text.Json;
using System.Threading.Channels;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace MxGatewayStandIn;

public sealed class GatewayState
{
    /// <summary>OPC-style good quality.</summary>
    public const int GoodQuality = 192;

    private readonly Dictionary<string, StandInSession> _sessions = [];
    private readonly List<Channel<AlarmFeedMessage>> _alarmFeeds = [];
    private DateTime _modelWrittenAt;

    public GatewayState(StandInSettings settings, PlantModel model)
    {
        Settings = settings;
        Model = model;
        _modelWrittenAt = File.GetLastWriteTimeUtc(settings.PlantModelPath);
        var loaded = Timestamp.FromDateTime(DateTime.UtcNow);
        foreach (var (address, value) in model.Tags())
        {
            Tags[address] = new TagValue { Value = value, Time = loaded };
        }

        Alarms = model.Alarms.Select(alarm => new ActiveAlarmSnapshot
        {
            AlarmFullReference = alarm.Reference,
            SourceObjectReference = alarm.Source,
            AlarmTypeName = alarm.Type,
            Severity = alarm.Severity,
            Category = alarm.Category,
            Description = alarm.Description,
            CurrentState = AlarmConditionState.Active,
            OriginalRaiseTimestamp = loaded,
            LastTransitionTimestamp = loaded
        }).ToList();
    }

    /// <summary>One lock guards every session, tag and alarm.</summary>
    public object Gate { get; } = new();

    public StandInSettings Settings { get; }

    public PlantModel Model { get; private set; }

    /// <summary>False while the plant model file, rewritten, can't be read.</summary>
    public bool ModelLoaded { get; private set; } = true;

    public Dictionary<string, TagValue> Tags { get; } = new(StringComparer.OrdinalIgnoreCase);

    public List<ActiveAlarmSnapshot> Alarms { get; }

    /// <summary>The plant model, read again when its file has been rewritten since.</summary>
    public PlantModel CurrentModel()
    {
        lock (Gate)
        {
            var writtenAt = File.GetLastWriteTimeUtc(Settings.PlantModelPath);
            if (writtenAt != _modelWrittenAt)
            {
                try
                {
                    Model = PlantModel.Load(Settings.PlantModelPath);
                    ModelLoaded = true;
                    _modelWrittenAt = writtenAt;
                }
                catch (Exception exception) when (exception is IOException or JsonException or InvalidDataException)
                {
                    ModelLoaded = false;
                }
            }

            return Model;
        }
    }

    public StandInSession Open()
    {
        var session = new StandInSession(Guid.NewGuid().ToString("N"), Settings.EventBufferCapacity);
        lock (Gate)
        {
            _sessions[session.Id] = session;
        }

        return session;
    }

    /// <summary>Call under <see cref="Gate"/>; an unknown session fails the call with NotFound.</summary>
    public StandInSession Find(string sessionId) =>
        _sessions.TryGetValue(sessionId, out var session)
            ? session
            : throw new RpcException(new Status(StatusCode.NotFound, $"Session '{sessionId}' is not open."));

    public void Close(StandInSession session)
    {
        _sessions.Remove(session.Id);
        session.Close();
    }

    /// <summary>A session takes one event subscriber at a time.</summary>
    public StandInSession AttachSubscriber(string sessionId)
    {
        lock (Gate)
        {
            var session = Find(sessionId);
            if (session.HasSubscriber)
            {
                throw new RpcException(
                    new Status(StatusCode.ResourceExhausted, $"Session '{sessionId}' already has an event stream."),
                    new Metadata { { ResourceExhaustedReasons.TrailerKey, ResourceExhaustedReasons.SubscriberAlreadyActive } });
            }

            session.HasSubscriber = true;
            return session;
        }
    }

    /// <summary>Call under <see cref="Gate"/>: sets the tag and tells every advised item of it.</summary>
    public void SetTag(string address, MxValue value, Timestamp time)
    {
        var tag = Tags[address];
        tag.Value = value;
        tag.Time = time;
        foreach (var session in _sessions.Values)
        {
            foreach (var (itemHandle, item) in session.Items)
            {
                if (item.Advised && !item.Suspended && string.Equals(item.Tag, address, StringComparison.OrdinalIgnoreCase))
                {
                    session.Publish(DataChange(item, itemHandle, tag));
                }
            }
        }
    }

    public static MxEvent DataChange(StandInItem item, int itemHandle, TagValue tag) => new()
    {
        Family = MxEventFamily.OnDataChange,
        ServerHandle = item.ServerHandle,
        ItemHandle = itemHandle,
        Value = tag.Value.Clone(),
        Quality = GoodQuality,
        SourceTimestamp = tag.Time,
        Statuses = { OkStatus() },
        OnDataChange = new OnDataChangeEvent()
    };

    public static MxStatusProxy OkStatus() => new()
    {
        Success = 1,
        Category = MxStatusCategory.Ok,
        DetectedBy = MxStatusSource.RespondingLmx
    };

    /// <summary>Call under <see cref="Gate"/>: the active alarms now, and the feed of later transitions.</summary>
    public (ActiveAlarmSnapshot[] Active, ChannelReader<AlarmFeedMessage> Feed) SubscribeAlarms(string prefix)
    {
        var feed = Channel.CreateUnbounded<AlarmFeedMessage>();
        _alarmFeeds.Add(feed);
        return (ActiveAlarms(prefix), feed.Reader);
    }

    public void UnsubscribeAlarms(ChannelReader<AlarmFeedMessage> feed)
    {
        lock (Gate)
        {
            _alarmFeeds.RemoveAll(channel => channel.Reader == feed);
        }
    }

    /// <summary>Call under <see cref="Gate"/>.</summary>
    public ActiveAlarmSnapshot[] ActiveAlarms(string prefix) =>
        Alarms.Where(alarm => alarm.CurrentState is AlarmConditionState.Active or AlarmConditionState.ActiveAcked
                && alarm.AlarmFullReference.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            .Select(alarm => alarm.Clone())
            .ToArray();

    /// <summary>Call under <see cref="Gate"/>: marks the alarm acknowledged and tells every feed.</summary>
    public void Acknowledge(ActiveAlarmSnapshot alarm, string user, string comment)
    {
        alarm.CurrentState = AlarmConditionState.ActiveAcked;
        alarm.OperatorUser = user;
        alarm.OperatorComment = comment;
        alarm.LastTransitionTimestamp = Timestamp.FromDateTime(DateTime.UtcNow);
        var transition = new AlarmFeedMessage
        {
            Transition = new OnAlarmTransitionEvent
            {
                AlarmFullReference = alarm.AlarmFullReference,
                SourceObjectReference = alarm.SourceObjectReference,
                AlarmTypeName = alarm.AlarmTypeName,
                TransitionKind = AlarmTransitionKind.Acknowledge,
                Severity = alarm.Severity,
                OriginalRaiseTimestamp = alarm.OriginalRaiseTimestamp,
                TransitionTimestamp = alarm.LastTransitionTimestamp,
                OperatorUser = user,
                OperatorComment = comment,
                Category = alarm.Category,
                Description = alarm.Description
            }
        };
        foreach (var feed in _alarmFeeds)
        {
            feed.Writer.TryWrite(transition);
        }
    }
}

public sealed class TagValue
{
    public required MxValue Value { get; set; }

    public required Timestamp Time { get; set; }
}
