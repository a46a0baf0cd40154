// Stand-in for the MxGateway service: starts it with the settings given on the command line.
await MxGatewayStandIn.StandInHost.Build(args).RunAsync();
