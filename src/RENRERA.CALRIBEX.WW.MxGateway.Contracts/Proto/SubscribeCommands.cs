/*
 * Defines two protobuf messages with hand-written binary encoding. SubscribeBulkCommand holds an
 * int server handle and a list of tag address strings. SubscribeAlarmsCommand holds an expression
 * string, an AlarmProviderMode, a list of AlarmSubtagTarget messages, an optional
 * AlarmFailoverConfig and a flag. In each class, the public WriteTo and
 * MergeFrom(CodedInputStream) only hand off to the buffer-based InternalWriteTo and
 * InternalMergeFrom, and CalculateSize has to count exactly the bytes InternalWriteTo emits.
 * Scalars left at their default are skipped when writing, hashing and merging, and fields with
 * unrecognised tags are kept and written back out.
 */
#   pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class SubscribeBulkCommand : pb::IMessage<SubscribeBulkCommand>
    , pb::IDeepCloneable<SubscribeBulkCommand>, pb::IBufferMessage {
  /// <summary>
  /// Shared by all callers; the factory lambda gives each parse a fresh empty instance, which
  /// InternalMergeFrom then fills.
  /// </summary>
  private static readonly pb::MessageParser<SubscribeBulkCommand> _parser = new pb::MessageParser<SubscribeBulkCommand>(() => new SubscribeBulkCommand());
  /// <summary>
  /// Stays null until a field with an unrecognised tag is read. It is written after the known
  /// fields and is counted in Equals, GetHashCode and CalculateSize.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SubscribeBulkCommand> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its position in the reflection descriptor's message
    // list.
    get { return global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[30]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SubscribeBulkCommand() {
    OnConstruction();
  }

  /// <summary>
  /// No implementing part is shown. Under C# partial-method rules, an unimplemented hook and the
  /// calls to it are dropped, so construction then does nothing extra.
  /// </summary>
  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SubscribeBulkCommand(SubscribeBulkCommand other) : this() {
    // Copy constructor behind Clone. Strings and ints are immutable, so they can be shared, but
    // the list is cloned so that changing the copy's addresses leaves the original alone.
    serverHandle_ = other.serverHandle_;
    tagAddresses_ = other.tagAddresses_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SubscribeBulkCommand Clone() {
    return new SubscribeBulkCommand(this);
  }

  /// <summary>Field number for the "server_handle" field.</summary>
  public const int ServerHandleFieldNumber = 1;
  /// <summary>
  /// Zero counts as unset: it is not written, not hashed and not merged over a nonzero value.
  /// </summary>
  private int serverHandle_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int ServerHandle {
    get { return serverHandle_; }
    set {
      serverHandle_ = value;
    }
  }

  /// <summary>Field number for the "tag_addresses" field.</summary>
  public const int TagAddressesFieldNumber = 2;
  /// <summary>
  /// Tag 18 is (field 2 &lt;&lt; 3) | wire type 2, the length-delimited type, so each address is
  /// encoded as its own entry.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_tagAddresses_codec
      = pb::FieldCodec.ForString(18);
  /// <summary>
  /// Readonly with a getter-only property, so callers edit the list in place instead of replacing
  /// it.
  /// </summary>
  private readonly pbc::RepeatedField<string> tagAddresses_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> TagAddresses {
    get { return tagAddresses_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SubscribeBulkCommand);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SubscribeBulkCommand other) {
    // Null never equals a message, and the same reference short-circuits to true before the fields
    // are compared.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ServerHandle != other.ServerHandle) return false;
    // List equality compares element by element in order, so ["a","b"] and ["b","a"] are unequal.
    if(!tagAddresses_.Equals(other.tagAddresses_)) return false;
    // Unknown fields are included, so two messages that differ only in unrecognised data compare
    // unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A zero handle adds nothing, matching how it is skipped on the wire.
    if (ServerHandle != 0) hash ^= ServerHandle.GetHashCode();
    hash ^= tagAddresses_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON-style text for debugging, used by the DebuggerDisplay attribute.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Routes through WriteContext to InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Tag 8 is field 1 with varint wire type. With handle 0 and no addresses, the message encodes
    // to zero bytes.
    if (ServerHandle != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ServerHandle);
    }
    // An empty list writes nothing. Otherwise each string gets its own tag-18 entry with a length
    // prefix.
    tagAddresses_.WriteTo(ref output, _repeated_tagAddresses_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (ServerHandle != 0) {
      // One tag byte plus the varint length. For example, handle 300 needs 2 bytes (3 in total),
      // while any negative int32 takes 10 bytes because it is sign-extended to 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServerHandle);
    }
    size += tagAddresses_.CalculateSize(_repeated_tagAddresses_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SubscribeBulkCommand other) {
    // Merging null is a no-op instead of throwing.
    if (other == null) {
      return;
    }
    // A zero in the other message cannot reset a nonzero handle here.
    if (other.ServerHandle != 0) {
      ServerHandle = other.ServerHandle;
    }
    // Appends rather than replaces: merging ["a"] into ["b"] gives ["b","a"].
    tagAddresses_.Add(other.tagAddresses_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Routes through ParseContext to InternalMergeFrom below.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag hold the wire type. Type 4 closes a group, so control returns to
    // whatever parse opened it.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Unrecognised tags are copied into _unknownFields rather than dropped, so they survive
          // being parsed and written again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once, the last value read wins.
          ServerHandle = input.ReadInt32();
          break;
        }
        case 18: {
          // Appends each entry read, so repeated occurrences of field 2 build up the list in wire
          // order.
          tagAddresses_.AddEntriesFrom(ref input, _repeated_tagAddresses_codec);
          break;
        }
      }
    }
  }
}

[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed partial class SubscribeAlarmsCommand : pb::IMessage<SubscribeAlarmsCommand>
    , pb::IDeepCloneable<SubscribeAlarmsCommand>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser for SubscribeAlarmsCommand; each parse starts from a new empty instance.
  /// </summary>
  private static readonly pb::MessageParser<SubscribeAlarmsCommand> _parser = new pb::MessageParser<SubscribeAlarmsCommand>(() => new SubscribeAlarmsCommand());
  /// <summary>
  /// Unrecognised fields read during parsing, written back after the known ones; null while none
  /// have been seen.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SubscribeAlarmsCommand> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Descriptor looked up by position in the same reflection list as the bulk command, one slot
    // later.
    get { return global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[31]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SubscribeAlarmsCommand() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SubscribeAlarmsCommand(SubscribeAlarmsCommand other) : this() {
    // The expression string and the enum are immutable values and are copied directly.
    subscriptionExpression_ = other.subscriptionExpression_;
    forcedMode_ = other.forcedMode_;
    // The list of target messages is cloned, so the copy does not share the list with the
    // original.
    watchList_ = other.watchList_.Clone();
    // The failover config is deep-cloned only when present; null stays null.
    failover_ = other.failover_ != null ? other.failover_.Clone() : null;
    fallbackEnabled_ = other.fallbackEnabled_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SubscribeAlarmsCommand Clone() {
    return new SubscribeAlarmsCommand(this);
  }

  /// <summary>Field number for the "subscription_expression" field.</summary>
  public const int SubscriptionExpressionFieldNumber = 1;
  /// <summary>
  /// Starts as empty rather than null, so Length checks elsewhere never see null. The setter's
  /// CheckNotNull throws ArgumentNullException on null.
  /// </summary>
  private string subscriptionExpression_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SubscriptionExpression {
    get { return subscriptionExpression_; }
    set {
      subscriptionExpression_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "forced_mode" field.</summary>
  public const int ForcedModeFieldNumber = 2;
  /// <summary>
  /// Unspecified is the default, and it is neither written, hashed nor merged over another value.
  /// </summary>
  private global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode forcedMode_ = global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode ForcedMode {
    get { return forcedMode_; }
    set {
      forcedMode_ = value;
    }
  }

  /// <summary>Field number for the "watch_list" field.</summary>
  public const int WatchListFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3, length-delimited. The parser builds each AlarmSubtagTarget element while
  /// reading.
  /// </summary>
  private static readonly pb::FieldCodec<global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmSubtagTarget> _repeated_watchList_codec
      = pb::FieldCodec.ForMessage(26, global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmSubtagTarget.Parser);
  private readonly pbc::RepeatedField<global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmSubtagTarget> watchList_ = new pbc::RepeatedField<global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmSubtagTarget>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmSubtagTarget> WatchList {
    get { return watchList_; }
  }

  /// <summary>Field number for the "failover" field.</summary>
  public const int FailoverFieldNumber = 4;
  /// <summary>
  /// Null means absent. An assigned but empty config still counts as present and is written as a
  /// zero-length sub-message.
  /// </summary>
  private global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmFailoverConfig failover_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmFailoverConfig Failover {
    get { return failover_; }
    set {
      failover_ = value;
    }
  }

  /// <summary>Field number for the "fallback_enabled" field.</summary>
  public const int FallbackEnabledFieldNumber = 5;
  /// <summary>
  /// False is the default and is never written or merged over true.
  /// </summary>
  private bool fallbackEnabled_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool FallbackEnabled {
    get { return fallbackEnabled_; }
    set {
      fallbackEnabled_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SubscribeAlarmsCommand);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SubscribeAlarmsCommand other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (SubscriptionExpression != other.SubscriptionExpression) return false;
    if (ForcedMode != other.ForcedMode) return false;
    if(!watchList_.Equals(other.watchList_)) return false;
    // object.Equals treats two null configs as equal and one null as unequal before comparing
    // contents.
    if (!object.Equals(Failover, other.Failover)) return false;
    if (FallbackEnabled != other.FallbackEnabled) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Each field adds to the hash only when it differs from its default, mirroring the write path.
    if (SubscriptionExpression.Length != 0) hash ^= SubscriptionExpression.GetHashCode();
    if (ForcedMode != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) hash ^= ForcedMode.GetHashCode();
    hash ^= watchList_.GetHashCode();
    if (failover_ != null) hash ^= Failover.GetHashCode();
    if (FallbackEnabled != false) hash ^= FallbackEnabled.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order: tags 10 (field 1, length-delimited), 16 (field 2,
    // varint), 26, 34 and 40.
    if (SubscriptionExpression.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(SubscriptionExpression);
    }
    if (ForcedMode != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) {
      output.WriteRawTag(16);
      // The enum is written as its int value, so values outside the declared members still
      // round-trip.
      output.WriteEnum((int) ForcedMode);
    }
    watchList_.WriteTo(ref output, _repeated_watchList_codec);
    if (failover_ != null) {
      output.WriteRawTag(34);
      // WriteMessage writes the sub-message's length first, then its fields.
      output.WriteMessage(Failover);
    }
    if (FallbackEnabled != false) {
      output.WriteRawTag(40);
      output.WriteBool(FallbackEnabled);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (SubscriptionExpression.Length != 0) {
      // ComputeStringSize covers the UTF-8 bytes plus their length prefix; the extra 1 is the tag
      // byte.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SubscriptionExpression);
    }
    if (ForcedMode != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) {
      // Enum size is the varint size of its int value, so a negative value takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ForcedMode);
    }
    size += watchList_.CalculateSize(_repeated_watchList_codec);
    if (failover_ != null) {
      // Includes the nested message's length prefix as well as its own encoded size.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Failover);
    }
    if (FallbackEnabled != false) {
      // One tag byte plus one byte for the encoded true.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SubscribeAlarmsCommand other) {
    if (other == null) {
      return;
    }
    // An empty expression in the other message does not clear a non-empty one here.
    if (other.SubscriptionExpression.Length != 0) {
      SubscriptionExpression = other.SubscriptionExpression;
    }
    if (other.ForcedMode != global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode.Unspecified) {
      ForcedMode = other.ForcedMode;
    }
    // Watch-list entries from the other message are appended after the existing ones.
    watchList_.Add(other.watchList_);
    // The config is merged field by field rather than replaced. An empty one is created first if
    // none exists, so a partial config in the other message only overrides what it sets.
    if (other.failover_ != null) {
      if (failover_ == null) {
        Failover = new global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmFailoverConfig();
      }
      Failover.MergeFrom(other.Failover);
    }
    // Only true can be carried over, so a merge never turns the flag off.
    if (other.FallbackEnabled != false) {
      FallbackEnabled = other.FallbackEnabled;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Later occurrences of field 1 overwrite earlier ones. The string is read as UTF-8.
          SubscriptionExpression = input.ReadString();
          break;
        }
        case 16: {
          // ReadEnum returns the raw int; casting keeps undeclared numeric values instead of
          // rejecting them.
          ForcedMode = (global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmProviderMode) input.ReadEnum();
          break;
        }
        case 26: {
          // Each entry is parsed as its own AlarmSubtagTarget and appended in wire order.
          watchList_.AddEntriesFrom(ref input, _repeated_watchList_codec);
          break;
        }
        case 34: {
          // If field 4 appears more than once, later occurrences merge into the config already
          // read instead of replacing it.
          if (failover_ == null) {
            Failover = new global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.AlarmFailoverConfig();
          }
          input.ReadMessage(Failover);
          break;
        }
        case 40: {
          // The last occurrence of field 5 decides the flag.
          FallbackEnabled = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
