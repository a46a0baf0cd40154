/*
 * Two message types for the gateway's wire contract: one acknowledges an alarm by name and carries
 * a comment and operator identity fields, the other releases a batch of item handles under one
 * server handle. Each type keeps its values in private backing fields. Encoding goes through
 * InternalWriteTo and decoding through InternalMergeFrom, which the protobuf runtime calls from
 * the public WriteTo and MergeFrom(CodedInputStream). CalculateSize has to predict exactly the
 * bytes InternalWriteTo emits, and both skip any field that holds its default (empty string, zero
 * or empty list), so defaults never reach the wire. Tags that match no known field are kept in
 * _unknownFields and written back after the known fields, so a parse-and-write round trip keeps
 * them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification="Generated code")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CS0660:Type defines operator == or operator != but does not override Object.Equals(object o)", Justification="Generated code")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CS0661:Type defines operator == or operator != but does not override Object.GetHashCode()", Justification="Generated code")]
  public sealed partial class AcknowledgeAlarmByNameCommand : pb::IMessage<AcknowledgeAlarmByNameCommand>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for this type; the factory lambda builds a fresh empty instance for every
    /// parse, so parsed messages never share state with each other or with the parser.
    /// </summary>
    private static readonly pb::MessageParser<AcknowledgeAlarmByNameCommand> _parser = new pb::MessageParser<AcknowledgeAlarmByNameCommand>(() => new AcknowledgeAlarmByNameCommand());
    /// <summary>
    /// Holds wire fields whose tags match no case in InternalMergeFrom; it stays null until the
    /// first such field arrives, which is why every direct use checks for null or goes through
    /// UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Hook called by the parameterless constructor; if no other part of this partial class
    /// implements it, the language removes the call and construction does nothing extra.
    /// </summary>
    partial void OnConstruction();

    /// <summary>
    /// Entry point for decoding, for example AcknowledgeAlarmByNameCommand.Parser.ParseFrom(bytes),
    /// which creates an instance through the factory above and fills it via InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AcknowledgeAlarmByNameCommand> Parser { get { return _parser; } }

    /// <summary>
    /// Fetches this message's descriptor by its position, 38, in the schema's list of message
    /// types, so the index has to match where the message sits in that list or reflection-based
    /// code such as ToString would describe the wrong message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[38]; }
    }

    /// <summary>
    /// Explicit interface member so that code holding only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The string field initialisers have already set every field to "" by the time OnConstruction
    /// runs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcknowledgeAlarmByNameCommand() {
      OnConstruction();
    }

    /// <summary>
    /// Copy constructor behind Clone; it chains to this() so OnConstruction also runs for copies.
    /// Strings are immutable, so copying their references is enough to make the copy independent,
    /// and the unknown fields are cloned so a later merge into one message does not show up in the
    /// other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcknowledgeAlarmByNameCommand(AcknowledgeAlarmByNameCommand other) : this() {
      alarmName_ = other.alarmName_;
      providerName_ = other.providerName_;
      groupName_ = other.groupName_;
      comment_ = other.comment_;
      operatorUser_ = other.operatorUser_;
      operatorNode_ = other.operatorNode_;
      operatorDomain_ = other.operatorDomain_;
      operatorFullName_ = other.operatorFullName_;
      operatorPassword_ = other.operatorPassword_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy; changing a field on the clone leaves the original unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AcknowledgeAlarmByNameCommand Clone() {
      return new AcknowledgeAlarmByNameCommand(this);
    }

    /// <summary>Field number for the "alarm_name" field.</summary>
    public const int AlarmNameFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter keeps it non-null, so the Length checks in
    /// GetHashCode, InternalWriteTo, CalculateSize and MergeFrom never meet a null.
    /// </summary>
    private string alarmName_ = "";
    /// <summary>
    /// Field 1, written under tag 10 = (1 &lt;&lt; 3) | 2, the length-delimited wire type.
    /// Assigning null throws ArgumentNullException through CheckNotNull; assigning "" clears the
    /// field, and it is then left out when writing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AlarmName {
      get { return alarmName_; }
      set {
        alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "provider_name" field.</summary>
    public const int ProviderNameFieldNumber = 2;
    private string providerName_ = "";
    /// <summary>
    /// Field 2, tag 18 = (2 &lt;&lt; 3) | 2; it has the same null and empty-string rules as
    /// AlarmName.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ProviderName {
      get { return providerName_; }
      set {
        providerName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "group_name" field.</summary>
    public const int GroupNameFieldNumber = 3;
    private string groupName_ = "";
    /// <summary>
    /// Field 3, tag 26 = (3 &lt;&lt; 3) | 2; setting it to null throws, and "" is treated as unset.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string GroupName {
      get { return groupName_; }
      set {
        groupName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "comment" field.</summary>
    public const int CommentFieldNumber = 4;
    private string comment_ = "";
    /// <summary>
    /// Field 4, tag 34 = (4 &lt;&lt; 3) | 2; text of any length is accepted, and CalculateSize
    /// accounts for lengths that need a multi-byte length prefix.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Comment {
      get { return comment_; }
      set {
        comment_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "operator_user" field.</summary>
    public const int OperatorUserFieldNumber = 5;
    private string operatorUser_ = "";
    /// <summary>
    /// Field 5, tag 42 = (5 &lt;&lt; 3) | 2; same non-null rule as the other strings.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OperatorUser {
      get { return operatorUser_; }
      set {
        operatorUser_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "operator_node" field.</summary>
    public const int OperatorNodeFieldNumber = 6;
    private string operatorNode_ = "";
    /// <summary>
    /// Field 6, tag 50 = (6 &lt;&lt; 3) | 2.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OperatorNode {
      get { return operatorNode_; }
      set {
        operatorNode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "operator_domain" field.</summary>
    public const int OperatorDomainFieldNumber = 7;
    private string operatorDomain_ = "";
    /// <summary>
    /// Field 7, tag 58 = (7 &lt;&lt; 3) | 2.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OperatorDomain {
      get { return operatorDomain_; }
      set {
        operatorDomain_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "operator_full_name" field.</summary>
    public const int OperatorFullNameFieldNumber = 8;
    private string operatorFullName_ = "";
    /// <summary>
    /// Field 8, tag 66 = (8 &lt;&lt; 3) | 2.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OperatorFullName {
      get { return operatorFullName_; }
      set {
        operatorFullName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "operator_password" field.</summary>
    public const int OperatorPasswordFieldNumber = 9;
    private string operatorPassword_ = "";
    /// <summary>
    /// Field 9, tag 74 = (9 &lt;&lt; 3) | 2, the highest tag in this message and still below 128,
    /// so each of its tags fits in one byte.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OperatorPassword {
      get { return operatorPassword_; }
      set {
        operatorPassword_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The as-cast gives null for any other type, and the typed overload turns that null into
    /// false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AcknowledgeAlarmByNameCommand);
    }

    /// <summary>
    /// Compares the fields one by one with ordinal string equality, then the unknown fields, so two
    /// messages that differ only in unrecognised wire data are unequal. A field never set and one
    /// set to "" compare equal, because both hold "".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AcknowledgeAlarmByNameCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (AlarmName != other.AlarmName) return false;
      if (ProviderName != other.ProviderName) return false;
      if (GroupName != other.GroupName) return false;
      if (Comment != other.Comment) return false;
      if (OperatorUser != other.OperatorUser) return false;
      if (OperatorNode != other.OperatorNode) return false;
      if (OperatorDomain != other.OperatorDomain) return false;
      if (OperatorFullName != other.OperatorFullName) return false;
      if (OperatorPassword != other.OperatorPassword) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-empty field, so empty fields contribute
    /// nothing, which matches Equals treating "" as unset. Equal messages always give equal hashes.
    /// String hash codes in .NET can differ between processes, so the result should not be stored
    /// or sent.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
      if (ProviderName.Length != 0) hash ^= ProviderName.GetHashCode();
      if (GroupName.Length != 0) hash ^= GroupName.GetHashCode();
      if (Comment.Length != 0) hash ^= Comment.GetHashCode();
      if (OperatorUser.Length != 0) hash ^= OperatorUser.GetHashCode();
      if (OperatorNode.Length != 0) hash ^= OperatorNode.GetHashCode();
      if (OperatorDomain.Length != 0) hash ^= OperatorDomain.GetHashCode();
      if (OperatorFullName.Length != 0) hash ^= OperatorFullName.GetHashCode();
      if (OperatorPassword.Length != 0) hash ^= OperatorPassword.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON text; the DebuggerDisplay attribute on the class shows this same
    /// string in debuggers.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// The runtime wraps the stream in a WriteContext and calls InternalWriteTo, so every encoding
    /// path shares one implementation.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order, each as a one-byte tag followed by a varint
    /// length and the UTF-8 bytes, and skips empty strings. Example: AlarmName "PUMP" and nothing
    /// else gives the bytes 10, 4 and then the four characters, six bytes in all.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // The Length check is what keeps default values off the wire; a reader that gets no tag 10
      // leaves AlarmName at "".
      if (AlarmName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(AlarmName);
      }
      if (ProviderName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ProviderName);
      }
      if (GroupName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(GroupName);
      }
      if (Comment.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Comment);
      }
      if (OperatorUser.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(OperatorUser);
      }
      if (OperatorNode.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(OperatorNode);
      }
      if (OperatorDomain.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(OperatorDomain);
      }
      if (OperatorFullName.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(OperatorFullName);
      }
      if (OperatorPassword.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(OperatorPassword);
      }
      // Unknown fields are written after all known ones, so their original position among the
      // known fields is not kept, though their bytes are.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Each non-empty string costs one tag byte, because every tag here is below 128, plus
    /// ComputeStringSize, which is the varint length plus the UTF-8 byte count. Example: Comment
    /// "ok" costs 1 + (1 + 2) = 4 bytes, and a 200-byte comment costs 1 + (2 + 200) = 203 bytes,
    /// since 200 needs a two-byte varint. The total has to equal what InternalWriteTo writes, or
    /// length prefixes around this message would be wrong.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (AlarmName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
      }
      if (ProviderName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProviderName);
      }
      if (GroupName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GroupName);
      }
      if (Comment.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Comment);
      }
      if (OperatorUser.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorUser);
      }
      if (OperatorNode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorNode);
      }
      if (OperatorDomain.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorDomain);
      }
      if (OperatorFullName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorFullName);
      }
      if (OperatorPassword.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OperatorPassword);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the non-empty fields of other and leaves the rest of this message as it is, so a
    /// merge can never clear a field. Example: this has AlarmName "A" and Comment "x", other has
    /// AlarmName "" and Comment "y"; the result has AlarmName "A" and Comment "y". A null other is
    /// ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AcknowledgeAlarmByNameCommand other) {
      if (other == null) {
        return;
      }
      if (other.AlarmName.Length != 0) {
        AlarmName = other.AlarmName;
      }
      if (other.ProviderName.Length != 0) {
        ProviderName = other.ProviderName;
      }
      if (other.GroupName.Length != 0) {
        GroupName = other.GroupName;
      }
      if (other.Comment.Length != 0) {
        Comment = other.Comment;
      }
      if (other.OperatorUser.Length != 0) {
        OperatorUser = other.OperatorUser;
      }
      if (other.OperatorNode.Length != 0) {
        OperatorNode = other.OperatorNode;
      }
      if (other.OperatorDomain.Length != 0) {
        OperatorDomain = other.OperatorDomain;
      }
      if (other.OperatorFullName.Length != 0) {
        OperatorFullName = other.OperatorFullName;
      }
      if (other.OperatorPassword.Length != 0) {
        OperatorPassword = other.OperatorPassword;
      }
      // Adds other's unknown fields to this message's set; if both are null the result stays null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until the stream ends and merges into the current values without resetting them first,
    /// so fields absent from the input keep whatever they held before.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags one at a time; ReadTag returns 0 at the end of the input or the current length
    /// limit, which ends the loop. A string field that appears twice is assigned twice, so the last
    /// occurrence wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag are the wire type, and 4 means end-group; returning here
        // hands control back to an enclosing group parse instead of reading past it.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
            // Any tag not listed below is kept as an unknown field rather than rejected, including
            // a known field number sent with another wire type, such as tag 8 (field 1 as a
            // varint).
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            // ReadString decodes length-prefixed UTF-8 and never returns null, so the setter's
            // null check always passes here.
            case 10: {
              AlarmName = input.ReadString();
              break;
            }
            case 18: {
              ProviderName = input.ReadString();
              break;
            }
            case 26: {
              GroupName = input.ReadString();
              break;
            }
            case 34: {
              Comment = input.ReadString();
              break;
            }
            case 42: {
              OperatorUser = input.ReadString();
              break;
            }
            case 50: {
              OperatorNode = input.ReadString();
              break;
            }
            case 58: {
              OperatorDomain = input.ReadString();
              break;
            }
            case 66: {
              OperatorFullName = input.ReadString();
              break;
            }
            case 74: {
              OperatorPassword = input.ReadString();
              break;
            }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification="Generated code")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CS0660:Type defines operator == or operator != but does not override Object.Equals(object o)", Justification="Generated code")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CS0661:Type defines operator == or operator != but does not override Object.GetHashCode()", Justification="Generated code")]
  public sealed partial class UnsubscribeBulkCommand : pb::IMessage<UnsubscribeBulkCommand>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for this type; each parse gets a new instance from the factory.
    /// </summary>
    private static readonly pb::MessageParser<UnsubscribeBulkCommand> _parser = new pb::MessageParser<UnsubscribeBulkCommand>(() => new UnsubscribeBulkCommand());
    /// <summary>
    /// Null until an unrecognised tag is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Optional construction hook; without an implementation in another part of this partial class,
    /// the call does nothing.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<UnsubscribeBulkCommand> Parser { get { return _parser; } }

    /// <summary>
    /// Index 39 in the schema's message list, one after AcknowledgeAlarmByNameCommand; it has to
    /// track this message's position there.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[39]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UnsubscribeBulkCommand() {
      OnConstruction();
    }

    /// <summary>
    /// ServerHandle is a value copy, but the handle list is mutable, so it is cloned; otherwise
    /// adding a handle to the copy would also change the original.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UnsubscribeBulkCommand(UnsubscribeBulkCommand other) : this() {
      serverHandle_ = other.serverHandle_;
      itemHandles_ = other.itemHandles_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a deep copy whose handle list is independent of this one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UnsubscribeBulkCommand Clone() {
      return new UnsubscribeBulkCommand(this);
    }

    /// <summary>Field number for the "server_handle" field.</summary>
    public const int ServerHandleFieldNumber = 1;
    /// <summary>
    /// Defaults to 0, and 0 is never written, so on the wire a handle of zero cannot be told apart
    /// from an unset one.
    /// </summary>
    private int serverHandle_;
    /// <summary>
    /// Accepts any int; negative values are written as ten-byte varints because protobuf
    /// sign-extends int32 to 64 bits, so -1 costs 1 + 10 = 11 bytes against 2 bytes for 5.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ServerHandle {
      get { return serverHandle_; }
      set {
        serverHandle_ = value;
      }
    }

    /// <summary>Field number for the "item_handles" field.</summary>
    public const int ItemHandlesFieldNumber = 2;
    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2 tells the codec to write the list packed: one tag, one length,
    /// then every value as a varint. It is static because the codec holds no per-message state.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_itemHandles_codec
        = pb::FieldCodec.ForInt32(18);
    /// <summary>
    /// Readonly and never null; callers change the list in place, and its reference stays the same
    /// for the life of the message.
    /// </summary>
    private readonly pbc::RepeatedField<int> itemHandles_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// Has no setter, so callers use Add, Clear and the other list members on the returned list;
    /// the list accepts duplicates.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<int> ItemHandles {
      get { return itemHandles_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UnsubscribeBulkCommand);
    }

    /// <summary>
    /// Equal only when ServerHandle matches, the lists have the same count and the same values in
    /// the same order, and the unknown fields match, so [1, 2] and [2, 1] are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UnsubscribeBulkCommand other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ServerHandle != other.ServerHandle) return false;
      if(!itemHandles_.Equals(other.itemHandles_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// ServerHandle is skipped when it is 0, matching how it is left out of the encoding; the
    /// list's hash is always included, and an empty list gives the same value every time.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (ServerHandle != 0) hash ^= ServerHandle.GetHashCode();
      hash ^= itemHandles_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes ServerHandle under tag 8 = (1 &lt;&lt; 3) | 0, the varint wire type, only when it is
    /// non-zero, then the packed list, which emits nothing when empty. Example: ServerHandle 5 and
    /// handles [3, 300] give 08 05 12 03 03 AC 02, because 300 needs the two varint bytes AC 02.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ServerHandle != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ServerHandle);
      }
      itemHandles_.WriteTo(ref output, _repeated_itemHandles_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Mirrors InternalWriteTo byte for byte; for the example above it returns 2 + (1 + 1 + 3) = 7.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ServerHandle != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServerHandle);
      }
      // Returns 0 for an empty list; otherwise it counts the tag, the length varint and each
      // value's varint size.
      size += itemHandles_.CalculateSize(_repeated_itemHandles_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overwrites ServerHandle only when other's value is non-zero, and appends other's handles
    /// instead of replacing the list. Merging [1, 2] into [2, 3] gives [2, 3, 1, 2], and duplicates
    /// are kept.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(UnsubscribeBulkCommand other) {
      if (other == null) {
        return;
      }
      if (other.ServerHandle != 0) {
        ServerHandle = other.ServerHandle;
      }
      // Appends in other's order after the existing entries.
      itemHandles_.Add(other.itemHandles_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads until ReadTag returns 0; a repeated ServerHandle takes its last value, while handle
    /// entries build up across every occurrence.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification="Needed until dependent issue is resolved: https://github.com/protocolbuffers/protobuf/issues/24407")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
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
            // Reads a varint and keeps its low 32 bits, so a sender's sign-extended negative value
            // comes back as the same int.
            case 8: {
              ServerHandle = input.ReadInt32();
              break;
            }
            // Accepts both encodings of field 2: tag 18 is a packed block of varints and tag 16 =
            // (2 << 3) | 0 is a single value. AddEntriesFrom handles either form and appends
            // values in wire order, so input that mixes the two still decodes into one list.
            case 18:
            case 16: {
              itemHandles_.AddEntriesFrom(ref input, _repeated_itemHandles_codec);
              break;
            }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
