using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Rennobex.Tests
{
    /// <summary>
    /// The app run by the device program (a process of its own, as a phone is) from its launcher, against the in-process server replacement.
    /// </summary>
    public abstract class AppTest : ServerTest
    {
        /// <summary>
        /// Starts the app, carries out the commands; returns the screen after the start and after each command.
        /// </summary>
        protected static string[] Run(bool tablet, params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet", "Device.dll --data " + Path.Combine(Path.GetTempPath(), "rennobex-test-" + Guid.NewGuid().ToString("N")) + (tablet ? " --tablet" : string.Empty))
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.Environment["RENNOBEX_API_URL"] = Environment.GetEnvironmentVariable("RENNOBEX_API_URL");
            using (var device = Process.Start(start))
            {
                var error = device.StandardError.ReadToEndAsync();
                device.StandardInput.Write(string.Join("\n", commands.Concat(new[] { "quit" })) + "\n");
                device.StandardInput.Close();
                var output = device.StandardOutput.ReadToEnd();
                Assert.True(device.WaitForExit(60000));
                Assert.DoesNotContain("FATAL EXCEPTION", error.Result);
                var screens = ("\n" + output).Split("\n> ").Select((s, i) => i == 0 ? s.Trim() : s.Substring(s.IndexOf('\n') + 1).Trim()).ToArray();
                Assert.All(screens, s => Assert.DoesNotContain("cannot ", s));
                return screens;
            }
        }

        protected static string[] Run(params string[] commands)
        {
            return Run(false, commands);
        }
    }
}
