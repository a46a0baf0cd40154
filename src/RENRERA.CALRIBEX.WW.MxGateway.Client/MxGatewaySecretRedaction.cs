using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Scrubs configured secret values out of diagnostic text before it reaches a thrown
/// <see cref="MxGatewayException"/> or any other diagnostic surface this client owns.
/// </summary>
internal static class MxGatewaySecretRedaction
{
    private const string Marker = "<redacted>";

    /// <summary>
    /// Returns <paramref name="message"/> with every occurrence of each non-empty secret
    /// in <paramref name="secrets"/> replaced by a marker.
    /// </summary>
    internal static string? Redact(string? message, params string[] secrets)
    {
        // Null or empty text is returned as is, so callers can pass it straight through; a null
        // secrets array also leaves the text untouched.
        if (string.IsNullOrEmpty(message) || secrets is null)
        {
            return message;
        }

        var redacted = message;
        foreach (var secret in secrets)
        {
            // Blank secrets are skipped; replacing an empty string would throw, and whitespace
            // would mangle ordinary text.
            if (string.IsNullOrWhiteSpace(secret))
            {
                continue;
            }

            // Secrets are replaced one after another. If one secret contains another, the one
            // earlier in the list wins; for example "ab" before "abc" leaves "<redacted>c".
            redacted = redacted.Replace(secret, Marker, StringComparison.Ordinal);
        }

        return redacted;
    }

    /// <summary>Clones <paramref name="reply"/> with <see cref="ProtocolStatus.Message"/>,
    /// <see cref="MxCommandReply.DiagnosticMessage"/>, and each status' diagnostic text
    /// passed through <see cref="Redact"/>.</summary>
    internal static MxCommandReply RedactReply(MxCommandReply reply, params string[] secrets)
    {
        ArgumentNullException.ThrowIfNull(reply);
        // Redaction works on a clone so the reply held by the original exception is never changed.
        var redacted = reply.Clone();
        if (redacted.ProtocolStatus is not null)
        {
            redacted.ProtocolStatus.Message = Redact(redacted.ProtocolStatus.Message, secrets);
        }

        redacted.DiagnosticMessage = Redact(redacted.DiagnosticMessage, secrets);
        foreach (var status in redacted.Statuses)
        {
            status.DiagnosticText = Redact(status.DiagnosticText, secrets);
        }

        return redacted;
    }

    /// <summary>Clones <paramref name="status"/> (if any) with its
    /// <see cref="ProtocolStatus.Message"/> redacted.</summary>
    internal static ProtocolStatus? RedactStatus(ProtocolStatus? status, params string[] secrets)
    {
        if (status is null)
        {
            return null;
        }

        var redacted = status.Clone();
        redacted.Message = Redact(redacted.Message, secrets);
        return redacted;
    }

    /// <summary>Clones each status proxy with its diagnostic text redacted.</summary>
    internal static IReadOnlyList<MxStatusProxy> RedactStatuses(
        IReadOnlyList<MxStatusProxy>? statuses,
        params string[] secrets)
    {
        // An empty list is returned as the same instance rather than copied, because it has
        // nothing to redact.
        if (statuses is null || statuses.Count == 0)
        {
            return statuses ?? Array.Empty<MxStatusProxy>();
        }

        var redacted = new MxStatusProxy[statuses.Count];
        for (var i = 0; i < statuses.Count; i++)
        {
            var copy = statuses[i].Clone();
            copy.DiagnosticText = Redact(copy.DiagnosticText, secrets);
            redacted[i] = copy;
        }

        return redacted;
    }

    /// <summary>
    /// Returns a new exception of the same dynamic type as <paramref name="ex"/> whose
    /// message, protocol status, and status proxies have been redacted — or
    /// <paramref name="ex"/> itself unchanged if nothing in it contained a secret.
    /// </summary>
    internal static MxGatewayException Redacted(this MxGatewayException ex, params string[] secrets)
    {
        ArgumentNullException.ThrowIfNull(ex);
        var message = Redact(ex.Message, secrets)!;
        var messageChanged = !string.Equals(message, ex.Message, StringComparison.Ordinal);
        var innerException = ex.InnerException;
        if (ex is MxAccessException access)
        {
            // The original exception, with its stack trace, is returned when nothing would change;
            // the same check is made for other exceptions below.
            if (!messageChanged && !ReplyContainsSecret(access.Reply, secrets))
            {
                return ex;
            }

            return new MxAccessException(message, RedactReply(access.Reply, secrets), innerException);
        }

        // These checks must cover every field that is redacted below. Otherwise an exception whose
        // secret sits only in that field would be returned unredacted.
        if (!messageChanged
            && !ContainsSecret(ex.ProtocolStatus?.Message, secrets)
            && !StatusesContainSecret(ex.Statuses, secrets))
        {
            return ex;
        }

        var protocolStatus = RedactStatus(ex.ProtocolStatus, secrets);
        var statuses = RedactStatuses(ex.Statuses, secrets);
        // Order matters if any case derives from another: a switch arm takes the first type that
        // matches, so a more specific type must come before its base type. A type not listed here
        // falls to the base class, which keeps its session, correlation and status data.
        return ex switch
        {
            MxGatewaySessionException => new MxGatewaySessionException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus, ex.HResultCode, statuses, innerException),
            MxGatewayWorkerException => new MxGatewayWorkerException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus, ex.HResultCode, statuses, innerException),
            MxGatewayAuthenticationException => new MxGatewayAuthenticationException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus, ex.HResultCode, statuses, innerException),
            MxGatewayAuthorizationException => new MxGatewayAuthorizationException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus, ex.HResultCode, statuses, innerException),
            MxGatewayMalformedReplyException => new MxGatewayMalformedReplyException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus, ex.HResultCode, statuses, innerException),
            MxGatewayCommandException => new MxGatewayCommandException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus, ex.HResultCode, statuses, innerException),
            MxGatewayResourceExhaustedException exhausted => new MxGatewayResourceExhaustedException(
                message, exhausted.Reason, innerException),
            _ => new MxGatewayException(
                message, ex.SessionId, ex.CorrelationId, protocolStatus!, ex.HResultCode, statuses, innerException)
        };
    }

    private static bool ContainsSecret(string? text, string[] secrets)
    {
        if (string.IsNullOrEmpty(text) || secrets is null)
        {
            return false;
        }

        foreach (var secret in secrets)
        {
            // This uses the same skip rule as Redact, so the check and the replacement agree on
            // which secrets count.
            if (!string.IsNullOrWhiteSpace(secret) && text.Contains(secret, StringComparison.Ordinal))
            {
                return true;
            }
        }

        return false;
    }

    private static bool StatusesContainSecret(IReadOnlyList<MxStatusProxy>? statuses, string[] secrets)
    {
        if (statuses is null)
        {
            return false;
        }

        foreach (var status in statuses)
        {
            if (ContainsSecret(status.DiagnosticText, secrets))
            {
                return true;
            }
        }

        return false;
    }

    private static bool ReplyContainsSecret(MxCommandReply? reply, string[] secrets)
    {
        if (reply is null)
        {
            return false;
        }

        return ContainsSecret(reply.ProtocolStatus?.Message, secrets)
            || ContainsSecret(reply.DiagnosticMessage, secrets)
            || StatusesContainSecret(reply.Statuses, secrets);
    }
}
