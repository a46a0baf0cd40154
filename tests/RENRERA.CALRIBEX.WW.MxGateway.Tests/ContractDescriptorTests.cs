/*
 * Checks that each descriptor compiled into the contracts assembly matches the one in the
 * checked-in reflection source copied next to the tests. The checked-in descriptor is rebuilt from
 * the base64 literals in that source, and both are compared as JSON with their file options
 * cleared.
 */
using System.Text.RegularExpressions;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class ContractDescriptorTests
{
    public static TheoryData<string, string> Schemas => new()
    {
        { "MxaccessGatewayReflection.cs", "mxaccess_gateway.proto" },
        { "MxaccessWorkerReflection.cs", "mxaccess_worker.proto" },
    };

    [Theory]
    [MemberData(nameof(Schemas))]
    public void GeneratedDescriptorMatchesTheCheckedInOne(string checkedInFile, string protoFile)
    {
        // Picks the compiled descriptor whose proto file name matches the row and turns it into
        // its FileDescriptorProto form.
        var generated = new[] { MxaccessGatewayReflection.Descriptor, MxaccessWorkerReflection.Descriptor }
            .Single(descriptor => descriptor.Name == protoFile)
            .ToProto();

        var source = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Descriptors", checkedInFile));
        // The reflection source holds the descriptor as quoted base64 pieces inside one
        // string.Concat call. The slice runs from that call to the first "));" after it.
        var start = source.IndexOf("string.Concat(", StringComparison.Ordinal);
        var end = source.IndexOf("));", start, StringComparison.Ordinal);
        // Joins the contents of every quoted literal in the slice, in order, to get the complete
        // base64 text.
        var base64 = string.Concat(Regex.Matches(source[start..end], "\"([^\"]*)\"").Select(match => match.Groups[1].Value));
        var checkedIn = FileDescriptorProto.Parser.ParseFrom(Convert.FromBase64String(base64));

        // File options are cleared on both sides so that only differences in the schema itself
        // fail the comparison.
        generated.Options = null;
        checkedIn.Options = null;
        Assert.Equal(JsonFormatter.Default.Format(checkedIn), JsonFormatter.Default.Format(generated));
    }
}
