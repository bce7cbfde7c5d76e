// Stands in for the Rennobex API server: start, routing, request reading and answer writing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Models;

RennobexServer.Server.Build(args).Run();

namespace RennobexServer
{
    /// <summary>An answer other than 202: the status and the message of its ModelMessageExceptionObj row.</summary>
    public class ApiError : Exception
    {
        public ApiError(int status, string message) : base(message) { Status = status; }
        public int Status { get; }
    }

    public static class Server
    {
        static readonly object Gate = new object();
        static readonly Dictionary<string, Tuple<bool, Func<Req, IResult>>> Routes = new Dictionary<string, Tuple<bool, Func<Req, IResult>>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The server's state; a test may load it afresh with Reset.</summary>
        public static State State { get; private set; }

        public static void Reset() { State = State.Load(Path.Combine(AppContext.BaseDirectory, "seed.json")); }

        public static WebApplication Build(string[] args)
        {
            Reset();
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                builder.WebHost.UseUrls("http://127.0.0.1:5080/");
            var app = builder.Build();
            Accounts.Map();
            Catalog.Map();
            Visits.Map();
            Storage.Map();
            DoctorSide.Map();
            app.Map("/{**path}", Handle);
            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("Rennobex server stand-in listening on " + string.Join(", ", app.Urls)));
            return app;
        }

        /// <summary>Adds an endpoint; a personal one refuses a call without a valid Token.</summary>
        public static void On(string path, Func<Req, IResult> run, bool personal = true)
        {
            Routes[path] = Tuple.Create(personal, run);
        }

        static async Task Handle(HttpContext ctx)
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var q in ctx.Request.Query)
                fields[q.Key] = q.Value;
            IFormFileCollection files = null;
            if (ctx.Request.HasFormContentType)
            {
                var form = await ctx.Request.ReadFormAsync();
                foreach (var f in form)
                    fields[f.Key] = f.Value;
                files = form.Files;
            }
            var path = ctx.Request.Path.Value.Trim('/');
            IResult result;
            lock (Gate)
            {
                var r = new Req { Ctx = ctx, F = fields, Files = files, S = State };
                r.Me = State.ByToken(r["Token"]);
                try
                {
                    Tuple<bool, Func<Req, IResult>> route;
                    if (Routes.TryGetValue(path, out route))
                        result = route.Item1 && r.Me == null ? Fail(401, "Sign in first: the token is missing or not valid") : route.Item2(r);
                    else
                        result = Pages.Get(r, path) ?? Fail(404, "No such address: " + path);
                }
                catch (ApiError e) { result = Fail(e.Status, e.Message); }
            }
            await result.ExecuteAsync(ctx);
        }

        public static IResult Ok<T>(Table<T> table) where T : Record
        {
            return Results.Text(table.PackData(), "application/json", Encoding.UTF8, 202);
        }

        public static IResult Ok() { return Results.Text("[]", "application/json", Encoding.UTF8, 202); }

        public static IResult Fail(int status, string message)
        {
            return Results.Text(One<ModelMessageExceptionObj>(m => { m.Message = message; m.Exception = ((HttpStatusCode)status).ToString(); }).PackData(),
                "application/json", Encoding.UTF8, status);
        }

        /// <summary>Raw bytes (files, pictures): 202 to the API's POST, 200 to a GET that an image view or a download asks.</summary>
        public static IResult Bytes(Req r, byte[] bytes, string type)
        {
            return new Raw { Bytes = bytes, Type = type, Status = HttpMethods.IsGet(r.Ctx.Request.Method) ? 200 : 202 };
        }

        class Raw : IResult
        {
            public byte[] Bytes; public string Type; public int Status;

            public Task ExecuteAsync(HttpContext ctx)
            {
                ctx.Response.StatusCode = Status;
                ctx.Response.ContentType = Type;
                return ctx.Response.Body.WriteAsync(Bytes, 0, Bytes.Length);
            }
        }

        public static Table<T> Rows<T, X>(IEnumerable<X> items, Action<T, X> fill) where T : Record
        {
            var table = new Table<T>();
            foreach (var item in items)
                fill((T)table.AddRecord(), item);
            return table;
        }

        public static Table<T> One<T>(Action<T> fill) where T : Record { return Rows<T, int>(new[] { 0 }, (r, _) => fill(r)); }

        public static IEnumerable<X> Page<X>(this IEnumerable<X> items, Req r)
        {
            return items.Skip(r.Int("Offset", 0)).Take(r.Int("Limit", int.MaxValue));
        }
    }

    /// <summary>One request: its form or query fields, its files, the state and the account of its token.</summary>
    public class Req
    {
        static readonly string[] DateForms = { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm", "yyyy/MM/dd", "dd.MM.yyyy", "HH:mm" };
        public HttpContext Ctx;
        public Dictionary<string, string> F;
        public IFormFileCollection Files;
        public State S;
        public Account Me;

        public string this[string name] { get { string v; return F.TryGetValue(name, out v) && v != "" ? v : null; } }
        public string Base { get { return Ctx.Request.Scheme + "://" + Ctx.Request.Host + "/"; } }
        public string Ip { get { return Convert.ToString(Ctx.Connection.RemoteIpAddress); } }

        public string Need(string name) { return this[name] ?? throw new ApiError(400, "The field " + name + " is required"); }
        public long Long(string name) { return Number(name, Need(name)); }
        public long Long(string name, long empty) { return this[name] == null ? empty : Long(name); }
        public int Int(string name) { return (int)Long(name); }
        public int Int(string name, int empty) { return this[name] == null ? empty : Int(name); }
        public decimal Dec(string name) { return decimal.Parse(Need(name), NumberStyles.Float, CultureInfo.InvariantCulture); }

        long Number(string name, string value)
        {
            long n;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                throw new ApiError(400, "The field " + name + " is not a number: " + value);
            return n;
        }

        public List<int> Ids(string name)
        {
            var v = this[name];
            return v == null ? null : v.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => (int)Number(name, x.Trim())).ToList();
        }

        /// <summary>A date as the client's DateEncoder writes it; UTC forms are turned to the server's local time.</summary>
        public DateTime? Date(string name)
        {
            var v = this[name];
            if (v == null)
                return null;
            DateTime d;
            if (DateTime.TryParseExact(v, "yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out d))
                return d.ToLocalTime();
            if (DateTime.TryParseExact(v, DateForms, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) || DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            throw new ApiError(400, "The field " + name + " is not a date: " + v);
        }

        public IFormFile File(string name) { return Files?.GetFile(name) ?? throw new ApiError(400, "The file " + name + " is missing"); }

        public static byte[] Bytes(IFormFile file)
        {
            using (var ms = new MemoryStream())
            {
                file.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public string Image(string name) { return name == null ? null : Base + "api/ClinicImageGet.jaxis?Image=" + Uri.EscapeDataString(name); }

        /// <summary>The doctor of the signed-in account (doctor-side calls).</summary>
        public Doctor Expert
        {
            get
            {
                if (Me.Expert == 0)
                    throw new ApiError(403, "This account is not a doctor's");
                return S.Doctor(Me.Expert);
            }
        }
    }
}
