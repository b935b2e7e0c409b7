/*
 * Checks logging and Growl notifications through their static entry points. Log output is captured
 * from the day's file by Logged, and notification output is captured from Console.Out. Logger,
 * Growler and Console.Out are static, so one test's setup can carry over into another.
 */
using System;
using System.IO;
using System.Reflection;
using LauncherApp;
using LauncherApp.Logging;
using Serilog;
using Serilog.Events;
using Xunit;

namespace Launcher.Tests
{
    public class LauncherAppTests
    {
        /// <summary>
        /// What the day's log file gains while the action runs under a fresh logger.
        /// </summary>
        private static string Logged(Action action)
        {
            Logger.InitializeLogger();
            // The file may already hold lines from earlier runs that day, so only text past its
            // current length is returned. A missing file counts as length 0.
            var start = File.Exists(Logger.LogFilePath) ? File.ReadAllText(Logger.LogFilePath).Length : 0;
            action();
            // CloseAndFlush writes out pending events and releases the file before it is read
            // back.
            Log.CloseAndFlush();
            return File.ReadAllText(Logger.LogFilePath).Substring(start);
        }

        [Fact]
        public void LogWrittenToDailyFile()
        {
            var logged = Logged(() => Log.Information("daily file check"));

            var expected = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Birchwood", $"Application-{DateTime.Now:yyyy-MM-dd}.log");
            Assert.Equal(expected, Logger.LogFilePath);
            Assert.Contains("[Information] daily file check", logged);
        }

        [Fact]
        public void MinimumLevelAppliesAtOnce()
        {
            var logged = Logged(() =>
            {
                Logger.SetMinimumLevel(LogEventLevel.Warning);
                Log.Information("below the level");
                Log.Warning("at the level");
                Logger.SetMinimumLevel(LogEventLevel.Information);
            });

            Assert.DoesNotContain("below the level", logged);
            Assert.Contains("at the level", logged);
        }

        [Fact]
        public void NotificationReachesGrowlAndListener()
        {
            var output = new StringWriter();
            var original = Console.Out;
            var responses = 0;
            Growler.Register();
            Growler.AddEventListener((sender, e) => responses++);

            // The console is redirected only around Notify and restored in finally, so a failing
            // call cannot leave later output going to the StringWriter.
            Console.SetOut(output);
            try
            {
                Growler.Notify("Update ready", "Version 2");
            }
            finally
            {
                Console.SetOut(original);
            }

            // The stub prints "[Growl] app: title - text", so this shows that Notify's two
            // arguments become the title and text under the application name.
            Assert.Contains("Birchwood Launcher App: Update ready - Version 2", output.ToString());
            Assert.Equal(1, responses);
        }

        [Fact]
        public void NotifyBeforeRegisterIsOnlyLogged()
        {
            // Clears the private static connector, which an earlier test may have set, to reach
            // the unregistered state. The failure is expected to be logged, not thrown.
            typeof(Growler).GetField("_connector", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            var logged = Logged(() => Growler.Notify("Too early"));

            Assert.Contains("[Error] Error sending Growl notification", logged);
        }
    }
}
