/*
 * Sends desktop notifications through a Growl connector kept in static fields. Register must run
 * first: it creates the connector, loads an embedded icon, and registers the application with a
 * single notification type. Notify then sends under that type and logs any failure instead of
 * throwing, and AddEventListener forwards OK responses to callers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using Growl.Connector;
using Growl.CoreLibrary;
using Serilog;

namespace LauncherApp
{
    public static class Growler
    {
        private const string APP_NAME = "Birchwood Launcher App";
        private const string GROWL_TYPE = "SIMPLEGROWL";

        private static GrowlConnector _connector;
        private static NotificationType _simpleGrowlType;

        public static void Register()
        {
            _connector = new GrowlConnector();

            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Launcher.Common.Leaf.ico");
            var data = new byte[stream.Length];
            stream.Read(data, 0, (int)stream.Length);

            var application = new Growl.Connector.Application(APP_NAME)
            {
                Icon = new BinaryData(data)
            };
            _simpleGrowlType = new NotificationType(GROWL_TYPE);

            _connector.Register(application, new[] { _simpleGrowlType });
        }

        public static void Notify(string title, string message = "")
        {
            try
            {
                // The title is passed twice, serving as both the notification id and its displayed
                // title.
                var notification = new Notification(
                    APP_NAME,
                    GROWL_TYPE,
                    title,
                    title,
                    message);
                // Called before Register, the null connector throws here and the failure is only
                // logged.
                _connector.Notify(notification);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error sending Growl notification");
            }
        }

        /// <summary>
        /// Each call attaches another handler, and the listener gets the response's callback state
        /// as its sender.
        /// </summary>
        public static void AddEventListener(EventHandler listener)
        {
            _connector.OKResponse +=
                delegate (Response response, object state)
                {
                    listener?.Invoke(state, EventArgs.Empty);
                };
        }
    }
}
