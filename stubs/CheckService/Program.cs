// Stand-in for the marking-code check service (ГИС МТ), which can't be reached from here.
// Start: dotnet run --project stubs/CheckService -- <port>
// It listens on 127.0.0.1 at that port until it is stopped.
int port = int.Parse(args[0]);
CheckService.CheckServer.Start(port, Path.Combine(AppContext.BaseDirectory, "codes.json"));
Console.WriteLine($"check service stand-in: http://127.0.0.1:{port}/mobile/check");
Thread.Sleep(Timeout.Infinite);
