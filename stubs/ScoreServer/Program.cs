// Stand-in for the game's score server: prints each posted score and answers 200.
// Start it with a port, `dotnet run --project stubs/ScoreServer PORT`, and point the game at it with
// HTTP_PROXY=http://127.0.0.1:PORT. Proxied requests name the game's server as their host, so the
// listener takes any host name on that port.
using System;
using System.IO;
using System.Net;
using System.Web;

var listener = new HttpListener();
listener.Prefixes.Add($"http://*:{int.Parse(args[0])}/");
listener.Start();
Console.WriteLine($"score server on port {args[0]}");
while (true)
{
    var context = listener.GetContext();
    var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
    Console.WriteLine($"score: name {form["name"]}, score {form["score"]}, berries {form["berries"]}, distance {form["distance"]}");
    context.Response.StatusCode = 200;
    context.Response.Close();
}
