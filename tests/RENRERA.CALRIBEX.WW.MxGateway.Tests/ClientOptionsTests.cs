/*
 * Checks the client options at both ends of their use. Each refused setting must be named in the
 * validation error's ParamName, and both client factories must refuse the same settings. The
 * options must shape the sockets handler's connect timeout, TLS host and certificate callback. The
 * retry policy's overall budget must add up every attempt's timeout and every delay.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Client;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class ClientOptionsTests
{
    /// <summary>
    /// Base options that pass validation; the refused rows below copy its endpoint and change one
    /// setting each.
    /// </summary>
    private static readonly MxGatewayClientOptions Valid = new()
    {
        Endpoint = new Uri("http://localhost:5071"),
        ApiKey = "key"
    };

    /// <summary>
    /// Each row pairs options broken in one way with the parameter name validation must report: a
    /// missing or relative endpoint, a blank key, a zero or negative timeout, a zero message size,
    /// or a negative retry count.
    /// </summary>
    public static TheoryData<MxGatewayClientOptions, string> Refused => new()
    {
        { new MxGatewayClientOptions { ApiKey = "key" }, "Endpoint" },
        { new MxGatewayClientOptions { Endpoint = new Uri("/relative", UriKind.Relative), ApiKey = "key" }, "Endpoint" },
        { new MxGatewayClientOptions { Endpoint = Valid.Endpoint, ApiKey = " " }, "ApiKey" },
        { new MxGatewayClientOptions { Endpoint = Valid.Endpoint, ApiKey = "key", ConnectTimeout = TimeSpan.Zero }, "ConnectTimeout" },
        { new MxGatewayClientOptions { Endpoint = Valid.Endpoint, ApiKey = "key", DefaultCallTimeout = TimeSpan.FromSeconds(-1) }, "DefaultCallTimeout" },
        { new MxGatewayClientOptions { Endpoint = Valid.Endpoint, ApiKey = "key", StreamTimeout = TimeSpan.Zero }, "StreamTimeout" },
        { new MxGatewayClientOptions { Endpoint = Valid.Endpoint, ApiKey = "key", MaxGrpcMessageBytes = 0 }, "MaxGrpcMessageBytes" },
        { new MxGatewayClientOptions { Endpoint = Valid.Endpoint, ApiKey = "key", Retry = new() { MaxRetries = -1 } }, "Retry" },
    };

    [Theory]
    [MemberData(nameof(Refused))]
    public void ValidateRefusesWhatTheClientsCantWorkWith(MxGatewayClientOptions options, string option)
    {
        // Assert.Throws returns the exception, so the same line checks both that validation throws
        // and which option it blames.
        Assert.Equal(option, Assert.Throws<ArgumentException>(options.Validate).ParamName);
        // Both factories must refuse the same options, so a bad setting fails at creation rather
        // than on the first call.
        Assert.Throws<ArgumentException>(() => MxGatewayClient.Create(options));
        Assert.Throws<ArgumentException>(() => GalaxyRepositoryClient.Create(options));
    }

    [Fact]
    public void TheConnectionHonoursTheTlsAndTimeoutSettings()
    {
        // Plain HTTP with a 3 second connect timeout, to check that the timeout reaches the
        // handler and no certificate callback is installed.
        var plain = GalaxyRepositoryClient.CreateSocketsHttpHandler(new MxGatewayClientOptions
        {
            Endpoint = Valid.Endpoint, ApiKey = "key", UseTls = false, ConnectTimeout = TimeSpan.FromSeconds(3)
        });
        // TLS with a server name override and validation turned off, to check the target host and
        // an accept-all callback.
        var trusting = GalaxyRepositoryClient.CreateSocketsHttpHandler(new MxGatewayClientOptions
        {
            Endpoint = Valid.Endpoint, ApiKey = "key", ServerNameOverride = "gateway.local", RequireCertificateValidation = false
        });

        Assert.Equal(TimeSpan.FromSeconds(3), plain.ConnectTimeout);
        Assert.Null(plain.SslOptions.RemoteCertificateValidationCallback);
        Assert.Equal("gateway.local", trusting.SslOptions.TargetHost);
        // The callback is called with a chain error and no certificate, and must still return
        // true, so any certificate is accepted.
        Assert.True(trusting.SslOptions.RemoteCertificateValidationCallback!(this, null, null, System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors));
        // Default options leave the callback null, so the platform's own certificate validation
        // applies.
        Assert.Null(GalaxyRepositoryClient.CreateSocketsHttpHandler(Valid).SslOptions.RemoteCertificateValidationCallback);
    }

    /// <summary>
    /// The expected budget is every attempt's timeout, plus retry delays that double from the
    /// initial one, plus one more timeout. With no retries that is 1000 + 1000 = 2000 ms. With
    /// three retries it is 4 × 1000 + (200 + 400 + 800) + 1000 = 6400 ms.
    /// </summary>
    [Theory]
    [InlineData(0, 100, 1000, 1000 + 1000)]
    [InlineData(3, 200, 1000, 4 * 1000 + 200 + 400 + 800 + 1000)]
    public void TheOverallBudgetCoversEveryAttemptAndDelay(int retries, int delayMs, int timeoutMs, int budgetMs)
    {
        var retry = new MxGatewayClientRetryOptions { MaxRetries = retries, InitialDelay = TimeSpan.FromMilliseconds(delayMs) };

        Assert.Equal(
            TimeSpan.FromMilliseconds(budgetMs),
            MxGatewayClientRetryPolicy.ComputeOverallBudget(retry, TimeSpan.FromMilliseconds(timeoutMs)));
    }
}
