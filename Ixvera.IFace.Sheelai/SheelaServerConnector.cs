using Ixvera.Proglibs.Ipc2;
using System;
using System.Collections.Generic;
using Ixvera.Proglibs.Dus;

// GENERATED FILE - DO NOT EDIT

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Connector that is generated for connecting to the public server api. Should be used to make a connection within the process that is hosting the actual server part.
    /// </summary>
    public class SheelaServerConnector : Connector
    {
        private static SheelaServerConnector sInstance = new SheelaServerConnector();

        private const string CLIENT_VERSION = "0.9.0";

        /// <summary>
        /// Registers a server side object to use for this interface.
        /// </summary>
        public static void RegisterServer(ISheelaServer instance)
        {
            RegisterServer(instance, false);
        }

        /// <summary>
        /// Registers a server side object to use for this interface.
        /// </summary>
        public static void RegisterServer(ISheelaServer instance, bool allowRemote)
        {
            sInstance.SetProtocolChksum("B361396212E7E412E0C63B14AD54C6FE");
            sInstance.RegisterServerImpl("SHEELAI", allowRemote, typeof(ISheelaServer), instance, (int id, ConnectionHandler ch, object inst) => { return new SheelaServerStub((ISheelaServer)inst, id, ch); }, new List<String> { "sheelai" });
        }

        /// <summary>
        /// Unregisters the server side object that was registered by RegisterServer.
        /// </summary>
        public static void UnregisterServer()
        {
            sInstance.UnregisterServerImpl();
        }

        /// <summary>
        /// Connects to this interface. A localhost connection is created if this has not already happened. The client version of this interface is compatible with the corresponding version of the server.
        /// </summary>
        public static ISheelaServer Connect()
        {
            return Connect(null);
        }

        /// <summary>
        /// Connects to a remote server on the network. The client version of this interface is compatible with the corresponding version of the server.
        /// </summary>
        /// <param name="host">Hostname of the remote server. (Or IP-address.)</param>
        public static ISheelaServer Connect(String host)
        {
            List<String> moduleNames = new List<String>();
            moduleNames.Add("sheelai");
     ConnectionHandler connectionHandler = sInstance.ConnectImpl("SHEELAI", host, moduleNames);
            ByteStream toSend = connectionHandler.Allocate(sizeof(int)+sizeof(byte)+sizeof(int));
            IntMarshaller.Encode(toSend.Writer, 0, connectionHandler);
            ByteMarshaller.Encode(toSend.Writer, 0, connectionHandler);
            IntMarshaller.Encode(toSend.Writer, (int)FunctionID.SHEELASERVER__CONNECT, connectionHandler);
            ByteStream received = connectionHandler.Send(toSend, true);
            ISheelaServer val = SheelaServerMarshaller.Decode(received.Reader, connectionHandler);
            string serverVersion = StringMarshaller.Decode(received.Reader, connectionHandler);
     connectionHandler.Free(received);
     Dus.Assert(serverVersion == CLIENT_VERSION, "Server version differs from client version (" + serverVersion + " != " + CLIENT_VERSION + ")");
            return val;
        }
        

        /// <summary>
        /// Disconnects from the server.
        /// </summary>
        /// <param name="connectorProxy">Object that is a proxy as returned by Connect or is received from the server.</param>
        public static void Disconnect(ISheelaServer connectorProxy)
        {
            sInstance.DisconnectImpl(((IProxy)connectorProxy).GetConnectionHandler());
        }
    }
}
