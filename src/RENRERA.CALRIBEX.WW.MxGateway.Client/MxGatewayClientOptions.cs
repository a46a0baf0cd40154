using Microsoft.Extensions.Logging;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

/// <summary>
/// Connection settings shared by <see cref="MxGatewayClient"/> and <see cref="GalaxyRepositoryClient"/>.
/// </summary>
public sealed class MxGatewayClientOptions
{
    /// <summary>The gateway's absolute address, for example <c>https://gateway:5001</c>.</summary>
    public Uri? Endpoint { get; init; }

    /// <summary>Sent with every call as <c>authorization: Bearer &lt;ApiKey&gt;</c>.</summary>
    public string ApiKey { get; init; } = string.Empty;

    /// <summary>When true, the TLS settings below are applied to the connection.</summary>
    public bool UseTls { get; init; } = true;

    /// <summary>The host name the server certificate is checked against, when it differs from the endpoint's.</summary>
    public string? ServerNameOverride { get; init; }

    /// <summary>A root certificate that the server's chain must lead to, in place of the machine's trust store.</summary>
    public string? CaCertificatePath { get; init; }

    /// <summary>When false and no CA certificate is given, any server certificate is accepted.</summary>
    public bool RequireCertificateValidation { get; init; } = true;

    public TimeSpan ConnectTimeout { get; init; } = TimeSpan.FromSeconds(10);

    /// <summary>The deadline of each unary call.</summary>
    public TimeSpan DefaultCallTimeout { get; init; } = TimeSpan.FromSeconds(30);

    /// <summary>The deadline of each streaming call; null for none.</summary>
    public TimeSpan? StreamTimeout { get; init; }

    /// <summary>Retries of the plant-model reads that are safe to repeat.</summary>
    public MxGatewayClientRetryOptions Retry { get; init; } = new();

    public ILoggerFactory? LoggerFactory { get; init; }

    /// <summary>The largest message sent or received; null keeps the gRPC default.</summary>
    public int? MaxGrpcMessageBytes { get; init; }

    /// <summary>
    /// Refuses settings the clients can't work with, naming the option in the ArgumentException.
    /// </summary>
    public void Validate()
    {
        if (Endpoint is null || !Endpoint.IsAbsoluteUri)
        {
            throw new ArgumentException("An absolute gateway endpoint is required.", nameof(Endpoint));
        }

        if (string.IsNullOrWhiteSpace(ApiKey))
        {
            throw new ArgumentException("An API key is required.", nameof(ApiKey));
        }

        RequirePositive(ConnectTimeout, nameof(ConnectTimeout));
        RequirePositive(DefaultCallTimeout, nameof(DefaultCallTimeout));
        if (StreamTimeout is not null)
        {
            RequirePositive(StreamTimeout.Value, nameof(StreamTimeout));
        }

        if (MaxGrpcMessageBytes <= 0)
        {
            throw new ArgumentException("The message size must be positive.", nameof(MaxGrpcMessageBytes));
        }

        if (Retry.MaxRetries < 0)
        {
            throw new ArgumentException("The retry count must not be negative.", nameof(Retry));
        }
    }

    private static void RequirePositive(TimeSpan timeout, string name)
    {
        if (timeout <= TimeSpan.Zero)
        {
            throw new ArgumentException("The timeout must be positive.", name);
        }
    }
}
