// Writes a value to a tag through the gateway, reads it back, shows its events, then browses
// the plant model. Usage: MxGatewayExample <endpoint> <api-key> <tag> <value>
using System.Globalization;
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

// Runs one pass against a gateway and prints each step. It drives a single tag through register,
// add, advise, write and a bulk read, then prints up to three streamed events. It tears the item
// and session down in the reverse order, then lists plant-model roots through a second client
// built from the same options. Exit code 2 means a wrong argument count and 0 a finished run. Only
// the event-stream timeout is caught here; other failures end the program.
if (args.Length != 4)
{
    Console.Error.WriteLine("usage: MxGatewayExample <endpoint> <api-key> <tag> <value>");
    Console.Error.WriteLine("  for example: MxGatewayExample http://127.0.0.1:5071 demo-key Pump_001.Speed 12.5");
    return 2;
}

// new Uri throws UriFormatException on a malformed endpoint before anything connects. The value
// text is parsed below, so "12" is written as an integer, "12.5" as a double and "True" as a
// boolean.
var (endpoint, apiKey, tag, text) = (args[0], args[1], args[2], args[3]);
var options = new MxGatewayClientOptions { Endpoint = new Uri(endpoint), ApiKey = apiKey };

// The value is written as the first type it parses as: a boolean, an integer, a number, or text.
MxValue value = bool.TryParse(text, out var flag) ? flag.ToMxValue()
    : int.TryParse(text, CultureInfo.InvariantCulture, out var integer) ? integer.ToMxValue()
    : double.TryParse(text, CultureInfo.InvariantCulture, out var number) ? number.ToMxValue()
    : text.ToMxValue();

// The session is declared inside this block, so it is disposed before the client at the block's
// end.
await using (var client = MxGatewayClient.Create(options))
{
    // A reply whose protocol status is not Ok throws MxGatewaySessionException here rather than
    // returning a session.
    await using var session = await client.OpenSessionAsync("example");
    Console.WriteLine($"Session {session.SessionId} open on {session.OpenSessionReply.BackendName}.");

    // The returned value is passed to every later item call and to UnregisterAsync.
    var server = await session.RegisterAsync("example");
    var item = await session.AddItemAsync(server, tag);
    // Advising before writing is what lets the event stream read below carry the write's change.
    await session.AdviseAsync(server, item);
    await session.WriteAsync(server, item, value, userId: 0);
    // This prints the value as sent, converted back to a CLR value, not what the gateway stored.
    Console.WriteLine($"Wrote {tag} = {value.ToClrValue()}.");

    // A one-tag list goes in, so entry 0 of the reply is this tag's result.
    var read = (await session.ReadBulkAsync(server, [tag], TimeSpan.FromSeconds(5)))[0];
    Console.WriteLine(read.WasSuccessful
        ? $"Read back {tag} = {read.Value.ToClrValue()} (quality {read.Quality}, {read.SourceTimestamp.ToDateTimeOffset():O})."
        : $"Reading {tag} failed: {read.ErrorMessage}");

    // The advise sent the old value and the write the new one; the write's completion follows.
    using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(5));
    // Counts gap markers and events alike, so at most three lines are printed in all.
    var shown = 0;
    try
    {
        // If fewer than three items arrive within 5 seconds, the token cancels and the loop ends
        // by OperationCanceledException.
        await foreach (var streamItem in session.StreamEventItemsAsync(0, timeout.Token))
        {
            var gatewayEvent = streamItem.Event;
            Console.WriteLine(streamItem.IsReplayGap
                ? $"Event gap: events before {streamItem.ReplayGap!.OldestAvailableSequence} were dropped."
                : $"Event #{gatewayEvent.WorkerSequence}: {gatewayEvent.Family} item {gatewayEvent.ItemHandle} value {gatewayEvent.Value?.ToClrValue()}");
            if (++shown == 3)
            {
                break;
            }
        }
    }
    catch (OperationCanceledException)
    {
        // Reached only on timeout; leaving after the third item by break prints nothing.
        Console.WriteLine("No more events.");
    }

    // The teardown reverses the setup: unadvise, remove the item, unregister, then close.
    await session.UnAdviseAsync(server, item);
    await session.RemoveItemAsync(server, item);
    await session.UnregisterAsync(server);
    Console.WriteLine($"Session closed: {(await session.CloseAsync()).FinalState}.");
}

await using (var plantModel = GalaxyRepositoryClient.Create(options))
{
    var roots = await plantModel.BrowseAsync();
    Console.WriteLine($"Plant-model roots: {string.Join(", ", roots.Select(root => root.Object.TagName))}");
    // Guards roots[0], which would throw on a model with no roots.
    if (roots.Count > 0)
    {
        // Children is read on the next line only after this expansion has filled it.
        await roots[0].ExpandAsync();
        Console.WriteLine($"Children of {roots[0].Object.TagName}: {string.Join(", ", roots[0].Children.Select(child => child.Object.TagName))}");
    }
}

return 0;
