// Stand-in for the WebMoney exchanger's XML interfaces (for tests and local runs).
// Usage: mono ExchangerServer.exe http://127.0.0.1:PORT/ BALANCE
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ExchangerServer;

static class Program
{
    static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: ExchangerServer.exe http://127.0.0.1:PORT/ BALANCE");
            Environment.Exit(2);
        }
        var book = new Book(Book.Num(args[1]));
        var listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("listening on " + args[0]);
        while (true)
        {
            var ctx = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Serve(book, ctx));
        }
    }

    static void Serve(Book book, HttpListenerContext ctx)
    {
        XElement reply;
        try
        {
            XElement req = null;
            if (ctx.Request.HasEntityBody)
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.GetEncoding(1251)))
                    req = XElement.Parse(r.ReadToEnd());
            var name = Path.GetFileName(ctx.Request.Url.AbsolutePath).ToLowerInvariant();
            lock (book) reply = book.Handle(name, ctx.Request.QueryString, req);
        }
        catch (Exception e)
        {
            // The client uses retdesc as a format string, so braces must not reach it.
            reply = Book.Reply(-1, "Неверный запрос: " + e.Message.Replace('{', '(').Replace('}', ')'));
        }
        try
        {
            if (reply == null)
                ctx.Response.StatusCode = 404;
            else
            {
                var bytes = new UTF8Encoding(false).GetBytes(
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + reply.ToString(SaveOptions.DisableFormatting));
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            ctx.Response.Close();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
        }
    }
}
