#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

  #region Enums
  /// <summary>
  /// There are ten states, numbered 0 to 9. Their numbers do not line up with WorkerState
  /// (Handshaking is 4 here and 2 there), so session and worker states are mapped by name, not by
  /// integer.
  /// </summary>
  public enum SessionState {
    [pbr::OriginalName("SESSION_STATE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("SESSION_STATE_CREATING")] Creating = 1,
    [pbr::OriginalName("SESSION_STATE_STARTING_WORKER")] StartingWorker = 2,
    [pbr::OriginalName("SESSION_STATE_WAITING_FOR_PIPE")] WaitingForPipe = 3,
    [pbr::OriginalName("SESSION_STATE_HANDSHAKING")] Handshaking = 4,
    [pbr::OriginalName("SESSION_STATE_INITIALIZING_WORKER")] InitializingWorker = 5,
    [pbr::OriginalName("SESSION_STATE_READY")] Ready = 6,
    [pbr::OriginalName("SESSION_STATE_CLOSING")] Closing = 7,
    [pbr::OriginalName("SESSION_STATE_CLOSED")] Closed = 8,
    [pbr::OriginalName("SESSION_STATE_FAULTED")] Faulted = 9,
  }

  /// <summary>
  /// Unspecified (0) and Unknown (1) are different values. An unset field decodes as Unspecified,
  /// while Unknown appears only when a sender sets it explicitly. A check that treats both as
  /// having no known type has to test for each.
  /// </summary>
  public enum MxDataType {
    [pbr::OriginalName("MX_DATA_TYPE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_DATA_TYPE_UNKNOWN")] Unknown = 1,
    [pbr::OriginalName("MX_DATA_TYPE_NO_DATA")] NoData = 2,
    [pbr::OriginalName("MX_DATA_TYPE_BOOLEAN")] Boolean = 3,
    [pbr::OriginalName("MX_DATA_TYPE_INTEGER")] Integer = 4,
    [pbr::OriginalName("MX_DATA_TYPE_FLOAT")] Float = 5,
    [pbr::OriginalName("MX_DATA_TYPE_DOUBLE")] Double = 6,
    [pbr::OriginalName("MX_DATA_TYPE_STRING")] String = 7,
    [pbr::OriginalName("MX_DATA_TYPE_TIME")] Time = 8,
    [pbr::OriginalName("MX_DATA_TYPE_ELAPSED_TIME")] ElapsedTime = 9,
    [pbr::OriginalName("MX_DATA_TYPE_REFERENCE_TYPE")] ReferenceType = 10,
    [pbr::OriginalName("MX_DATA_TYPE_STATUS_TYPE")] StatusType = 11,
    [pbr::OriginalName("MX_DATA_TYPE_ENUM")] Enum = 12,
    [pbr::OriginalName("MX_DATA_TYPE_SECURITY_CLASSIFICATION_ENUM")] SecurityClassificationEnum = 13,
    [pbr::OriginalName("MX_DATA_TYPE_DATA_QUALITY_TYPE")] DataQualityType = 14,
    [pbr::OriginalName("MX_DATA_TYPE_QUALIFIED_ENUM")] QualifiedEnum = 15,
    [pbr::OriginalName("MX_DATA_TYPE_QUALIFIED_STRUCT")] QualifiedStruct = 16,
    [pbr::OriginalName("MX_DATA_TYPE_INTERNATIONALIZED_STRING")] InternationalizedString = 17,
    [pbr::OriginalName("MX_DATA_TYPE_BIG_STRING")] BigString = 18,
    /// <summary>
    /// End (19) is the highest declared number, and protobuf gives it no special meaning. Any
    /// larger number received decodes as a raw integer with no member.
    /// </summary>
    [pbr::OriginalName("MX_DATA_TYPE_END")] End = 19,
  }

  /// <summary>
  /// Ok is 1, not 0, so a status whose code was never set reads as Unspecified rather than as
  /// success. A success test must compare with Ok, not with the default value.
  /// </summary>
  public enum ProtocolStatusCode {
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_OK")] Ok = 1,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_INVALID_REQUEST")] InvalidRequest = 2,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_SESSION_NOT_FOUND")] SessionNotFound = 3,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_SESSION_NOT_READY")] SessionNotReady = 4,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_WORKER_UNAVAILABLE")] WorkerUnavailable = 5,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_TIMEOUT")] Timeout = 6,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_CANCELED")] Canceled = 7,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_PROTOCOL_VIOLATION")] ProtocolViolation = 8,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_MXACCESS_FAILURE")] MxaccessFailure = 9,
  }

  /// <summary>
  /// This follows the same pattern as MxDataType: Unspecified marks an unset field, and Unknown is
  /// a separate value that a sender sets explicitly.
  /// </summary>
  public enum MxStatusSource {
    [pbr::OriginalName("MX_STATUS_SOURCE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_STATUS_SOURCE_UNKNOWN")] Unknown = 1,
    [pbr::OriginalName("MX_STATUS_SOURCE_REQUESTING_LMX")] RequestingLmx = 2,
    [pbr::OriginalName("MX_STATUS_SOURCE_RESPONDING_LMX")] RespondingLmx = 3,
    [pbr::OriginalName("MX_STATUS_SOURCE_REQUESTING_NMX")] RequestingNmx = 4,
    [pbr::OriginalName("MX_STATUS_SOURCE_RESPONDING_NMX")] RespondingNmx = 5,
    [pbr::OriginalName("MX_STATUS_SOURCE_REQUESTING_AUTOMATION_OBJECT")] RequestingAutomationObject = 6,
    [pbr::OriginalName("MX_STATUS_SOURCE_RESPONDING_AUTOMATION_OBJECT")] RespondingAutomationObject = 7,
  }

  /// <summary>
  /// MxStatusCategory.Ok is 2, while ProtocolStatusCode.Ok is 1. The two enums cannot be compared
  /// or converted by their integers, so each success check uses its own enum's Ok.
  /// </summary>
  public enum MxStatusCategory {
    [pbr::OriginalName("MX_STATUS_CATEGORY_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_STATUS_CATEGORY_UNKNOWN")] Unknown = 1,
    [pbr::OriginalName("MX_STATUS_CATEGORY_OK")] Ok = 2,
    [pbr::OriginalName("MX_STATUS_CATEGORY_PENDING")] Pending = 3,
    [pbr::OriginalName("MX_STATUS_CATEGORY_WARNING")] Warning = 4,
    [pbr::OriginalName("MX_STATUS_CATEGORY_COMMUNICATION_ERROR")] CommunicationError = 5,
    [pbr::OriginalName("MX_STATUS_CATEGORY_CONFIGURATION_ERROR")] ConfigurationError = 6,
    [pbr::OriginalName("MX_STATUS_CATEGORY_OPERATIONAL_ERROR")] OperationalError = 7,
    [pbr::OriginalName("MX_STATUS_CATEGORY_SECURITY_ERROR")] SecurityError = 8,
    [pbr::OriginalName("MX_STATUS_CATEGORY_SOFTWARE_ERROR")] SoftwareError = 9,
    /// <summary>
    /// OtherError (10) is the highest declared category. A larger number from a peer decodes with
    /// no matching member.
    /// </summary>
    [pbr::OriginalName("MX_STATUS_CATEGORY_OTHER_ERROR")] OtherError = 10,
  }
  #endregion

}

#endregion Designer generated code
