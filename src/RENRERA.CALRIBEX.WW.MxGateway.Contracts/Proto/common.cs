/*
 * Declares the protobuf enums that the gateway contracts share: the alarm provider's delivery
 * mode, which MX callback produced an event, the kind of alarm transition, and an alarm's
 * condition state. Each member's OriginalName attribute keeps the protobuf value name, which
 * Google.Protobuf reflection and JSON formatting use, while the integer is what is serialized.
 * Every enum reserves zero for Unspecified.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

#region Enums
/// <summary>The mode the currently-attached provider will use (or is using) for proactive alarm delivery.</summary>
public enum AlarmProviderMode {
  /// <summary>
  /// Zero is the proto3 default, so a mode field that was never set reads as Unspecified rather
  /// than as a real mode.
  /// </summary>
  [pbr::OriginalName("ALARM_PROVIDER_MODE_UNSPECIFIED")] Unspecified = 0,
  [pbr::OriginalName("ALARM_PROVIDER_MODE_ALARMMGR")] Alarmmgr = 1,
  [pbr::OriginalName("ALARM_PROVIDER_MODE_SUBTAG")] Subtag = 2,
}

/// <summary>Identifies which MX callback invocation produced an MxEvent.</summary>
public enum MxEventFamily {
  /// <summary>
  /// An integer that is not listed here is kept by Google.Protobuf as the raw value rather than
  /// rejected.
  /// </summary>
  [pbr::OriginalName("MX_EVENT_FAMILY_UNSPECIFIED")] Unspecified = 0,
  [pbr::OriginalName("MX_EVENT_FAMILY_ON_DATA_CHANGE")] OnDataChange = 1,
  [pbr::OriginalName("MX_EVENT_FAMILY_ON_WRITE_COMPLETE")] OnWriteComplete = 2,
  [pbr::OriginalName("MX_EVENT_FAMILY_OPERATION_COMPLETE")] OperationComplete = 3,
  [pbr::OriginalName("MX_EVENT_FAMILY_ON_BUFFERED_DATA_CHANGE")] OnBufferedDataChange = 4,
  [pbr::OriginalName("MX_EVENT_FAMILY_ON_ALARM_TRANSITION")] OnAlarmTransition = 5,
  [pbr::OriginalName("MX_EVENT_FAMILY_ON_ALARM_PROVIDER_MODE_CHANGED")] OnAlarmProviderModeChanged = 6,
}

public enum AlarmTransitionKind {
  [pbr::OriginalName("ALARM_TRANSITION_KIND_UNSPECIFIED")] Unspecified = 0,
  [pbr::OriginalName("ALARM_TRANSITION_KIND_RAISE")] Raise = 1,
  [pbr::OriginalName("ALARM_TRANSITION_KIND_ACKNOWLEDGE")] Acknowledge = 2,
  [pbr::OriginalName("ALARM_TRANSITION_KIND_CLEAR")] Clear = 3,
  [pbr::OriginalName("ALARM_TRANSITION_KIND_RETRIGGER")] Retrigger = 4,
}

public enum AlarmConditionState {
  [pbr::OriginalName("ALARM_CONDITION_STATE_UNSPECIFIED")] Unspecified = 0,
  [pbr::OriginalName("ALARM_CONDITION_STATE_ACTIVE")] Active = 1,
  [pbr::OriginalName("ALARM_CONDITION_STATE_ACTIVE_ACKED")] ActiveAcked = 2,
  [pbr::OriginalName("ALARM_CONDITION_STATE_INACTIVE")] Inactive = 3,
}
#endregion

}

#endregion Designer generated code
