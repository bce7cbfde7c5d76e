/*
 * Gives every server test one in-process server that starts on first use, then restores it to its
 * seed data and signs out before each test. SignIn logs in the demo account through the client and
 * checks that a token was stored.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Rennobex.Core.DataAccessLayer;
using RennobexServer;
using Xunit;

namespace Rennobex.Tests
{
    [CollectionDefinition("server", DisableParallelization = true)]
    public class ServerCollection { }

    /// <summary>
    /// The server replacement runs in this process on a free loopback port; each test starts from the seed and signed out.
    /// </summary>
    [Collection("server")]
    public abstract class ServerTest
    {
        public const string Login = "demo@rennobex.example", Password = "demo12345";
        protected static readonly HttpClient Http = new HttpClient();
        static readonly Lazy<WebApplication> App = new Lazy<WebApplication>(() =>
        {
            // Port 0 lets the system pick a free port, so the real address is only known from
            // app.Urls after StartAsync.
            var app = Server.Build(new[] { "--urls", "http://127.0.0.1:0" });
            app.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("RENNOBEX_API_URL", app.Urls.First() + "/");
            return app;
        });

        protected ServerTest()
        {
            // Reading Value starts the server once, before Reset touches its state.
            _ = App.Value;
            Server.Reset();
            ApiHelper.Token = null;
        }

        protected static State S { get { return Server.State; } }

        protected static async Task SignIn(string login = Login, string password = Password)
        {
            Assert.Equal(HttpStatusCode.Accepted, await new ApiTalker().Login(login, password));
            Assert.False(string.IsNullOrEmpty(ApiHelper.Token));
        }
    }
}
