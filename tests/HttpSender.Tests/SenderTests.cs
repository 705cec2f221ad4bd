/*
 * Checks Sender's blocking Get and Post against a one-shot loopback HTTP server. Serve binds a
 * free port, answers a single request with the given status and body, and its task yields the
 * request's method, content type and body. OnUiThread runs the call on a thread whose
 * synchronization context never runs posted work, so a call that waited on that context would hang
 * past the ten-second join.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace HttpSender.Tests
{
    public class SenderTests
    {
        /// <summary>
        /// 如同忙于点击事件的WPF UI线程: 投递到此上下文的工作永不执行
        /// </summary>
        private class BusyUiContext : SynchronizationContext
        {
            /// <summary>
            /// Posted callbacks are dropped unrun, so any continuation captured onto this context
            /// never resumes.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { }
            public override void Send(SendOrPostCallback d, object state) { }
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose an unused port; the probe is stopped so HttpListener can
            // bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// 在回环地址上应答一次请求, 任务给出收到的请求方法、内容类型和正文
        /// </summary>
        private static (string url, Task<string> request) Serve(int status, string reply)
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var request = Task.Run(async () =>
            {
                var ctx = await listener.GetContextAsync();
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                // A GET has no content type or body, so its string is just "GET " plus spaces, as
                // the Get test expects.
                string seen = ctx.Request.HttpMethod + " " + ctx.Request.ContentType + " " + body;
                ctx.Response.StatusCode = status;
                byte[] data = Encoding.UTF8.GetBytes(reply);
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
                // The listener serves exactly one request, so each test calls Serve again.
                listener.Stop();
                return seen;
            });
            return (url, request);
        }

        /// <summary>
        /// 在UI线程般的同步上下文中调用, 超时则视为卡死
        /// </summary>
        private static string OnUiThread(Func<string> call)
        {
            string result = null;
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new BusyUiContext());
                result = call();
            }) { IsBackground = true };
            thread.Start();
            // Join makes the worker's write to result visible here; on timeout the assertion fails
            // instead.
            Assert.True(thread.Join(TimeSpan.FromSeconds(10)), "Sender在UI线程上卡死");
            return result;
        }

        [Fact]
        public async Task Get_returns_the_body_on_a_ui_thread()
        {
            var (url, request) = Serve(200, "{\"hitokoto\":\"你好\"}");
            Assert.Equal("{\"hitokoto\":\"你好\"}", OnUiThread(() => Sender.Get(url + "?c=a")));
            Assert.StartsWith("GET ", await request);
        }

        [Fact]
        public async Task Post_sends_json_and_returns_the_reply_on_a_ui_thread()
        {
            var (url, request) = Serve(200, "{\"results\":[]}");
            Assert.Equal("{\"results\":[]}", OnUiThread(() => Sender.Post(url, "{\"text\":\"苹果\"}")));
            Assert.Equal("POST application/json {\"text\":\"苹果\"}", await request);
        }

        [Fact]
        public async Task Failures_give_an_empty_string()
        {
            var (url, request) = Serve(500, "服务端异常");
            // Called directly, since only the empty result on a 500 reply matters.
            Assert.Equal("", Sender.Get(url));
            await request;
            // A fresh port with no listener makes the connection fail.
            Assert.Equal("", Sender.Post("http://127.0.0.1:" + FreePort() + "/", "{}"));
        }
    }
}
