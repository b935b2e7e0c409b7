/*
 * Sets up Serilog's global logger to write to a dated file under the user's application data
 * folder. The minimum level sits in a shared switch, so SetMinimumLevel changes filtering while
 * the logger runs.
 */
using System;
using System.IO;
using Launcher.Common.Utilities;
using Serilog;
using Serilog.Core;

namespace LauncherApp.Logging
{
    public class Logger
    {
        public static void InitializeLogger()
        {
            // The size limit is 1 GiB.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.ControlledBy(levelSwitch)
                .WriteTo.File(
                    LogFilePath
                    , outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level}] {Message}{NewLine}{Exception}" ,
                    fileSizeLimitBytes: 1073741824)
                    .CreateLogger();
        }

        public static void SetMinimumLevel(Serilog.Events.LogEventLevel level)
        {
            levelSwitch.MinimumLevel = level;
        }

        /// <summary>
        /// Starting at Information, Debug and Verbose events are dropped until SetMinimumLevel
        /// lowers the level.
        /// </summary>
        private static readonly LoggingLevelSwitch levelSwitch = new LoggingLevelSwitch()
        {
            MinimumLevel = Serilog.Events.LogEventLevel.Information
        };

        private static string ApplicationPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Birchwood");
        
        /// <summary>
        /// The name is rebuilt from the current date on every access, but the file sink receives it
        /// once, in InitializeLogger.
        /// </summary>
        private static string LogFileName => $"Application-{DateTime.Now.Year:0000}-{DateTime.Now.Month:00}-{DateTime.Now.Day:00}.log";
        public static string LogFilePath => Path.Combine(ApplicationPath, LogFileName);
    }
}
