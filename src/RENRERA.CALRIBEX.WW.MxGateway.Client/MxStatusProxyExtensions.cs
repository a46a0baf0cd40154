/*
 * Reads an MxStatusProxy in two ways: as a pass or fail test on its category, and as a one-line
 * text summary for logs. Both throw ArgumentNullException on a null status.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

public static class MxStatusProxyExtensions
{
    public static bool IsSuccess(this MxStatusProxy status)
    {
        ArgumentNullException.ThrowIfNull(status);
        // Only Category decides the result here; the separate Success field is not consulted.
        return status.Category == MxStatusCategory.Ok;
    }

    public static string ToDiagnosticSummary(this MxStatusProxy status)
    {
        ArgumentNullException.ThrowIfNull(status);
        // Blank or whitespace-only text is replaced, so the summary never ends in an empty field.
        var diagnosticText = string.IsNullOrWhiteSpace(status.DiagnosticText)
            ? "no diagnostic text"
            : status.DiagnosticText;
        return $"success={status.Success}; {status.Category} by {status.DetectedBy}; detail={status.Detail}; {diagnosticText}";
    }
}
