#pragma warning disable 1591
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {
  #region Enums
  /// <summary>
  /// Protobuf binary encoding writes the integer, not the C# name or the OriginalName string.
  /// Changing a number therefore breaks peers built against the old value, while renaming a member
  /// does not. The OriginalName strings are used by protobuf reflection and JSON formatting.
  /// </summary>
  public enum MxCommandKind {
    /// <summary>
    /// Zero is the proto3 default, so a message whose command kind was never set reads back as
    /// Unspecified. A receiver cannot tell an omitted field from an explicit Unspecified.
    /// </summary>
    [pbr::OriginalName("MX_COMMAND_KIND_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_COMMAND_KIND_REGISTER")] Register = 1,
    [pbr::OriginalName("MX_COMMAND_KIND_UNREGISTER")] Unregister = 2,
    [pbr::OriginalName("MX_COMMAND_KIND_ADD_ITEM")] AddItem = 3,
    [pbr::OriginalName("MX_COMMAND_KIND_ADD_ITEM2")] AddItem2 = 4,
    [pbr::OriginalName("MX_COMMAND_KIND_REMOVE_ITEM")] RemoveItem = 5,
    [pbr::OriginalName("MX_COMMAND_KIND_ADVISE")] Advise = 6,
    [pbr::OriginalName("MX_COMMAND_KIND_UN_ADVISE")] UnAdvise = 7,
    [pbr::OriginalName("MX_COMMAND_KIND_ADVISE_SUPERVISORY")] AdviseSupervisory = 8,
    [pbr::OriginalName("MX_COMMAND_KIND_ADD_BUFFERED_ITEM")] AddBufferedItem = 9,
    [pbr::OriginalName("MX_COMMAND_KIND_SET_BUFFERED_UPDATE_INTERVAL")] SetBufferedUpdateInterval = 10,
    [pbr::OriginalName("MX_COMMAND_KIND_SUSPEND")] Suspend = 11,
    [pbr::OriginalName("MX_COMMAND_KIND_ACTIVATE")] Activate = 12,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE")] Write = 13,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE2")] Write2 = 14,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE_SECURED")] WriteSecured = 15,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE_SECURED2")] WriteSecured2 = 16,
    [pbr::OriginalName("MX_COMMAND_KIND_AUTHENTICATE_USER")] AuthenticateUser = 17,
    [pbr::OriginalName("MX_COMMAND_KIND_ARCHESTRA_USER_TO_ID")] ArchestraUserToId = 18,
    /// <summary>
    /// Numbers are not grouped by meaning: bulk kinds use 19 to 24 and 30 to 34, and the alarm
    /// kinds 25 to 29 sit between them. A new kind must take a number no member uses yet; reusing
    /// or shifting an existing number changes what older peers decode.
    /// </summary>
    [pbr::OriginalName("MX_COMMAND_KIND_ADD_ITEM_BULK")] AddItemBulk = 19,
    [pbr::OriginalName("MX_COMMAND_KIND_ADVISE_ITEM_BULK")] AdviseItemBulk = 20,
    [pbr::OriginalName("MX_COMMAND_KIND_REMOVE_ITEM_BULK")] RemoveItemBulk = 21,
    [pbr::OriginalName("MX_COMMAND_KIND_UN_ADVISE_ITEM_BULK")] UnAdviseItemBulk = 22,
    [pbr::OriginalName("MX_COMMAND_KIND_SUBSCRIBE_BULK")] SubscribeBulk = 23,
    [pbr::OriginalName("MX_COMMAND_KIND_UNSUBSCRIBE_BULK")] UnsubscribeBulk = 24,
    [pbr::OriginalName("MX_COMMAND_KIND_SUBSCRIBE_ALARMS")] SubscribeAlarms = 25,
    [pbr::OriginalName("MX_COMMAND_KIND_UNSUBSCRIBE_ALARMS")] UnsubscribeAlarms = 26,
    [pbr::OriginalName("MX_COMMAND_KIND_ACKNOWLEDGE_ALARM")] AcknowledgeAlarm = 27,
    [pbr::OriginalName("MX_COMMAND_KIND_QUERY_ACTIVE_ALARMS")] QueryActiveAlarms = 28,
    [pbr::OriginalName("MX_COMMAND_KIND_ACKNOWLEDGE_ALARM_BY_NAME")] AcknowledgeAlarmByName = 29,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE_BULK")] WriteBulk = 30,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE2_BULK")] Write2Bulk = 31,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE_SECURED_BULK")] WriteSecuredBulk = 32,
    [pbr::OriginalName("MX_COMMAND_KIND_WRITE_SECURED2_BULK")] WriteSecured2Bulk = 33,
    [pbr::OriginalName("MX_COMMAND_KIND_READ_BULK")] ReadBulk = 34,
    [pbr::OriginalName("MX_COMMAND_KIND_UPDATE_ALARM_WATCH_LIST")] UpdateAlarmWatchList = 35,
    /// <summary>
    /// The numbering jumps from 35 to 100, so 36 to 99 have no member. The C# protobuf runtime
    /// keeps a received number with no member as that raw integer cast to MxCommandKind. A switch
    /// over this enum therefore needs a default branch for such values.
    /// </summary>
    [pbr::OriginalName("MX_COMMAND_KIND_PING")] Ping = 100,
    [pbr::OriginalName("MX_COMMAND_KIND_GET_SESSION_STATE")] GetSessionState = 101,
    [pbr::OriginalName("MX_COMMAND_KIND_GET_WORKER_INFO")] GetWorkerInfo = 102,
    [pbr::OriginalName("MX_COMMAND_KIND_DRAIN_EVENTS")] DrainEvents = 103,
    [pbr::OriginalName("MX_COMMAND_KIND_SHUTDOWN_WORKER")] ShutdownWorker = 104,
  }

  /// <summary>
  /// Similarly named members have different numbers here and in SessionState; for example, Ready is
  /// 4 here and 6 there. Converting between the two must go member by member, never by casting the
  /// integer.
  /// </summary>
  public enum WorkerState {
    [pbr::OriginalName("WORKER_STATE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("WORKER_STATE_STARTING")] Starting = 1,
    [pbr::OriginalName("WORKER_STATE_HANDSHAKING")] Handshaking = 2,
    [pbr::OriginalName("WORKER_STATE_INITIALIZING_STA")] InitializingSta = 3,
    [pbr::OriginalName("WORKER_STATE_READY")] Ready = 4,
    [pbr::OriginalName("WORKER_STATE_EXECUTING_COMMAND")] ExecutingCommand = 5,
    [pbr::OriginalName("WORKER_STATE_SHUTTING_DOWN")] ShuttingDown = 6,
    /// <summary>
    /// Stopped and Faulted are separate values, so a test for a worker that is no longer running
    /// has to accept both.
    /// </summary>
    [pbr::OriginalName("WORKER_STATE_STOPPED")] Stopped = 7,
    [pbr::OriginalName("WORKER_STATE_FAULTED")] Faulted = 8,
  }

  /// <summary>
  /// An unset category reads as Unspecified (0), which names no failure. Only the values 1 to 11
  /// identify a particular cause.
  /// </summary>
  public enum WorkerFaultCategory {
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_INVALID_ARGUMENTS")] InvalidArguments = 1,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_GATEWAY_AUTHENTICATION_FAILED")] GatewayAuthenticationFailed = 2,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_PROTOCOL_MISMATCH")] ProtocolMismatch = 3,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_PROTOCOL_VIOLATION")] ProtocolViolation = 4,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_PIPE_DISCONNECTED")] PipeDisconnected = 5,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_MXACCESS_CREATION_FAILED")] MxaccessCreationFailed = 6,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_MXACCESS_COMMAND_FAILED")] MxaccessCommandFailed = 7,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_MXACCESS_EVENT_CONVERSION_FAILED")] MxaccessEventConversionFailed = 8,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_STA_HUNG")] StaHung = 9,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_QUEUE_OVERFLOW")] QueueOverflow = 10,
    /// <summary>
    /// This is the highest declared category. A value above 11 from a peer decodes as a raw number
    /// with no matching member.
    /// </summary>
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_SHUTDOWN_TIMEOUT")] ShutdownTimeout = 11,
  }
  #endregion

}

#endregion Designer generated code
