/*
 * Connects to the SignalR hub "WebIDHub". ConnectionManager makes one HubConnection to the URL in
 * the settings and exposes it only through IConnectionSource. HubClient wraps a proxy on such a
 * connection: it registers handlers for calls the hub makes and sends commands through the hub
 * method "Send". Results and failures go to callbacks.
 */
using System;
using System.Threading.Tasks;

using Microsoft.AspNet.SignalR.Client;

using WebIDWriter.Properties;

namespace App.Runtime
{
    internal interface IConnectionSource
    {
        HubConnection Connection { get; }
    }

    internal sealed class ConnectionManager : IConnectionSource
    {
        private readonly HubConnection _connection = new HubConnection(Settings.Default.URL);

        HubConnection IConnectionSource.Connection => _connection;
    }

    internal sealed class HubClient
    {
        private readonly IHubProxy _proxy;

        public HubClient(HubConnection connection)
        {
            _proxy = connection.CreateHubProxy("WebIDHub");
        }

        public void On<T>(string method, Action<T> handler) => _proxy.On(method, handler);

        public void On<T1, T2>(string method, Action<T1, T2> handler) => _proxy.On(method, handler);

        public async Task Invoke(string command, Action<string> onResult, Action<string> onError, int timeoutMs)
        {
            try
            {
                Task<string> call = _proxy.Invoke<string>("Send", command);
                // The call isn't cancelled when the timer wins. With timeoutMs 5000 and no answer,
                // onError gets the timeout message after five seconds, and any later reply is
                // dropped.
                if (await Task.WhenAny(call, Task.Delay(timeoutMs)) != call)
                {
                    throw new TimeoutException("The hub did not answer " + command + " within " + timeoutMs + " ms");
                }
                onResult?.Invoke(await call);
            }
            catch (Exception e)
            {
                // A timeout, a failed call and an exception thrown by onResult all reach onError
                // here as their message only.
                onError?.Invoke(e.Message);
            }
        }
    }
}
