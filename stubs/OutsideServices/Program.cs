// Stand-in for the outside HTTP services that CYMETIX calls, on 127.0.0.1 (port: first argument, default 14340):
//   /sms/send?mobile=&content=   the SMS gateway: records the message instead of sending it, answers "OK"
//   /sms/list?mobile=            the recorded messages for a mobile (one per line, oldest first), for a person or a test
//   /licence/check?domain=       the licence server: no domain is licensed here, it always refuses ("0")
using System.Net;
using System.Text;

var port = args.Length > 0 ? args[0] : "14340";
var messages = new List<(string Mobile, string Content)>();
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{port}");
while (true)
{
    var ctx = await listener.GetContextAsync();
    var q = ctx.Request.QueryString;
    if (ctx.Request.HasEntityBody)
    {
        using var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8);
        q.Add(System.Web.HttpUtility.ParseQueryString(await reader.ReadToEndAsync()));
    }
    string answer;
    switch (ctx.Request.Url!.AbsolutePath.ToLowerInvariant())
    {
        case "/sms/send":
            lock (messages) messages.Add((q["mobile"] ?? "", q["content"] ?? ""));
            Console.WriteLine($"sms to {q["mobile"]}: {q["content"]}");
            answer = "OK";
            break;
        case "/sms/list":
            lock (messages) answer = string.Join("\n", messages.Where(m => m.Mobile == q["mobile"]).Select(m => m.Content));
            break;
        case "/licence/check":
            answer = "0";
            break;
        default:
            ctx.Response.StatusCode = 404;
            answer = "";
            break;
    }
    var bytes = Encoding.UTF8.GetBytes(answer);
    ctx.Response.ContentType = "text/plain; charset=utf-8";
    await ctx.Response.OutputStream.WriteAsync(bytes);
    ctx.Response.Close();
}
