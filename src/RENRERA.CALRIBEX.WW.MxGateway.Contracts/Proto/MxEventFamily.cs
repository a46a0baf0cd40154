/*
 * Enumerates the protobuf event families, from data changes and write completions to alarm
 * transitions and provider-mode changes. Each number is written to the wire, and OriginalName
 * keeps the proto name for reflection and JSON.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

  #region Enums
  public enum MxEventFamily {
    /// <summary>
    /// Zero is the proto3 default, so an unset family field decodes as Unspecified.
    /// </summary>
    [pbr::OriginalName("MX_EVENT_FAMILY_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_EVENT_FAMILY_ON_DATA_CHANGE")] OnDataChange = 1,
    [pbr::OriginalName("MX_EVENT_FAMILY_ON_WRITE_COMPLETE")] OnWriteComplete = 2,
    [pbr::OriginalName("MX_EVENT_FAMILY_OPERATION_COMPLETE")] OperationComplete = 3,
    [pbr::OriginalName("MX_EVENT_FAMILY_ON_BUFFERED_DATA_CHANGE")] OnBufferedDataChange = 4,
    /// <summary>
    /// A number not listed here is kept as that integer in the enum field rather than rejected,
    /// since proto3 enums are open.
    /// </summary>
    [pbr::OriginalName("MX_EVENT_FAMILY_ON_ALARM_TRANSITION")] OnAlarmTransition = 5,
    [pbr::OriginalName("MX_EVENT_FAMILY_ON_ALARM_PROVIDER_MODE_CHANGED")] OnAlarmProviderModeChanged = 6,
  }

  #endregion

}

#endregion Designer generated code
