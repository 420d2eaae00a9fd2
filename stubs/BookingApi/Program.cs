// Stand-in for the remote booking API: serves until stopped, e.g. with --urls http://127.0.0.1:5080.
BookingApi.StandIn.Build(args).Run();
