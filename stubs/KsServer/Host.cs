// Replacement of the back-end server (not the real one): hosts Services.asmx with ASP.NET on
// 127.0.0.1 through HttpListener, since Debian's xsp4 does not start on this Mono.
// Usage: mono bin/KsServer.exe <port> <connection string>
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace KsServer
{
    public class Host : MarshalByRefObject
    {
        public static void Main(string[] args)
        {
            string dir = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Host).Assembly.Location));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", dir);
            host.Run(int.Parse(args[0]), args[1]);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Run(int port, string connectionString)
        {
            Db.ConnectionString = connectionString;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("KsServer listening on 127.0.0.1:" + port);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    HttpRuntime.ProcessRequest(new ListenerWorkerRequest(ctx));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                }
            }
        }
    }

    /// <summary>
    /// Hands one HttpListener request to ASP.NET and its answer back.
    /// </summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext ctx;
        private readonly byte[] body;
        private readonly MemoryStream output = new MemoryStream();
        private bool closed;

        public ListenerWorkerRequest(HttpListenerContext ctx)
            : base(ctx.Request.Url.AbsolutePath.TrimStart('/'), ctx.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.ctx = ctx;
            MemoryStream ms = new MemoryStream();
            ctx.Request.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }

        /// <summary>
        /// SimpleWorkerRequest reports every request as GET; passing the listener's verb lets
        /// POSTed SOAP calls reach Services.asmx.
        /// </summary>
        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        public override string GetUriPath() { return ctx.Request.Url.AbsolutePath; }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override string GetKnownRequestHeader(int index) { return ctx.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return ctx.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            string[][] headers = new string[ctx.Request.Headers.Count][];
            for (int i = 0; i < headers.Length; i++)
                headers[i] = new string[] { ctx.Request.Headers.GetKey(i), ctx.Request.Headers.Get(i) };
            return headers;
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override int GetPreloadedEntityBodyLength() { return body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        /// <summary>
        /// SimpleWorkerRequest ignores status and response headers and writes the body to its
        /// TextWriter. Here the status and headers go to the listener response, and the body is
        /// buffered until the final flush.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { ctx.Response.StatusCode = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name == "Content-Type") ctx.Response.ContentType = value;
            else if (name != "Content-Length" && name != "Transfer-Encoding" && name != "Connection") ctx.Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] data = File.ReadAllBytes(filename);
            output.Write(data, (int)offset, length < 0 ? data.Length - (int)offset : (int)length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }

        public override void FlushResponse(bool finalFlush)
        {
            if (!finalFlush || closed) return;
            closed = true;
            ctx.Response.ContentLength64 = output.Length;
            output.WriteTo(ctx.Response.OutputStream);
            ctx.Response.Close();
        }

        public override void EndOfRequest()
        {
            FlushResponse(true);
        }
    }
}
