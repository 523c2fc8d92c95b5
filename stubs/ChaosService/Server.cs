// Stand-in for the Chaos web services: an HttpListener on 127.0.0.1 that answers the settings
// service, the OAuth2 token endpoint and the component service the way the client in
// 002_BratenixChaosWebServicesServiceA calls them. Tests start it in-process with Server.Start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Bratenix.Chaos.Common.Result;
using Bratenix.Chaos.WebServices.Common.Contract.Transfer.Settings;
using Bratenix.Chaos.WebServices.Service.Contract.Serialization;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ChaosService
{
    public sealed class Server : IDisposable
    {
        static readonly string[] Controllers = { "component", "object", "vl", "area", "location", "system", "type", "group", "metadata", "coordinatesystem" };

        readonly HttpListener listener = new HttpListener();
        readonly Data data;
        readonly Api api;
        readonly Dictionary<string, Session> tokens = new Dictionary<string, Session>();
        readonly Dictionary<string, User> refreshTokens = new Dictionary<string, User>();

        Server(int port, string dataFile)
        {
            data = Data.Load(dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            api = new Api(data);
            Address = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Address);
        }

        /// <summary>http://127.0.0.1:port/ : the address to give the client (settings service).</summary>
        public string Address { get; }

        /// <summary>Loads the data file (null: data.json beside the program) and starts listening.</summary>
        public static Server Start(int port, string dataFile)
        {
            var server = new Server(port, dataFile);
            server.listener.Start();
            server.listener.BeginGetContext(server.OnContext, null);
            return server;
        }

        /// <summary>Lets every issued access token expire now; refresh tokens stay valid.</summary>
        public void ExpireTokens()
        {
            lock (data) tokens.Clear();
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        public void Dispose() => Stop();

        void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception) { return; } // stopped
            Handle(ctx);
        }

        void Handle(HttpListenerContext ctx)
        {
            Reply reply;
            try
            {
                string raw = ctx.Request.RawUrl;
                int q = raw.IndexOf('?');
                var call = new Call
                {
                    Method = ctx.Request.HttpMethod,
                    Query = Parse(q < 0 ? "" : raw.Substring(q + 1), false),
                };
                var segs = (q < 0 ? raw : raw.Substring(0, q)).Split('/').Select(Uri.UnescapeDataString).ToList();
                while (segs.Count > 0 && segs[segs.Count - 1] == "") segs.RemoveAt(segs.Count - 1);
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    call.Body = reader.ReadToEnd();
                lock (data)
                    reply = Dispatch(call, segs, ctx.Request.Headers["Authorization"]);
            }
            catch (Fail f)
            {
                reply = Error(f.Status, f.Reason, f.Message);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is JsonException)
            {
                reply = Error(400, ResultReason.BadRequest, e.Message);
            }
            catch (Exception e)
            {
                reply = Error(500, ResultReason.Unknown, e.Message);
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(reply.Body);
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.Type;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { /* client went away */ }
        }

        Reply Dispatch(Call call, List<string> segs, string authorization)
        {
            string path = string.Join("/", segs).ToLowerInvariant();
            if (path.EndsWith("api/1/settings/auth") && call.Method == "GET")
                return Json(new AuthenticationSettingsDto { AuthenticationEndpoint = Address + "token" });
            if (path.EndsWith("api/1/settings/service") && call.Method == "GET")
                return Json(new ServiceSettingsDto { ComponentServiceUrl = Address + "cs/", BcfServiceUrl = Address + "bcf/", DownloadServiceUrl = Address + "download/" });
            if (path == "/token" && call.Method == "POST")
                return Token(Parse(call.Body, true));

            // Component service: {prefix}/{1|2}/{controller}/...; any prefix is accepted.
            int v = Enumerable.Range(0, Math.Max(0, segs.Count - 1)).FirstOrDefault(i => (segs[i] == "1" || segs[i] == "2") && Controllers.Contains(segs[i + 1].ToLowerInvariant()));
            if (v == 0) throw new Fail(404, ResultReason.BadRequest, "Okänd adress: " + path);
            call.Seg = segs.Skip(v + 1).ToArray();

            string token = authorization != null && authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? authorization.Substring(7).Trim() : null;
            if (token == null || !tokens.TryGetValue(token, out var session) || session.Expires <= DateTime.UtcNow)
                throw new Fail(401, ResultReason.Unknown, "Ej inloggad eller ogiltig token");
            call.User = session.User;

            object result = api.Handle(call);
            return result as Reply ?? Json(result);
        }

        Reply Token(Dictionary<string, string> form)
        {
            form.TryGetValue("grant_type", out var grant);
            if (grant == "password")
            {
                form.TryGetValue("username", out var name);
                form.TryGetValue("password", out var password);
                if (form.TryGetValue("client_id", out var client) && data.Clients != null && !data.Clients.Contains(client))
                    return OAuthError("invalid_client", "Klienten stöds inte: " + client, null);
                var user = data.Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
                if (user == null || user.Password != password)
                    return OAuthError("invalid_grant", null, null);
                if (user.Disabled)
                    return OAuthError("invalid_grant", "Kontot är spärrat", Address + "konto");
                return Issue(user);
            }
            if (grant == "refresh_token")
            {
                form.TryGetValue("refresh_token", out var refresh);
                if (refresh == null || !refreshTokens.TryGetValue(refresh, out var user))
                    return OAuthError("invalid_grant", null, null);
                refreshTokens.Remove(refresh);
                return Issue(user);
            }
            return OAuthError("unsupported_grant_type", null, null);
        }

        Reply Issue(User user)
        {
            string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
            tokens[access] = new Session { User = user, Expires = DateTime.UtcNow.AddMinutes(data.TokenMinutes) };
            refreshTokens[refresh] = user;
            // expires_in is in seconds, as OAuth2 gives it.
            var body = new JObject { ["access_token"] = access, ["token_type"] = "Bearer", ["expires_in"] = data.TokenMinutes * 60, ["refresh_token"] = refresh };
            return new Reply(200, body.ToString(Formatting.None));
        }

        static Reply OAuthError(string error, string description, string uri)
        {
            var body = new JObject { ["error"] = error };
            if (description != null) body["error_description"] = description;
            if (uri != null) body["error_uri"] = uri;
            return new Reply(400, body.ToString(Formatting.None));
        }

        /// <summary>The error shape the client parses: {"Message": "&lt;ErrorDto as JSON&gt;"}.</summary>
        static Reply Error(int status, ResultReason reason, string message)
        {
            var dto = new ErrorDto(reason, message) { ErrorCode = status };
            return new Reply(status, new JObject { ["Message"] = ToJson(dto) }.ToString(Formatting.None));
        }

        internal static Reply Json(object value) => new Reply(200, ToJson(value));

        internal static string ToJson(object value)
        {
            var writer = new StringWriter();
            ContractSerializer.DefaultSerializer.Serialize(writer, value);
            return writer.ToString();
        }

        /// <summary>Query string or form body; a key without '=' gets an empty value.</summary>
        static Dictionary<string, string> Parse(string text, bool form)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq), value = eq < 0 ? "" : pair.Substring(eq + 1);
                if (form) { key = key.Replace('+', ' '); value = value.Replace('+', ' '); }
                result[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
            }
            return result;
        }

        class Session
        {
            public User User;
            public DateTime Expires;
        }
    }

    class Reply
    {
        public Reply(int status, string body, string type = "application/json; charset=utf-8")
        {
            Status = status;
            Body = body;
            Type = type;
        }

        public int Status;
        public string Body, Type;
    }

    class Fail : Exception
    {
        public Fail(int status, ResultReason reason, string message) : base(message)
        {
            Status = status;
            Reason = reason;
        }

        public int Status;
        public ResultReason Reason;
    }
}
