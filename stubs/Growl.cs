// Stand-in for the Growl connector library and the Growl desktop program, neither of which can be
// had here: a notification of a registered application and type is written as one line to
// standard output and answered with OKResponse; any other is refused with an exception.
using System;
using System.Collections.Generic;
using Growl.CoreLibrary;

namespace Growl.CoreLibrary
{
    public class BinaryData
    {
        public BinaryData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; }
    }
}

namespace Growl.Connector
{
    public class Application
    {
        public Application(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public BinaryData Icon { get; set; }
    }

    public class NotificationType
    {
        public NotificationType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Notification
    {
        public Notification(string applicationName, string notificationName, string id, string title, string text)
        {
            ApplicationName = applicationName;
            Name = notificationName;
            Id = id;
            Title = title;
            Text = text;
        }

        public string ApplicationName { get; }

        public string Name { get; }

        public string Id { get; }

        public string Title { get; }

        public string Text { get; }
    }

    public class Response
    {
    }

    public class GrowlConnector
    {
        public delegate void ResponseEventHandler(Response response, object state);

        public event ResponseEventHandler OKResponse;

        private readonly Dictionary<string, HashSet<string>> _registered = new Dictionary<string, HashSet<string>>();

        public void Register(Application application, NotificationType[] notificationTypes)
        {
            var types = new HashSet<string>();
            foreach (var type in notificationTypes)
                types.Add(type.Name);
            _registered[application.Name] = types;
        }

        /// <summary>
        /// The real connector sends the notification over the network to Growl. This stub prints a
        /// console line instead and raises OKResponse before Notify returns, always with a null
        /// state.
        /// </summary>
        public void Notify(Notification notification)
        {
            if (!_registered.TryGetValue(notification.ApplicationName, out var types) || !types.Contains(notification.Name))
                throw new InvalidOperationException($"Notification type '{notification.Name}' of '{notification.ApplicationName}' is not registered");

            Console.WriteLine($"[Growl] {notification.ApplicationName}: {notification.Title} - {notification.Text}");
            OKResponse?.Invoke(new Response(), null);
        }
    }
}
