#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto {

  /// <summary>Holder for reflection information generated from mxaccess_worker.proto</summary>
  public static class MxaccessWorkerReflection {

    #region Descriptor
    /// <summary>File descriptor for mxaccess_worker.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field without any lazy checks, because the runtime finishes the static
      // constructor before this getter can run. If that constructor threw, for example on a
      // corrupted base64 chunk, every later access to this class throws
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor below, and nothing else in this class writes it,
    /// so after type initialization it holds one shared FileDescriptor for the process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Steps must run in this order: decode the bytes, then build the descriptor from them. Reading
    /// each dependency's Descriptor property in the array below triggers that class's own static
    /// initialization first, so the gateway contract descriptor must be buildable before this one
    /// can be.
    /// </summary>
    static MxaccessWorkerReflection() {
      // The string pieces are joined in order into one base64 text and decoded into the serialized
      // descriptor bytes. Any reordered, dropped or edited piece changes the byte stream.
      // Convert.FromBase64String throws FormatException when the joined text is not valid base64,
      // and that aborts the whole type initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVteGFjY2Vzc193b3JrZXIucHJvdG8SEm14YWNjZXNzX3dvcmtlci52MRoe",
            "Z29vZ2xlL3Byb3RvYnVmL2R1cmF0aW9uLnByb3RvGh9nb29nbGUvcHJvdG9i",
            "dWYvdGltZXN0YW1wLnByb3RvGhZteGFjY2Vzc19nYXRld2F5LnByb3RvIpUG",
            "Cg5Xb3JrZXJFbnZlbG9wZRIYChBwcm90b2NvbF92ZXJzaW9uGAEgASgNEhIK",
            "CnNlc3Npb25faWQYAiABKAkSEAoIc2VxdWVuY2UYAyABKAQSFgoOY29ycmVs",
            "YXRpb25faWQYBCABKAkSOQoNZ2F0ZXdheV9oZWxsbxgKIAEoCzIgLm14YWNj",
            "ZXNzX3dvcmtlci52MS5HYXRld2F5SGVsbG9IABI3Cgx3b3JrZXJfaGVsbG8Y",
            "CyABKAsyHy5teGFjY2Vzc193b3JrZXIudjEuV29ya2VySGVsbG9IABI3Cgx3",
            "b3JrZXJfcmVhZHkYDCABKAsyHy5teGFjY2Vzc193b3JrZXIudjEuV29ya2Vy",
            "UmVhZHlIABI7Cg53b3JrZXJfY29tbWFuZBgNIAEoCzIhLm14YWNjZXNzX3dv",
            "cmtlci52MS5Xb3JrZXJDb21tYW5kSAASRgoUd29ya2VyX2NvbW1hbmRfcmVw",
            "bHkYDiABKAsyJi5teGFjY2Vzc193b3JrZXIudjEuV29ya2VyQ29tbWFuZFJl",
            "cGx5SAASOQoNd29ya2VyX2NhbmNlbBgPIAEoCzIgLm14YWNjZXNzX3dvcmtl",
            "ci52MS5Xb3JrZXJDYW5jZWxIABI9Cg93b3JrZXJfc2h1dGRvd24YECABKAsy",
            "Ii5teGFjY2Vzc193b3JrZXIudjEuV29ya2VyU2h1dGRvd25IABJEChN3b3Jr",
            "ZXJfc2h1dGRvd25fYWNrGBEgASgLMiUubXhhY2Nlc3Nfd29ya2VyLnYxLldv",
            "cmtlclNodXRkb3duQWNrSAASNwoMd29ya2VyX2V2ZW50GBIgASgLMh8ubXhh",
            "Y2Nlc3Nfd29ya2VyLnYxLldvcmtlckV2ZW50SAASPwoQd29ya2VyX2hlYXJ0",
            "YmVhdBgTIAEoCzIjLm14YWNjZXNzX3dvcmtlci52MS5Xb3JrZXJIZWFydGJl",
            "YXRIABI3Cgx3b3JrZXJfZmF1bHQYFCABKAsyHy5teGFjY2Vzc193b3JrZXIu",
            "djEuV29ya2VyRmF1bHRIAEIGCgRib2R5InMKDEdhdGV3YXlIZWxsbxIiChpz",
            "dXBwb3J0ZWRfcHJvdG9jb2xfdmVyc2lvbhgBIAEoDRINCgVub25jZRgCIAEo",
            "CRIXCg9nYXRld2F5X3ZlcnNpb24YAyABKAkSFwoPbWF4X2ZyYW1lX2J5dGVz",
            "GAQgASgNImkKC1dvcmtlckhlbGxvEhgKEHByb3RvY29sX3ZlcnNpb24YASAB",
            "KA0SDQoFbm9uY2UYAiABKAkSGQoRd29ya2VyX3Byb2Nlc3NfaWQYAyABKAUS",
            "FgoOd29ya2VyX3ZlcnNpb24YBCABKAkijgEKC1dvcmtlclJlYWR5EhkKEXdv",
            "cmtlcl9wcm9jZXNzX2lkGAEgASgFEhcKD214YWNjZXNzX3Byb2dpZBgCIAEo",
            "CRIWCg5teGFjY2Vzc19jbHNpZBgDIAEoCRIzCg9yZWFkeV90aW1lc3RhbXAY",
            "BCABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wIncKDVdvcmtlckNv",
            "bW1hbmQSLwoHY29tbWFuZBgBIAEoCzIeLm14YWNjZXNzX2dhdGV3YXkudjEu",
            "TXhDb21tYW5kEjUKEWVucXVldWVfdGltZXN0YW1wGAIgASgLMhouZ29vZ2xl",
            "LnByb3RvYnVmLlRpbWVzdGFtcCKBAQoSV29ya2VyQ29tbWFuZFJlcGx5EjIK",
            "BXJlcGx5GAEgASgLMiMubXhhY2Nlc3NfZ2F0ZXdheS52MS5NeENvbW1hbmRS",
            "ZXBseRI3ChNjb21wbGV0ZWRfdGltZXN0YW1wGAIgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcCIeCgxXb3JrZXJDYW5jZWwSDgoGcmVhc29uGAEg",
            "ASgJIlEKDldvcmtlclNodXRkb3duEi8KDGdyYWNlX3BlcmlvZBgBIAEoCzIZ",
            "Lmdvb2dsZS5wcm90b2J1Zi5EdXJhdGlvbhIOCgZyZWFzb24YAiABKAkiSAoR",
            "V29ya2VyU2h1dGRvd25BY2sSMwoGc3RhdHVzGAEgASgLMiMubXhhY2Nlc3Nf",
            "Z2F0ZXdheS52MS5Qcm90b2NvbFN0YXR1cyI6CgtXb3JrZXJFdmVudBIrCgVl",
            "dmVudBgBIAEoCzIcLm14YWNjZXNzX2dhdGV3YXkudjEuTXhFdmVudCKlAgoP",
            "V29ya2VySGVhcnRiZWF0EhkKEXdvcmtlcl9wcm9jZXNzX2lkGAEgASgFEi4K",
            "BXN0YXRlGAIgASgOMh8ubXhhY2Nlc3Nfd29ya2VyLnYxLldvcmtlclN0YXRl",
            "Ej8KG2xhc3Rfc3RhX2FjdGl2aXR5X3RpbWVzdGFtcBgDIAEoCzIaLmdvb2ds",
            "ZS5wcm90b2J1Zi5UaW1lc3RhbXASHQoVcGVuZGluZ19jb21tYW5kX2NvdW50",
            "GAQgASgNEiIKGm91dGJvdW5kX2V2ZW50X3F1ZXVlX2RlcHRoGAUgASgNEhsK",
            "E2xhc3RfZXZlbnRfc2VxdWVuY2UYBiABKAQSJgoeY3VycmVudF9jb21tYW5k",
            "X2NvcnJlbGF0aW9uX2lkGAcgASgJIvQBCgtXb3JrZXJGYXVsdBI5CghjYXRl",
            "Z29yeRgBIAEoDjInLm14YWNjZXNzX3dvcmtlci52MS5Xb3JrZXJGYXVsdENh",
            "dGVnb3J5EhYKDmNvbW1hbmRfbWV0aG9kGAIgASgJEhQKB2hyZXN1bHQYAyAB",
            "KAVIAIgBARIWCg5leGNlcHRpb25fdHlwZRgEIAEoCRIaChJkaWFnbm9zdGlj",
            "X21lc3NhZ2UYBSABKAkSPAoPcHJvdG9jb2xfc3RhdHVzGAYgASgLMiMubXhh",
            "Y2Nlc3NfZ2F0ZXdheS52MS5Qcm90b2NvbFN0YXR1c0IKCghfaHJlc3VsdCqX",
            "AgoLV29ya2VyU3RhdGUSHAoYV09SS0VSX1NUQVRFX1VOU1BFQ0lGSUVEEAAS",
            "GQoVV09SS0VSX1NUQVRFX1NUQVJUSU5HEAESHAoYV09SS0VSX1NUQVRFX0hB",
            "TkRTSEFLSU5HEAISIQodV09SS0VSX1NUQVRFX0lOSVRJQUxJWklOR19TVEEQ",
            "AxIWChJXT1JLRVJfU1RBVEVfUkVBRFkQBBIiCh5XT1JLRVJfU1RBVEVfRVhF",
            "Q1VUSU5HX0NPTU1BTkQQBRIeChpXT1JLRVJfU1RBVEVfU0hVVFRJTkdfRE9X",
            "ThAGEhgKFFdPUktFUl9TVEFURV9TVE9QUEVEEAcSGAoUV09SS0VSX1NUQVRF",
            "X0ZBVUxURUQQCCrHBAoTV29ya2VyRmF1bHRDYXRlZ29yeRIlCiFXT1JLRVJf",
            "RkFVTFRfQ0FURUdPUllfVU5TUEVDSUZJRUQQABIrCidXT1JLRVJfRkFVTFRf",
            "Q0FURUdPUllfSU5WQUxJRF9BUkdVTUVOVFMQARI3CjNXT1JLRVJfRkFVTFRf",
            "Q0FURUdPUllfR0FURVdBWV9BVVRIRU5USUNBVElPTl9GQUlMRUQQAhIrCidX",
            "T1JLRVJfRkFVTFRfQ0FURUdPUllfUFJPVE9DT0xfTUlTTUFUQ0gQAxIsCihX",
            "T1JLRVJfRkFVTFRfQ0FURUdPUllfUFJPVE9DT0xfVklPTEFUSU9OEAQSKwon",
            "V09SS0VSX0ZBVUxUX0NBVEVHT1JZX1BJUEVfRElTQ09OTkVDVEVEEAUSMgou",
            "V09SS0VSX0ZBVUxUX0NBVEVHT1JZX01YQUNDRVNTX0NSRUFUSU9OX0ZBSUxF",
            "RBAGEjEKLVdPUktFUl9GQVVMVF9DQVRFR09SWV9NWEFDQ0VTU19DT01NQU5E",
            "X0ZBSUxFRBAHEjoKNldPUktFUl9GQVVMVF9DQVRFR09SWV9NWEFDQ0VTU19F",
            "VkVOVF9DT05WRVJTSU9OX0ZBSUxFRBAIEiIKHldPUktFUl9GQVVMVF9DQVRF",
            "R09SWV9TVEFfSFVORxAJEigKJFdPUktFUl9GQVVMVF9DQVRFR09SWV9RVUVV",
            "RV9PVkVSRkxPVxAKEioKJldPUktFUl9GQVVMVF9DQVRFR09SWV9TSFVURE9X",
            "Tl9USU1FT1VUEAtCJqoCI1pCLk1PTS5XVy5NeEdhdGV3YXkuQ29udHJhY3Rz",
            "LlByb3RvYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerState), typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerFaultCategory), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerEnvelope), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerEnvelope.Parser, new[]{ "ProtocolVersion", "SessionId", "Sequence", "CorrelationId", "GatewayHello", "WorkerHello", "WorkerReady", "WorkerCommand", "WorkerCommandReply", "WorkerCancel", "WorkerShutdown", "WorkerShutdownAck", "WorkerEvent", "WorkerHeartbeat", "WorkerFault" }, new[]{ "Body" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.GatewayHello), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.GatewayHello.Parser, new[]{ "SupportedProtocolVersion", "Nonce", "GatewayVersion", "MaxFrameBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerHello), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerHello.Parser, new[]{ "ProtocolVersion", "Nonce", "WorkerProcessId", "WorkerVersion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerReady), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerReady.Parser, new[]{ "WorkerProcessId", "MxaccessProgid", "MxaccessClsid", "ReadyTimestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerCommand), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerCommand.Parser, new[]{ "Command", "EnqueueTimestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerCommandReply), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerCommandReply.Parser, new[]{ "Reply", "CompletedTimestamp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerCancel), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerCancel.Parser, new[]{ "Reason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerShutdown), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerShutdown.Parser, new[]{ "GracePeriod", "Reason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerShutdownAck), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerShutdownAck.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerEvent), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerEvent.Parser, new[]{ "Event" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerHeartbeat), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerHeartbeat.Parser, new[]{ "WorkerProcessId", "State", "LastStaActivityTimestamp", "PendingCommandCount", "OutboundEventQueueDepth", "LastEventSequence", "CurrentCommandCorrelationId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerFault), global::RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto.WorkerFault.Parser, new[]{ "Category", "CommandMethod", "Hresult", "ExceptionType", "DiagnosticMessage", "ProtocolStatus" }, new[]{ "Hresult" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
