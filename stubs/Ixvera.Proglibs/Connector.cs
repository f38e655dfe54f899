// Stand-in for the maker's IPC library (Ixvera.Proglibs.Ipc2): registers servers and connects clients
// within this process.
using System;
using System.Collections.Generic;
using System.IO;

namespace Ixvera.Proglibs.Ipc2
{
    /// <summary>
    /// Base of the generated connectors. A server is registered under its service name for this
    /// process; a client connects to it through a pair of ConnectionHandlers.
    /// </summary>
    public class Connector
    {
        private class Registration
        {
            public bool AllowRemote;
            public Type Type;
            public object Instance;
            public Func<int, ConnectionHandler, object, IStub> RootStubFactory;
            public List<string> ModuleNames;
            // The client end of each connection, by the host it was asked for.
            public Dictionary<string, ConnectionHandler> Connections = new Dictionary<string, ConnectionHandler>();
        }

        private static Dictionary<string, Registration> sRegistrations = new Dictionary<string, Registration>();

        private string mProtocolChksum;
        private string mRegisteredService;

        public Connector()
        {
        }

        public void SetProtocolChksum(string chksum)
        {
            mProtocolChksum = chksum;
        }

        /// <summary>
        /// Registers the server instance under the service name for this process.
        /// </summary>
        public void RegisterServerImpl(string service, bool allowRemote, Type type, object instance, Func<int, ConnectionHandler, object, IStub> rootStubFactory, List<string> moduleNames)
        {
            Registration registration = new Registration();
            registration.AllowRemote = allowRemote;
            registration.Type = type;
            registration.Instance = instance;
            registration.RootStubFactory = rootStubFactory;
            registration.ModuleNames = new List<string>(moduleNames);
            lock (sRegistrations)
            {
                sRegistrations[service] = registration;
                mRegisteredService = service;
            }
        }

        /// <summary>
        /// Removes the registration made by this connector and ends its connections.
        /// </summary>
        public void UnregisterServerImpl()
        {
            lock (sRegistrations)
            {
                Registration registration;
                if (mRegisteredService == null || !sRegistrations.TryGetValue(mRegisteredService, out registration))
                {
                    return;
                }
                sRegistrations.Remove(mRegisteredService);
                mRegisteredService = null;
                foreach (ConnectionHandler client in registration.Connections.Values)
                {
                    client.Close();
                }
                registration.Connections.Clear();
            }
        }

        /// <summary>
        /// Returns the client end of a connection to the server registered under the service name,
        /// made on first use. A null host is this machine; a named one is served only for a server
        /// that allows remote connections, and only when it names this machine.
        /// </summary>
        public ConnectionHandler ConnectImpl(string service, string host, List<string> moduleNames)
        {
            lock (sRegistrations)
            {
                Registration registration;
                bool thisMachine = host == null || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
                if (!sRegistrations.TryGetValue(service, out registration) || !thisMachine || (host != null && !registration.AllowRemote))
                {
                    throw new IOException("Cannot connect to service " + service + " on " + (host ?? "this machine"));
                }
                string key = host ?? "";
                ConnectionHandler client;
                if (registration.Connections.TryGetValue(key, out client) && client.IsConnected)
                {
                    return client;
                }
                ConnectionHandler server;
                client = ConnectionHandler.CreatePair(moduleNames, registration.ModuleNames, out server);
                server.AddRootStub(registration.Type, registration.Instance, registration.RootStubFactory);
                registration.Connections[key] = client;
                return client;
            }
        }

        /// <summary>
        /// Ends the connection of which ch is an end.
        /// </summary>
        public void DisconnectImpl(ConnectionHandler ch)
        {
            ch.Close();
        }
    }
}
