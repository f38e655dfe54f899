using Ixvera.Proglibs.Ipc2;
using System;
using Ixvera.Proglibs.Dus;
using System.Threading;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The proxy class that represents a remote/local object. Used in an API call to exercise the actual remote/local object.
    /// </summary>
    internal class SheelaServerProxy : ISheelaServer, IProxy
    {
        // StubId that identifies this object on the server/dispatcher
        internal int StubId { get; private set; }

        // Our local reference count for multithreading purposes
        private int mReferenceCount = 1;
        private bool mDisposed = false;
        private ConnectionHandler mConnectionHandler = null;

        private byte mModuleId;

        /// <summary>
        /// Constructor that sets the specified server object identifier and creates a reference to the ConnectionHandler.
        /// </summary>
        /// <param name="stubId">Identifier that corresponds to the stub identifier that identifies this object on the server.</param>
        /// <param name="connectionHandler">The connectionhandler to use.</param>
        internal SheelaServerProxy(int stubId, ConnectionHandler connectionHandler)
        {
            StubId = stubId;
            mConnectionHandler = connectionHandler;
            // This is looked up once per proxy and then sent as the second field of every call
            // header.
            mModuleId = mConnectionHandler.GetModuleId("sheelai");
        }

        /// <summary>
        /// Destructor must release the reference to the remote object.
        /// </summary>
        ~SheelaServerProxy()
        {
            // Finalizers run on the GC thread, and an exception escaping one ends the process, so
            // every failure is swallowed here.
            try
            {
                // Only callable upon destruction
                if (!mDisposed)
                {
                    // Only release references automatically if we are disconnected, not if we are closing down the connection
                    // This way we'll also not have to send data over a socket that is already closed
                    ReleaseReferences();
                }
            }
            catch (Exception)
            {
                // Ignore any exceptions thrown in the Destructor
            }
        }

        /// <summary>
        /// Releases references manually before destruction.
        /// </summary>
        public void ReleaseReferences()
        {
            // This is set first so that the finalizer skips a second release after a manual call,
            // even if the send below throws.
            mDisposed = true;
            if (mConnectionHandler.IsConnected)
            {
                // The header is stub id (4), module id (1) and function id (4), followed by the
                // count (4), for 13 bytes. Function 1 is REMOVE_REF for this type.
                ByteStream toSend = mConnectionHandler.Allocate(sizeof(int) + sizeof(byte) + sizeof(int) + sizeof(int));
                IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
                ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
                IntMarshaller.Encode(toSend.Writer, (int)(1), mConnectionHandler);
                // All local references are returned in one message rather than one per
                // IncreaseReferenceCount call. For example, a count of 3 sends 3.
                IntMarshaller.Encode(toSend.Writer, mReferenceCount, mConnectionHandler);
                ByteStream received = mConnectionHandler.Send(toSend, true);
                mConnectionHandler.Free(received);
            }
            // The proxy is removed even when disconnected, so a later decode of the same id builds
            // a fresh proxy.
            mConnectionHandler.RemoveProxy(StubId);
        }

        /// <summary>
        /// Thread safe method for increasing our reference count.
        /// </summary>
        public void IncreaseReferenceCount()
        {
            lock (this)
            {
                ++mReferenceCount;
            }
        }

        /// <summary>
        /// Accessor method to coommunication handler.
        /// </summary>
        public ConnectionHandler GetConnectionHandler()
        {
            return mConnectionHandler;
        }

        /// <summary>
        /// sheelAServer public method CreateServerSession
        /// 
        /// <summary>
        public IServerSession CreateServerSession(String clientName)
        {
            // The fixed 9-byte call header is stub id, module id and function id. Arguments are
            // added on top.
            int totalDataSize = sizeof(int)+sizeof(byte)+sizeof(int);
            totalDataSize += StringMarshaller.SizeOf(clientName);
            ByteStream toSend = mConnectionHandler.Allocate(totalDataSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
            IntMarshaller.Encode(toSend.Writer, (int)(3), mConnectionHandler);
            StringMarshaller.Encode(toSend.Writer, clientName, mConnectionHandler);
            ByteStream received = mConnectionHandler.Send(toSend, true);
            // A null reply means the connection dropped, and there is no session to return.
            Dus.Assert(received != null, "The connection was lost unexpectedly during method call but 'SheelaServer.CreateServerSession' has a return value or out params!");
            IServerSession val = ServerSessionMarshaller.Decode(received.Reader, mConnectionHandler);
            mConnectionHandler.Free(received);
            // This keeps the proxy reachable until the reply is decoded, so the finalizer cannot
            // release the remote object mid-call.
            GC.KeepAlive(this);
            return val;
        }    
    }
}
