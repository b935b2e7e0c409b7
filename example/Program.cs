/*
 * Runs the launcher's shared helpers once, end to end, and prints each result to the console:
 * daily-file logging, ISO week numbers, registry settings, view-model change notification and
 * Growl notification. The logger is set up first and flushed last, so every Log call in between
 * reaches the file. Growler.Register runs before Growler.Notify because a notification sent
 * without it is only logged as an error.
 */
using System;
using System.Linq;
using Launcher.Common.Utilities;
using Launcher.Common.ViewModels;
using LauncherApp;
using LauncherApp.Logging;
using Serilog;

namespace Example
{
    /// <summary>
    /// A minimal view model whose setter goes through SetProperty, which takes "Status" as the
    /// property name and raises PropertyChanged only when the value changes.
    /// </summary>
    internal class StatusViewModel : ViewModelBase
    {
        private string _status;

        public string Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }
    }

    internal static class Program
    {
        private static void Main()
        {
            Logger.InitializeLogger();
            Log.Information("Example started");
            Console.WriteLine($"Log file: {Logger.LogFilePath}");

            // 2027-01-01 is a Friday, so ISO rules put it in week 53 of 2026, the week that runs
            // from Monday 2026-12-28 to Sunday 2027-01-03.
            var date = new DateTime(2027, 1, 1);
            Console.WriteLine($"{date:yyyy-MM-dd} is ISO week {date.ToIsoWeekNumber()} of {date.ToIsoWeekYear()}");
            var week = new Week(date);
            Console.WriteLine($"Its week: {week} from {week.StartDate:yyyy-MM-dd} to {week.EndDate:yyyy-MM-dd}");
            var weeks = WeekUtilities.GetWeeksForYears(2026);
            Console.WriteLine($"2026 has {weeks.Count} weeks: {weeks.First()} ... {weeks.Last()}");

            // These calls write to the current user's registry, so each run leaves the values
            // stored there.
            RegistrySettings.SetSetting(RegistrySettings.Keys.SERVER_KEY, "localhost");
            RegistrySettings.SetList(RegistrySettings.Keys.SAVE_INVOICES_PATH_KEY, new[] { "invoices", "archive" });
            Console.WriteLine($"Setting '{RegistrySettings.Keys.SERVER_KEY}' reads back as {RegistrySettings.GetSetting(RegistrySettings.Keys.SERVER_KEY)}");
            Console.WriteLine($"List '{RegistrySettings.Keys.SAVE_INVOICES_PATH_KEY}' reads back as {string.Join(", ", RegistrySettings.GetList(RegistrySettings.Keys.SAVE_INVOICES_PATH_KEY))}");

            var viewModel = new StatusViewModel();
            // The value is stored before the event is raised, so the handler prints "Ready".
            viewModel.PropertyChanged += (sender, e) => Console.WriteLine($"View model property changed: {e.PropertyName} = {viewModel.Status}");
            viewModel.Status = "Ready";
            viewModel.Dispose();

            Growler.Register();
            Growler.AddEventListener((sender, e) => Console.WriteLine("Notification listener called"));
            Growler.Notify("Launcher", "Example notification");

            Log.Information("Example finished");
            Log.CloseAndFlush();
        }
    }
}
