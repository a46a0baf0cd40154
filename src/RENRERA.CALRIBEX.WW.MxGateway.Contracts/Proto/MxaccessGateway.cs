using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

/// <summary>
/// Request for the snapshot of currently active alarm conditions within a session.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class QueryActiveAlarmsRequest : IMessage<QueryActiveAlarmsRequest>, IEquatable<QueryActiveAlarmsRequest>, IDeepCloneable<QueryActiveAlarmsRequest>, IBufferMessage
{
    private static readonly MessageParser<QueryActiveAlarmsRequest> _parser =
        new MessageParser<QueryActiveAlarmsRequest>(() => new QueryActiveAlarmsRequest());

    private UnknownFieldSet _unknownFields;

    public const int SessionIdFieldNumber = 1;
    public const int ClientCorrelationIdFieldNumber = 2;
    public const int AlarmFilterPrefixFieldNumber = 3;

    private string sessionId_ = "";
    private string clientCorrelationId_ = "";
    private string alarmFilterPrefix_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<QueryActiveAlarmsRequest> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => MxaccessGatewayReflection.Descriptor.MessageTypes[0];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public QueryActiveAlarmsRequest()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public QueryActiveAlarmsRequest(QueryActiveAlarmsRequest other) : this()
    {
        sessionId_ = other.sessionId_;
        clientCorrelationId_ = other.clientCorrelationId_;
        alarmFilterPrefix_ = other.alarmFilterPrefix_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public QueryActiveAlarmsRequest Clone() => new QueryActiveAlarmsRequest(this);

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string SessionId
    {
        get => sessionId_;
        set => sessionId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ClientCorrelationId
    {
        get => clientCorrelationId_;
        set => clientCorrelationId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string AlarmFilterPrefix
    {
        get => alarmFilterPrefix_;
        set => alarmFilterPrefix_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as QueryActiveAlarmsRequest);

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(QueryActiveAlarmsRequest other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (SessionId != other.SessionId)
        {
            return false;
        }
        if (ClientCorrelationId != other.ClientCorrelationId)
        {
            return false;
        }
        if (AlarmFilterPrefix != other.AlarmFilterPrefix)
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (SessionId.Length != 0)
        {
            hash ^= SessionId.GetHashCode();
        }
        if (ClientCorrelationId.Length != 0)
        {
            hash ^= ClientCorrelationId.GetHashCode();
        }
        if (AlarmFilterPrefix.Length != 0)
        {
            hash ^= AlarmFilterPrefix.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (SessionId.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(SessionId);
        }
        if (ClientCorrelationId.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ClientCorrelationId);
        }
        if (AlarmFilterPrefix.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(AlarmFilterPrefix);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (SessionId.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(SessionId);
        }
        if (ClientCorrelationId.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(ClientCorrelationId);
        }
        if (AlarmFilterPrefix.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(AlarmFilterPrefix);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(QueryActiveAlarmsRequest other)
    {
        if (other is null)
        {
            return;
        }
        if (other.SessionId.Length != 0)
        {
            SessionId = other.SessionId;
        }
        if (other.ClientCorrelationId.Length != 0)
        {
            ClientCorrelationId = other.ClientCorrelationId;
        }
        if (other.AlarmFilterPrefix.Length != 0)
        {
            AlarmFilterPrefix = other.AlarmFilterPrefix;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    SessionId = input.ReadString();
                    break;
                case 18:
                    ClientCorrelationId = input.ReadString();
                    break;
                case 26:
                    AlarmFilterPrefix = input.ReadString();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Request to open a gateway session against a backend.
/// </summary>
[DebuggerDisplay("{ToString(),nq}")]
public sealed class OpenSessionRequest : IMessage<OpenSessionRequest>, IEquatable<OpenSessionRequest>, IDeepCloneable<OpenSessionRequest>, IBufferMessage
{
    private static readonly MessageParser<OpenSessionRequest> _parser =
        new MessageParser<OpenSessionRequest>(() => new OpenSessionRequest());

    private UnknownFieldSet _unknownFields;

    public const int RequestedBackendFieldNumber = 1;
    public const int ClientSessionNameFieldNumber = 2;
    public const int ClientCorrelationIdFieldNumber = 3;
    public const int CommandTimeoutFieldNumber = 4;

    private Duration commandTimeout_;
    private string requestedBackend_ = "";
    private string clientSessionName_ = "";
    private string clientCorrelationId_ = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<OpenSessionRequest> Parser => _parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => MxaccessGatewayReflection.Descriptor.MessageTypes[1];

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OpenSessionRequest()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OpenSessionRequest(OpenSessionRequest other) : this()
    {
        requestedBackend_ = other.requestedBackend_;
        clientSessionName_ = other.clientSessionName_;
        clientCorrelationId_ = other.clientCorrelationId_;
        commandTimeout_ = other.commandTimeout_ != null ? other.commandTimeout_.Clone() : null;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public OpenSessionRequest Clone() => new OpenSessionRequest(this);

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string RequestedBackend
    {
        get => requestedBackend_;
        set => requestedBackend_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ClientSessionName
    {
        get => clientSessionName_;
        set => clientSessionName_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string ClientCorrelationId
    {
        get => clientCorrelationId_;
        set => clientCorrelationId_ = ProtoPreconditions.CheckNotNull(value, "value");
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public Duration CommandTimeout
    {
        get => commandTimeout_;
        set => commandTimeout_ = value;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) => Equals(other as OpenSessionRequest);

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(OpenSessionRequest other)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (RequestedBackend != other.RequestedBackend)
        {
            return false;
        }
        if (ClientSessionName != other.ClientSessionName)
        {
            return false;
        }
        if (ClientCorrelationId != other.ClientCorrelationId)
        {
            return false;
        }
        if (!object.Equals(CommandTimeout, other.CommandTimeout))
        {
            return false;
        }
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (RequestedBackend.Length != 0)
        {
            hash ^= RequestedBackend.GetHashCode();
        }
        if (ClientSessionName.Length != 0)
        {
            hash ^= ClientSessionName.GetHashCode();
        }
        if (ClientCorrelationId.Length != 0)
        {
            hash ^= ClientCorrelationId.GetHashCode();
        }
        if (commandTimeout_ != null)
        {
            hash ^= CommandTimeout.GetHashCode();
        }
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (RequestedBackend.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(RequestedBackend);
        }
        if (ClientSessionName.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(ClientSessionName);
        }
        if (ClientCorrelationId.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(ClientCorrelationId);
        }
        if (commandTimeout_ != null)
        {
            output.WriteRawTag(34);
            output.WriteMessage(CommandTimeout);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (RequestedBackend.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(RequestedBackend);
        }
        if (ClientSessionName.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(ClientSessionName);
        }
        if (ClientCorrelationId.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(ClientCorrelationId);
        }
        if (commandTimeout_ != null)
        {
            size += 1 + CodedOutputStream.ComputeMessageSize(CommandTimeout);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(OpenSessionRequest other)
    {
        if (other is null)
        {
            return;
        }
        if (other.RequestedBackend.Length != 0)
        {
            RequestedBackend = other.RequestedBackend;
        }
        if (other.ClientSessionName.Length != 0)
        {
            ClientSessionName = other.ClientSessionName;
        }
        if (other.ClientCorrelationId.Length != 0)
        {
            ClientCorrelationId = other.ClientCorrelationId;
        }
        if (other.commandTimeout_ != null)
        {
            if (commandTimeout_ == null)
            {
                CommandTimeout = new Duration();
            }
            CommandTimeout.MergeFrom(other.CommandTimeout);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                return;
            }
            switch (tag)
            {
                case 10:
                    RequestedBackend = input.ReadString();
                    break;
                case 18:
                    ClientSessionName = input.ReadString();
                    break;
                case 26:
                    ClientCorrelationId = input.ReadString();
                    break;
                case 34:
                    if (commandTimeout_ == null)
                    {
                        CommandTimeout = new Duration();
                    }
                    input.ReadMessage(CommandTimeout);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
