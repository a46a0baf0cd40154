/*
 * Checks that Redacted removes a given secret from every text an exception carries. That means the
 * message, the protocol status message, status diagnostic texts and, for MxAccessException, a copy
 * of its reply. Redacted must keep the exception type, session id and HRESULT. An exception that
 * does not contain the secret is returned unchanged.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class SecretRedactionTests
{
    private const string Secret = "hunter2";

    /// <summary>
    /// Each exception type carries the secret in a different place: only the message, only the
    /// protocol status, only the statuses, or all of them. Every field must be covered.
    /// </summary>
    public static TheoryData<MxGatewayException> Failures => new()
    {
        new MxGatewaySessionException($"bad {Secret}", "s1", "c1", new ProtocolStatus { Message = Secret }, -5, Statuses()),
        new MxGatewayWorkerException("plain", "s1", "c1", new ProtocolStatus { Message = $"was {Secret}" }, null, []),
        new MxGatewayCommandException("plain", "s1", "c1", null, null, Statuses()),
        new MxGatewayMalformedReplyException($"{Secret}!", "s1"),
        new MxGatewayException("plain", "s1", "c1", new ProtocolStatus { Message = Secret }, -5, Statuses()),
        new MxGatewayResourceExhaustedException($"busy {Secret}", ResourceExhaustedReasons.SubscriberLimit),
    };

    /// <summary>
    /// A fresh array per call, so no two rows share status objects.
    /// </summary>
    private static MxStatusProxy[] Statuses() => [new MxStatusProxy { DiagnosticText = $"value '{Secret}' refused" }];

    [Theory]
    [MemberData(nameof(Failures))]
    public void TheSecretLeavesEveryFieldAndTheTypeStays(MxGatewayException failure)
    {
        var redacted = failure.Redacted(Secret);

        // Redaction must build a new exception of the same runtime type, so callers can still
        // catch by type.
        Assert.NotSame(failure, redacted);
        Assert.IsType(failure.GetType(), redacted);
        Assert.DoesNotContain(Secret, redacted.Message);
        Assert.DoesNotContain(Secret, redacted.ProtocolStatus?.Message ?? string.Empty);
        // The secret inside a status text is replaced with the <redacted> marker, and the rest of
        // the text is kept.
        Assert.All(redacted.Statuses, status => Assert.Equal("value '<redacted>' refused", status.DiagnosticText));
        Assert.Equal(failure.SessionId, redacted.SessionId);
        Assert.Equal(failure.HResultCode, redacted.HResultCode);
    }

    [Fact]
    public void AnMxAccessFailureGetsARedactedCopyOfItsReply()
    {
        var reply = new MxCommandReply { SessionId = "s1", DiagnosticMessage = $"no {Secret}" };
        reply.Statuses.Add(Statuses());
        var failure = new MxAccessException("MXAccess command failed.", reply);

        var redacted = Assert.IsType<MxAccessException>(failure.Redacted(Secret));

        // The redacted exception holds a redacted copy of the reply, while the caller's reply
        // keeps its original text.
        Assert.Equal("no <redacted>", redacted.Reply.DiagnosticMessage);
        Assert.DoesNotContain(Secret, redacted.Statuses[0].DiagnosticText);
        Assert.Equal($"no {Secret}", reply.DiagnosticMessage);
    }

    [Fact]
    public void AFailureWithoutTheSecretIsReturnedAsItIs()
    {
        var failure = new MxGatewaySessionException("plain");

        // When no secret occurs anywhere, the same instance comes back and nothing is copied.
        Assert.Same(failure, failure.Redacted(Secret, string.Empty));
    }
}
