/*
 * Checks the two reply checks on MxCommandReply. EnsureProtocolSuccess turns a missing or failed
 * protocol status into a command, session or worker exception that carries the session and
 * correlation ids. EnsureMxAccessSuccess turns a failed MXAccess result into MxAccessException
 * with a summary in its message. Both return the same reply on success, so they can be chained.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class ReplyCheckTests
{
    /// <summary>
    /// A write reply with fixed session and correlation ids. A null code leaves ProtocolStatus
    /// unset, which is the "no status" case.
    /// </summary>
    private static MxCommandReply Reply(ProtocolStatusCode? code) => new()
    {
        SessionId = "s1",
        CorrelationId = "c1",
        Kind = MxCommandKind.Write,
        ProtocolStatus = code is null ? null : new ProtocolStatus { Code = code.Value, Message = "refused" }
    };

    /// <summary>
    /// A missing status, Unspecified, InvalidRequest and Timeout all give the command exception.
    /// The two session codes give the session exception, and WorkerUnavailable gives the worker
    /// exception.
    /// </summary>
    [Theory]
    [InlineData(null, typeof(MxGatewayCommandException))]
    [InlineData(ProtocolStatusCode.Unspecified, typeof(MxGatewayCommandException))]
    [InlineData(ProtocolStatusCode.InvalidRequest, typeof(MxGatewayCommandException))]
    [InlineData(ProtocolStatusCode.Timeout, typeof(MxGatewayCommandException))]
    [InlineData(ProtocolStatusCode.SessionNotFound, typeof(MxGatewaySessionException))]
    [InlineData(ProtocolStatusCode.SessionNotReady, typeof(MxGatewaySessionException))]
    [InlineData(ProtocolStatusCode.WorkerUnavailable, typeof(MxGatewayWorkerException))]
    public void ProtocolFailuresGiveTheMatchingException(ProtocolStatusCode? code, Type expected)
    {
        var exception = Assert.ThrowsAny<MxGatewayException>(() => Reply(code).EnsureProtocolSuccess());

        Assert.IsType(expected, exception);
        Assert.Equal("s1", exception.SessionId);
        Assert.Equal("c1", exception.CorrelationId);
        Assert.Contains("session=s1; correlation=c1", exception.Message);
    }

    /// <summary>
    /// MxaccessFailure passes the protocol check because the exchange itself worked; the MXAccess
    /// result is left to EnsureMxAccessSuccess.
    /// </summary>
    [Theory]
    [InlineData(ProtocolStatusCode.Ok)]
    [InlineData(ProtocolStatusCode.MxaccessFailure)]
    public void ExchangesThatWorkedPassTheProtocolCheck(ProtocolStatusCode code)
    {
        var reply = Reply(code);

        Assert.Same(reply, reply.EnsureProtocolSuccess());
    }

    /// <summary>
    /// Three ways to fail the MXAccess check: a failure status with no status entries, an Ok reply
    /// whose HRESULT is -1 (printed as the unsigned 32-bit 0xFFFFFFFF), and an Ok reply with a
    /// SecurityError status entry.
    /// </summary>
    public static TheoryData<MxCommandReply, string> MxAccessFailures => new()
    {
        { Reply(ProtocolStatusCode.MxaccessFailure), "statuses=no MXSTATUS_PROXY entries" },
        { WithHresult(-1), "hresult=0xFFFFFFFF" },
        { WithStatus(MxStatusCategory.SecurityError, "denied"), "SecurityError by" },
    };

    private static MxCommandReply WithHresult(int hresult)
    {
        var reply = Reply(ProtocolStatusCode.Ok);
        reply.Hresult = hresult;
        return reply;
    }

    private static MxCommandReply WithStatus(MxStatusCategory category, string text)
    {
        var reply = Reply(ProtocolStatusCode.Ok);
        reply.Statuses.Add(new MxStatusProxy { Category = category, DiagnosticText = text });
        return reply;
    }

    [Theory]
    [MemberData(nameof(MxAccessFailures))]
    public void MxAccessFailuresBecomeMxAccessException(MxCommandReply reply, string summary)
    {
        var exception = Assert.Throws<MxAccessException>(() => reply.EnsureMxAccessSuccess());

        Assert.Same(reply, exception.Reply);
        Assert.StartsWith("MXAccess command failed. kind=Write;", exception.Message);
        Assert.Contains(summary, exception.Message);
        // HResultCode copies the reply's HRESULT only when one was set, and is null otherwise.
        Assert.Equal(reply.HasHresult ? reply.Hresult : null, exception.HResultCode);
    }

    [Fact]
    public void ASuccessfulReplyPassesBothChecks()
    {
        // An Ok status entry with no text and an HRESULT of 0 must pass both checks.
        var reply = WithStatus(MxStatusCategory.Ok, string.Empty);
        reply.Hresult = 0;

        Assert.Same(reply, reply.EnsureProtocolSuccess().EnsureMxAccessSuccess());
        // A status with no diagnostic text still gets a summary, ending in a placeholder rather
        // than an empty string.
        Assert.EndsWith("no diagnostic text", reply.Statuses[0].ToDiagnosticSummary());
    }
}
