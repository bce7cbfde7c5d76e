using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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
            return Run(tablet, null, commands);
        }

        /// <summary>
        /// As Run; "{0}" in a command is filled, when the device comes to it, with what later gives once it gives one (e.g. a code the server has just sent).
        /// </summary>
        protected static string[] Run(Func<string> later, params string[] commands)
        {
            return Run(false, later, commands);
        }

        /// <summary>
        /// Each run gets its own data directory, removed afterwards, so no app state passes between
        /// tests.
        /// </summary>
        static string[] Run(bool tablet, Func<string> later, string[] commands)
        {
            var data = Path.Combine(Path.GetTempPath(), "rennobex-test-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("dotnet", "Device.dll --data " + data + (tablet ? " --tablet" : string.Empty))
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.Environment["RENNOBEX_API_URL"] = Environment.GetEnvironmentVariable("RENNOBEX_API_URL");
            using (var device = Process.Start(start))
            {
                // Stderr is drained alongside stdout, because a full unread pipe would stall the
                // device.
                var error = device.StandardError.ReadToEndAsync();
                // Commands go on another task, since Wait may block up to 30 s while output must
                // keep being read. "quit" ends the program and closing stdin ends its input.
                var input = Task.Run(() =>
                {
                    foreach (var command in commands.Concat(new[] { "quit" }))
                    {
                        device.StandardInput.Write(command.Contains("{0}") ? command.Replace("{0}", Wait(later)) : command);
                        device.StandardInput.Write("\n");
                    }

                    device.StandardInput.Close();
                });
                var output = device.StandardOutput.ReadToEnd();
                // ReadToEnd returns once output closes, and the device must then exit within 60 s.
                Assert.True(device.WaitForExit(60000));
                input.Wait();
                if (Directory.Exists(data))
                {
                    Directory.Delete(data, true);
                }

                Assert.DoesNotContain("FATAL EXCEPTION", error.Result);
                // Each command echo starts a line with "> ", and the leading "\n" lets the very
                // first echo split too. Chunk 0 is the start screen; every later chunk drops its
                // echo line, so screens[i] is the screen after command i.
                var screens = ("\n" + output).Split("\n> ").Select((s, i) => i == 0 ? s.Trim() : s.Substring(s.IndexOf('\n') + 1).Trim()).ToArray();
                // Any "cannot " on a screen fails the run.
                Assert.All(screens, s => Assert.DoesNotContain("cannot ", s));
                return screens;
            }
        }

        /// <summary>
        /// Polls every 50 ms for up to 30 s. On timeout the command gets an empty string.
        /// </summary>
        static string Wait(Func<string> later)
        {
            for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until; Thread.Sleep(50))
            {
                try
                {
                    var value = later();
                    if (value != null)
                    {
                        return value;
                    }
                }
                catch (InvalidOperationException)
                {
                    // the server changed its state while it was read
                }
            }

            return string.Empty;
        }

        protected static string[] Run(params string[] commands)
        {
            return Run(false, commands);
        }
    }
}
