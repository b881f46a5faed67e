// Stand-in for the outside HTTP services that CYMETIX calls, on 127.0.0.1 (port: first argument, default 14340):
//   /sms/send?mobile=&content=   the SMS gateway: records the message instead of sending it, answers "OK"
//   /sms/list?mobile=            the recorded messages for a mobile (one per line, oldest first), for a person or a test
//   /licence/check?domain=       the licence server: no domain is licensed here, it always refuses ("0")
//   /item.taobao.com/item.htm?id=N, /detail.tmall.com/item.htm?id=N, /item.jd.com/N.html
//                                the shops' item pages for the product collector (Api/Collector): the row of items.tsv
//                                beside the program, marked up with just the elements that CollectorProdDal reads; else 404
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

var port = args.Length > 0 ? args[0] : "14340";
var messages = new List<(string Mobile, string Content)>();
var items = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "items.tsv")).Skip(1).Select(l => l.Split('\t'))
    .ToDictionary(f => (f[0], f[1]), f => (Title: f[2], Picture: f[3], Price: f[4]));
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
    string answer, contentType = "text/plain; charset=utf-8";
    var path = ctx.Request.Url!.AbsolutePath.ToLowerInvariant();
    var jd = Regex.Match(path, @"^/item\.jd\.com/(\d+)\.html$");
    var item = jd.Success ? ("item.jd.com", jd.Groups[1].Value)
        : path is "/item.taobao.com/item.htm" or "/detail.tmall.com/item.htm" ? (path.Split('/')[1], q["id"] ?? "") : ("", "");
    switch (path)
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
            if (items.TryGetValue(item, out var row))
            {
                answer = ItemPage(item.Item1, row.Title, row.Picture, row.Price);
                contentType = "text/html; charset=utf-8";
                break;
            }
            ctx.Response.StatusCode = 404;
            answer = "";
            break;
    }
    var bytes = Encoding.UTF8.GetBytes(answer);
    ctx.Response.ContentType = contentType;
    await ctx.Response.OutputStream.WriteAsync(bytes);
    ctx.Response.Close();
}

static string ItemPage(string shop, string title, string picture, string price)
{
    var (t, p, m) = (WebUtility.HtmlEncode(title), WebUtility.HtmlEncode(picture), WebUtility.HtmlEncode(price));
    var body = shop switch
    {
        "item.taobao.com" => $"<h3 class=\"tb-main-title\" data-title=\"{t}\">{t}</h3><img id=\"J_ImgBooth\" src=\"{p}\"/><em class=\"tb-rmb-num\">{m}</em>",
        "detail.tmall.com" => $"<div class=\"tb-detail-hd\"><h1>{t}</h1></div><img id=\"J_ImgBooth\" src=\"{p}\"/><span class=\"tm-price\">{m}</span>",
        _ => $"<div class=\"sku-name\">{t}</div><img id=\"spec-img\" data-origin=\"{p}\"/><span class=\"price\">{m}</span>",
    };
    return $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{t}</title></head><body>{body}</body></html>";
}
