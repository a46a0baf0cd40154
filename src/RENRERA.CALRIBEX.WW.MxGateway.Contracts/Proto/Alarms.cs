/*
 * Declares the protobuf enums for alarm provider modes and alarm transition kinds. The number of
 * each member is what is encoded on the wire, and its OriginalName attribute keeps the proto name
 * that Google.Protobuf uses for reflection and JSON.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

  #region Enums
  public enum AlarmProviderMode {
    /// <summary>
    /// Zero is the proto3 default, so a field that is never set reads back as Unspecified rather
    /// than as a real mode.
    /// </summary>
    [pbr::OriginalName("ALARM_PROVIDER_MODE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("ALARM_PROVIDER_MODE_ALARMMGR")] Alarmmgr = 1,
    [pbr::OriginalName("ALARM_PROVIDER_MODE_SUBTAG")] Subtag = 2,
  }

  /// <summary>
  /// Changing these numbers would make messages encoded with the old numbers decode to different
  /// kinds.
  /// </summary>
  public enum AlarmTransitionKind {
    [pbr::OriginalName("ALARM_TRANSITION_KIND_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("ALARM_TRANSITION_KIND_RAISE")] Raise = 1,
    [pbr::OriginalName("ALARM_TRANSITION_KIND_ACKNOWLEDGE")] Acknowledge = 2,
    [pbr::OriginalName("ALARM_TRANSITION_KIND_CLEAR")] Clear = 3,
    [pbr::OriginalName("ALARM_TRANSITION_KIND_RETRIGGER")] Retrigger = 4,
  }
  #endregion

}

#endregion Designer generated code
