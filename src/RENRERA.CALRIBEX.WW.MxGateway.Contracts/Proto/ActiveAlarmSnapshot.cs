/*
 * Holds one alarm record as a protocol buffers message with sixteen numbered fields: strings, an
 * int severity, two Timestamps, two enums, two MxValue sub-messages and two flags. Values go in
 * through property setters and leave through WriteTo, which reaches InternalWriteTo and writes set
 * fields in field-number order, skipping defaults. CalculateSize mirrors that write path byte for
 * byte. Parsing goes through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, while
 * MergeFrom(ActiveAlarmSnapshot) overlays another instance. The _unknownFields set is shared by
 * all of these paths, so tags this type does not recognise survive parsing, cloning, merging and
 * writing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {
#region Messages
/// <summary>
/// The debugger display calls ToString, so a watched instance shows its JSON diagnostic text rather
/// than the type name.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class ActiveAlarmSnapshot : pb::IMessage<ActiveAlarmSnapshot>
    , pb::IBufferMessage
{
  /// <summary>
  /// A single shared parser whose factory hands out fresh empty instances; parsing fills such an
  /// instance through the MergeFrom paths below.
  /// </summary>
  private static readonly pb::MessageParser<ActiveAlarmSnapshot> _parser = new pb::MessageParser<ActiveAlarmSnapshot>(() => new ActiveAlarmSnapshot());
  /// <summary>
  /// Stays null until a parse or merge meets a tag with no matching case. Equality, hashing,
  /// sizing, writing and cloning all include it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  public static pb::MessageParser<ActiveAlarmSnapshot> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by position in the reflection class's message list, so the index
    // must match this message's place in the schema.
    get { return global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[83]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ActiveAlarmSnapshot() {
  }

  /// <summary>
  /// Scalars, enums and strings are assigned directly because they are values or immutable. The
  /// four message-typed fields are cloned, so editing the copy's nested values never touches the
  /// source.
  /// </summary>
  public ActiveAlarmSnapshot(ActiveAlarmSnapshot other) : this() {
    alarmFullReference_ = other.alarmFullReference_;
    sourceObjectReference_ = other.sourceObjectReference_;
    alarmTypeName_ = other.alarmTypeName_;
    severity_ = other.severity_;
    originalRaiseTimestamp_ = other.originalRaiseTimestamp_ != null ? other.originalRaiseTimestamp_.Clone() : null;
    currentState_ = other.currentState_;
    category_ = other.category_;
    description_ = other.description_;
    lastTransitionTimestamp_ = other.lastTransitionTimestamp_ != null ? other.lastTransitionTimestamp_.Clone() : null;
    operatorUser_ = other.operatorUser_;
    operatorComment_ = other.operatorComment_;
    currentValue_ = other.currentValue_ != null ? other.currentValue_.Clone() : null;
    limitValue_ = other.limitValue_ != null ? other.limitValue_.Clone() : null;
    degraded_ = other.degraded_;
    sourceProvider_ = other.sourceProvider_;
    fromTruncatedSnapshot_ = other.fromTruncatedSnapshot_;
    // The unknown-field set is cloned as well, which keeps unrecognised data with the copy.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public ActiveAlarmSnapshot Clone() {
    return new ActiveAlarmSnapshot(this);
  }

  public const int AlarmFullReferenceFieldNumber = 1;
  /// <summary>
  /// Unset string fields read as "" and never as null. A value of "" is treated as absent when
  /// writing, hashing and merging.
  /// </summary>
  private string alarmFullReference_ = "";
  public string AlarmFullReference {
    get { return alarmFullReference_; }
    set {
      // Assigning null throws ArgumentNullException instead of storing it. Use "" to clear the
      // field.
      alarmFullReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int SourceObjectReferenceFieldNumber = 2;
  private string sourceObjectReference_ = "";
  public string SourceObjectReference {
    get { return sourceObjectReference_; }
    set {
      sourceObjectReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int AlarmTypeNameFieldNumber = 3;
  private string alarmTypeName_ = "";
  public string AlarmTypeName {
    get { return alarmTypeName_; }
    set {
      alarmTypeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int SeverityFieldNumber = 4;
  /// <summary>
  /// Zero is the default and is never written to the wire, so a sender's explicit 0 cannot be told
  /// apart from an unset severity.
  /// </summary>
  private int severity_;
  public int Severity {
    get { return severity_; }
    set {
      severity_ = value;
    }
  }

  public const int OriginalRaiseTimestampFieldNumber = 5;
  /// <summary>
  /// Null marks the field as absent. A non-null Timestamp of all zeros still counts as present and
  /// costs two bytes on the wire: the tag plus a zero length prefix.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp originalRaiseTimestamp_;
  public global::Google.Protobuf.WellKnownTypes.Timestamp OriginalRaiseTimestamp {
    get { return originalRaiseTimestamp_; }
    set {
      originalRaiseTimestamp_ = value;
    }
  }

  public const int CurrentStateFieldNumber = 6;
  /// <summary>
  /// Unspecified is the default value and is left out of the wire form, the hash and merges.
  /// </summary>
  private global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState currentState_ = global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState.Unspecified;
  public global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState CurrentState {
    get { return currentState_; }
    set {
      currentState_ = value;
    }
  }

  public const int CategoryFieldNumber = 7;
  private string category_ = "";
  public string Category {
    get { return category_; }
    set {
      category_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int DescriptionFieldNumber = 8;
  private string description_ = "";
  public string Description {
    get { return description_; }
    set {
      description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int LastTransitionTimestampFieldNumber = 9;
  private global::Google.Protobuf.WellKnownTypes.Timestamp lastTransitionTimestamp_;
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastTransitionTimestamp {
    get { return lastTransitionTimestamp_; }
    set {
      lastTransitionTimestamp_ = value;
    }
  }

  public const int OperatorUserFieldNumber = 10;
  private string operatorUser_ = "";
  public string OperatorUser {
    get { return operatorUser_; }
    set {
      operatorUser_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int OperatorCommentFieldNumber = 11;
  private string operatorComment_ = "";
  public string OperatorComment {
    get { return operatorComment_; }
    set {
      operatorComment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int CurrentValueFieldNumber = 12;
  /// <summary>
  /// Null means absent. The setter accepts null, unlike the string setters.
  /// </summary>
  private global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue currentValue_;
  public global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue CurrentValue {
    get { return currentValue_; }
    set {
      currentValue_ = value;
    }
  }

  public const int LimitValueFieldNumber = 13;
  private global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue limitValue_;
  public global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue LimitValue {
    get { return limitValue_; }
    set {
      limitValue_ = value;
    }
  }

  public const int DegradedFieldNumber = 14;
  private bool degraded_;
  public bool Degraded {
    get { return degraded_; }
    set {
      degraded_ = value;
    }
  }

  public const int SourceProviderFieldNumber = 15;
  private global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode sourceProvider_ = global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified;
  public global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode SourceProvider {
    get { return sourceProvider_; }
    set {
      sourceProvider_ = value;
    }
  }

  public const int FromTruncatedSnapshotFieldNumber = 16;
  /// <summary>
  /// Field 16 is the first field whose tag needs two varint bytes, which is why writing and sizing
  /// treat it differently.
  /// </summary>
  private bool fromTruncatedSnapshot_;
  public bool FromTruncatedSnapshot {
    get { return fromTruncatedSnapshot_; }
    set {
      fromTruncatedSnapshot_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ActiveAlarmSnapshot);
  }

  /// <summary>
  /// Compares every field in declaration order and stops at the first difference. Unknown fields
  /// are compared last, so two instances with the same known values can still differ.
  /// </summary>
  public bool Equals(ActiveAlarmSnapshot other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (AlarmFullReference != other.AlarmFullReference) return false;
    if (SourceObjectReference != other.SourceObjectReference) return false;
    if (AlarmTypeName != other.AlarmTypeName) return false;
    if (Severity != other.Severity) return false;
    // object.Equals treats two nulls as equal and a null against a present value as unequal, so a
    // missing timestamp never throws.
    if (!object.Equals(OriginalRaiseTimestamp, other.OriginalRaiseTimestamp)) return false;
    if (CurrentState != other.CurrentState) return false;
    if (Category != other.Category) return false;
    if (Description != other.Description) return false;
    if (!object.Equals(LastTransitionTimestamp, other.LastTransitionTimestamp)) return false;
    if (OperatorUser != other.OperatorUser) return false;
    if (OperatorComment != other.OperatorComment) return false;
    if (!object.Equals(CurrentValue, other.CurrentValue)) return false;
    if (!object.Equals(LimitValue, other.LimitValue)) return false;
    if (Degraded != other.Degraded) return false;
    if (SourceProvider != other.SourceProvider) return false;
    if (FromTruncatedSnapshot != other.FromTruncatedSnapshot) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Starts at 1 and XORs in the hash of each non-default field only. Fields at their default add
  /// nothing, which keeps the hash in step with Equals.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (AlarmFullReference.Length != 0) hash ^= AlarmFullReference.GetHashCode();
    if (SourceObjectReference.Length != 0) hash ^= SourceObjectReference.GetHashCode();
    if (AlarmTypeName.Length != 0) hash ^= AlarmTypeName.GetHashCode();
    if (Severity != 0) hash ^= Severity.GetHashCode();
    if (originalRaiseTimestamp_ != null) hash ^= OriginalRaiseTimestamp.GetHashCode();
    if (CurrentState != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState.Unspecified) hash ^= CurrentState.GetHashCode();
    if (Category.Length != 0) hash ^= Category.GetHashCode();
    if (Description.Length != 0) hash ^= Description.GetHashCode();
    if (lastTransitionTimestamp_ != null) hash ^= LastTransitionTimestamp.GetHashCode();
    if (OperatorUser.Length != 0) hash ^= OperatorUser.GetHashCode();
    if (OperatorComment.Length != 0) hash ^= OperatorComment.GetHashCode();
    if (currentValue_ != null) hash ^= CurrentValue.GetHashCode();
    if (limitValue_ != null) hash ^= LimitValue.GetHashCode();
    if (Degraded != false) hash ^= Degraded.GetHashCode();
    if (SourceProvider != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) hash ^= SourceProvider.GetHashCode();
    if (FromTruncatedSnapshot != false) hash ^= FromTruncatedSnapshot.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    // Produces JSON through the library's diagnostic formatter, which is meant for logs and
    // debugging rather than for a stable wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // Hands off to the buffer-based path, which calls InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  /// <summary>
  /// Each tag byte is the field number shifted left by three, OR'd with the wire type. Fields are
  /// emitted in ascending number order, and defaults (empty string, 0, false, Unspecified, null)
  /// are skipped.
  /// </summary>
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (AlarmFullReference.Length != 0) {
      // 10 is (1 << 3) | 2: field 1 with the length-delimited wire type that strings use.
      output.WriteRawTag(10);
      output.WriteString(AlarmFullReference);
    }
    if (SourceObjectReference.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(SourceObjectReference);
    }
    if (AlarmTypeName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(AlarmTypeName);
    }
    if (Severity != 0) {
      // 32 is (4 << 3) | 0: field 4 as a varint.
      output.WriteRawTag(32);
      output.WriteInt32(Severity);
    }
    if (originalRaiseTimestamp_ != null) {
      output.WriteRawTag(42);
      // WriteMessage writes the nested message's length first and then its bytes, so the
      // sub-message's size must be computable.
      output.WriteMessage(OriginalRaiseTimestamp);
    }
    if (CurrentState != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState.Unspecified) {
      output.WriteRawTag(48);
      // The enum is written as its int value, so numbers outside the declared members go out
      // unchanged.
      output.WriteEnum((int) CurrentState);
    }
    if (Category.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Category);
    }
    if (Description.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Description);
    }
    if (lastTransitionTimestamp_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(LastTransitionTimestamp);
    }
    if (OperatorUser.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(OperatorUser);
    }
    if (OperatorComment.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(OperatorComment);
    }
    if (currentValue_ != null) {
      output.WriteRawTag(98);
      output.WriteMessage(CurrentValue);
    }
    if (limitValue_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(LimitValue);
    }
    if (Degraded != false) {
      output.WriteRawTag(112);
      output.WriteBool(Degraded);
    }
    if (SourceProvider != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) {
      output.WriteRawTag(120);
      output.WriteEnum((int) SourceProvider);
    }
    if (FromTruncatedSnapshot != false) {
      // Field 16 gives 16 << 3 = 128, and a varint of 128 takes two bytes: 128 (low seven bits
      // zero plus continuation bit) followed by 1.
      output.WriteRawTag(128, 1);
      output.WriteBool(FromTruncatedSnapshot);
    }
    if (_unknownFields != null) {
      // Unknown fields are appended after all known ones, which lets data from a newer schema
      // round-trip through this type.
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Must agree exactly with InternalWriteTo, including which defaults are skipped, because the
  /// stream relies on it to size buffers and the length prefixes of enclosing messages.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (AlarmFullReference.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmFullReference);
    }
    if (SourceObjectReference.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceObjectReference);
    }
    if (AlarmTypeName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmTypeName);
    }
    if (Severity != 0) {
      // One tag byte plus the varint length. For example, Severity 300 takes two varint bytes,
      // giving 3 in total, while any negative value takes ten.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Severity);
    }
    if (originalRaiseTimestamp_ != null) {
      // ComputeMessageSize already includes the nested length prefix, so only the one tag byte is
      // added here.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(OriginalRaiseTimestamp);
    }
    if (CurrentState != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState.Unspecified) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CurrentState);
    }
    if (Category.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Category);
    }
    if (Description.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
    }
    if (lastTransitionTimestamp_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastTransitionTimestamp);
    }
    if (OperatorUser.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorUser);
    }
    if (OperatorComment.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorComment);
    }
    if (currentValue_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CurrentValue);
    }
    if (limitValue_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LimitValue);
    }
    if (Degraded != false) {
      // One tag byte plus one byte for the encoded true.
      size += 1 + 1;
    }
    if (SourceProvider != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) SourceProvider);
    }
    if (FromTruncatedSnapshot != false) {
      // Two tag bytes for field 16 (see the write path) plus one byte for the bool.
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Overlays the other instance on this one. A null argument is ignored, and only fields the other
  /// instance has set overwrite values here, so merging never clears a field.
  /// </summary>
  public void MergeFrom(ActiveAlarmSnapshot other) {
    if (other == null) {
      return;
    }
    // An empty string in the other instance is treated as unset, so the existing value here
    // survives.
    if (other.AlarmFullReference.Length != 0) {
      AlarmFullReference = other.AlarmFullReference;
    }
    if (other.SourceObjectReference.Length != 0) {
      SourceObjectReference = other.SourceObjectReference;
    }
    if (other.AlarmTypeName.Length != 0) {
      AlarmTypeName = other.AlarmTypeName;
    }
    if (other.Severity != 0) {
      Severity = other.Severity;
    }
    // Nested timestamps are merged field by field rather than replaced. A target is created first
    // when this instance has none, so other's object is never shared.
    if (other.originalRaiseTimestamp_ != null) {
      if (originalRaiseTimestamp_ == null) {
        OriginalRaiseTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      OriginalRaiseTimestamp.MergeFrom(other.OriginalRaiseTimestamp);
    }
    if (other.CurrentState != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState.Unspecified) {
      CurrentState = other.CurrentState;
    }
    if (other.Category.Length != 0) {
      Category = other.Category;
    }
    if (other.Description.Length != 0) {
      Description = other.Description;
    }
    if (other.lastTransitionTimestamp_ != null) {
      if (lastTransitionTimestamp_ == null) {
        LastTransitionTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      LastTransitionTimestamp.MergeFrom(other.LastTransitionTimestamp);
    }
    if (other.OperatorUser.Length != 0) {
      OperatorUser = other.OperatorUser;
    }
    if (other.OperatorComment.Length != 0) {
      OperatorComment = other.OperatorComment;
    }
    if (other.currentValue_ != null) {
      if (currentValue_ == null) {
        CurrentValue = new global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue();
      }
      CurrentValue.MergeFrom(other.CurrentValue);
    }
    if (other.limitValue_ != null) {
      if (limitValue_ == null) {
        LimitValue = new global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue();
      }
      LimitValue.MergeFrom(other.LimitValue);
    }
    if (other.Degraded != false) {
      Degraded = other.Degraded;
    }
    if (other.SourceProvider != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) {
      SourceProvider = other.SourceProvider;
    }
    if (other.FromTruncatedSnapshot != false) {
      FromTruncatedSnapshot = other.FromTruncatedSnapshot;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads through the buffer-based path into InternalMergeFrom. Data already in this instance
  /// stays unless the input overwrites it.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or the current length limit, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 closes a group. Returning here hands control back to the caller that opened the
    // group.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag without a case, including a known field sent with an unexpected wire type, is
          // kept verbatim in _unknownFields rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A field that repeats in the input is simply reassigned, so the last occurrence wins
          // for strings, ints, enums and bools.
          AlarmFullReference = input.ReadString();
          break;
        }
        case 18: {
          SourceObjectReference = input.ReadString();
          break;
        }
        case 26: {
          AlarmTypeName = input.ReadString();
          break;
        }
        case 32: {
          Severity = input.ReadInt32();
          break;
        }
        case 42: {
          // A repeated occurrence of a message field merges into the existing object instead of
          // replacing it, matching MergeFrom(ActiveAlarmSnapshot).
          if (originalRaiseTimestamp_ == null) {
            OriginalRaiseTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(OriginalRaiseTimestamp);
          break;
        }
        case 48: {
          // The cast does not check the number against the declared members, so an unknown value
          // is kept as-is and is written back out unchanged.
          CurrentState = (global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmConditionState) input.ReadEnum();
          break;
        }
        case 58: {
          Category = input.ReadString();
          break;
        }
        case 66: {
          Description = input.ReadString();
          break;
        }
        case 74: {
          if (lastTransitionTimestamp_ == null) {
            LastTransitionTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(LastTransitionTimestamp);
          break;
        }
        case 82: {
          OperatorUser = input.ReadString();
          break;
        }
        case 90: {
          OperatorComment = input.ReadString();
          break;
        }
        case 98: {
          if (currentValue_ == null) {
            CurrentValue = new global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue();
          }
          input.ReadMessage(CurrentValue);
          break;
        }
        case 106: {
          if (limitValue_ == null) {
            LimitValue = new global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxValue();
          }
          input.ReadMessage(LimitValue);
          break;
        }
        case 112: {
          Degraded = input.ReadBool();
          break;
        }
        case 120: {
          SourceProvider = (global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode) input.ReadEnum();
          break;
        }
        // The decoded two-byte tag for field 16 as a varint, written on the wire as 128, 1.
        case 128: {
          FromTruncatedSnapshot = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
