using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using Xunit;

namespace BriviRen.Services.Tests
{
    /// <summary>
    /// Runs ServiceBase against a local HTTP listener that plays the REST server: the request it
    /// sends and how it reads the ResponseDTO envelope of the reply.
    /// </summary>
    public class ServiceBaseTests
    {
        /// <summary>
        /// The payload both sent and read back. Confirmed is nullable so an empty string in a reply
        /// can be checked to read as null.
        /// </summary>
        public class Visit
        {
            public string Code { get; set; }
            public DateTime When { get; set; }
            public bool Active { get; set; }
            public bool? Confirmed { get; set; }
        }

        /// <summary>
        /// Filled in by the server task and read after the wait. A field stays null if no request
        /// arrived.
        /// </summary>
        private class Seen
        {
            public string Method;
            public string Path;
            public string Query;
            public string Authorization;
            public string Body;
        }

        /// <summary>
        /// Binding port 0 lets the OS choose the port. Stopping the probe frees it for the
        /// listener, and in the refused test leaves nothing listening there.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Answers one call under http://localhost:port/rms with the given status and body, after
        /// the given delay, and hands back what the client sent.
        /// </summary>
        private static Seen Exchange(HttpStatusCode status, string reply, Action<string> call, int delay = 0)
        {
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            var seen = new Seen();
            // GetContext blocks until the first request, and only that one is answered.
            var server = Task.Run(() =>
            {
                var context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    seen.Body = reader.ReadToEnd();
                }
                seen.Method = context.Request.HttpMethod;
                seen.Path = context.Request.Url.AbsolutePath;
                seen.Query = context.Request.Url.Query;
                seen.Authorization = context.Request.Headers["Authorization"];
                // The delay holds the reply back so a client timeout can be tested.
                Thread.Sleep(delay);
                // Writing fails if the client already gave up and closed the connection.
                try
                {
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.StatusCode = (int)status;
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // A client that gave up waiting has closed the connection.
                }
            });
            try
            {
                call("http://localhost:" + port + "/rms");
                // The wait is bounded at 5 seconds, and the listener is closed in every case so
                // the port is freed.
                server.Wait(5000);
                return seen;
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// Traced: the route "services/visit/{code}" with code V1 gives "/rms/services/visit/V1".
        /// The sent date 2021-03-03 14:05:09 becomes "20210303140509". In the reply, "Y" reads as
        /// true, "" as null, and "20240305140709" as 2024-03-05 14:07:09.
        /// </summary>
        [Fact]
        public void PostSendsServerDatesAndBasicCredentialsAndReadsTheDataOfASuccess()
        {
            Visit result = null;
            var body = new Visit { Code = "V1", When = new DateTime(2021, 3, 3, 14, 5, 9), Active = true };
            var seen = Exchange(HttpStatusCode.OK,
                "{\"status\":\"SUCCESS\",\"message\":null,\"data\":{\"code\":\"V1\",\"when\":\"20240305140709\",\"active\":\"Y\",\"confirmed\":\"\"}}",
                baseUrl => result = ServiceBase.SendRequest<Visit, Visit>(baseUrl, "cashier", "pw", "services/visit/{code}", Method.POST,
                    new Dictionary<string, string> { { "code", "V1" } }, null, body, false, string.Empty, true));

            Assert.Equal("POST", seen.Method);
            Assert.Equal("/rms/services/visit/V1", seen.Path);
            Assert.Equal("{\"Code\":\"V1\",\"When\":\"20210303140509\",\"Active\":true,\"Confirmed\":null}", seen.Body);
            // Basic credentials are the base64 of "cashier:pw".
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("cashier:pw")), seen.Authorization);
            Assert.Equal("V1", result.Code);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), result.When);
            Assert.True(result.Active);
            Assert.Null(result.Confirmed);
        }

        /// <summary>
        /// A user name of only whitespace sends no Authorization header, and the dictionary becomes
        /// the query string. A SUCCESS without data gives default(Visit), null, replacing the Visit
        /// set beforehand.
        /// </summary>
        [Fact]
        public void GetWithoutUserNameSendsNoCredentialsAndASuccessWithoutDataGivesDefault()
        {
            Visit result = new Visit();
            var seen = Exchange(HttpStatusCode.OK, "{\"status\":\"SUCCESS\"}",
                baseUrl => result = ServiceBase.SendRequestGET<Visit>(baseUrl, " ", "pw", "services/visits",
                    new Dictionary<string, string> { { "store", "S01" } }, null, string.Empty));

            Assert.Equal("GET", seen.Method);
            Assert.Equal("?store=S01", seen.Query);
            Assert.Null(seen.Authorization);
            Assert.Null(result);
        }

        /// <summary>
        /// A string body is expected on the wire exactly as given, and the token becomes a Bearer
        /// header. The data 7 is read as int.
        /// </summary>
        [Fact]
        public void JsonTextGoesOutAsGivenWithTheBearerToken()
        {
            int result = -1;
            var seen = Exchange(HttpStatusCode.OK, "{\"status\":\"SUCCESS\",\"data\":7}",
                baseUrl => result = ServiceBase.SendRequest<int, string>(baseUrl, null, null, "services/report", Method.POST,
                    null, null, "{\"when\":\"2024-03-05\"}", true, "t0k3n", false));

            Assert.Equal("{\"when\":\"2024-03-05\"}", seen.Body);
            Assert.Equal("Bearer t0k3n", seen.Authorization);
            Assert.Equal(7, result);
        }

        /// <summary>
        /// Four failures: the FAIL message passes through, and a reply without an envelope gives
        /// "Server response error!". A 404 gives its status name. A refused connection gives the
        /// same message as the missing envelope. Record.Exception captures each without ending the
        /// test.
        /// </summary>
        [Fact]
        public void FailedRepliesThrowWhatWentWrong()
        {
            Func<string, Visit> call = baseUrl => ServiceBase.SendRequest<Visit, object>(baseUrl, "cashier", "pw", "services/visit",
                Method.GET, null, null, null, false, string.Empty, true);

            Exception failed = null, unwrapped = null, refused = null, notFound = null;
            Exchange(HttpStatusCode.OK, "{\"status\":\"FAIL\",\"message\":\"Customer is locked\"}",
                baseUrl => failed = Record.Exception(() => call(baseUrl)));
            Exchange(HttpStatusCode.OK, "{\"code\":\"V1\"}",
                baseUrl => unwrapped = Record.Exception(() => call(baseUrl)));
            Exchange(HttpStatusCode.NotFound, "",
                baseUrl => notFound = Record.Exception(() => call(baseUrl)));
            // No Exchange here, so nothing listens on the chosen port.
            refused = Record.Exception(() => call("http://localhost:" + FreePort() + "/rms"));

            Assert.Equal("Customer is locked", failed.Message);
            Assert.Equal("Server response error!", unwrapped.Message);
            Assert.Equal("HTTP STATUS: NotFound", notFound.Message);
            Assert.Equal("Server response error!", refused.Message);
        }

        /// <summary>
        /// The client timeout is 300 ms while the server waits 2000 ms before replying, so its late
        /// write fails inside the server's catch.
        /// </summary>
        [Fact]
        public void AReplyLaterThanTheTimeoutThrowsTimeOut()
        {
            Exception late = null;
            Exchange(HttpStatusCode.OK, "{\"status\":\"SUCCESS\"}",
                baseUrl => late = Record.Exception(() => ServiceBase.SendRequest<Visit, object>(baseUrl, "cashier", "pw", "services/visit",
                    Method.GET, null, null, null, false, string.Empty, true, 300)),
                2000);

            Assert.Equal("Request Time Out!", late.Message);
        }
    }
}
