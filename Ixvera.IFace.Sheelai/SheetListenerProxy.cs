using Ixvera.Proglibs.Ipc2;
using System;
using System.Collections.Generic;
using Ixvera.Proglibs.Dus;
using System.Threading;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The proxy class that represents a remote/local object. Used in an API call to exercise the actual remote/local object.
    /// </summary>
    internal class SheetListenerProxy : ISheetListener, IProxy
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
        internal SheetListenerProxy(int stubId, ConnectionHandler connectionHandler)
        {
            StubId = stubId;
            mConnectionHandler = connectionHandler;
            // This is sent as the second field of each call header.
            mModuleId = mConnectionHandler.GetModuleId("sheelai");
        }

        /// <summary>
        /// Destructor must release the reference to the remote object.
        /// </summary>
        ~SheetListenerProxy()
        {
            // Exceptions on the finalizer thread would end the process, so they are swallowed
            // here.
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
            // This is set first so the finalizer does not repeat the release.
            mDisposed = true;
            if (mConnectionHandler.IsConnected)
            {
                // The message is the 9-byte header plus a 4-byte count. Function 8 is REMOVE_REF
                // for listeners.
                ByteStream toSend = mConnectionHandler.Allocate(sizeof(int) + sizeof(byte) + sizeof(int) + sizeof(int));
                IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
                ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
                IntMarshaller.Encode(toSend.Writer, (int)(8), mConnectionHandler);
                IntMarshaller.Encode(toSend.Writer, mReferenceCount, mConnectionHandler);
                ByteStream received = mConnectionHandler.Send(toSend, true);
                mConnectionHandler.Free(received);
            }
            // The proxy is removed even when disconnected.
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
        /// sheetListener public method SheetsCalculated
        /// 
        /// <summary>
        public void SheetsCalculated(List<Sheet> sheets, bool complete)
        {
            // The header is 9 bytes, plus the list size, plus 1 byte for the bool.
            int totalDataSize = sizeof(int)+sizeof(byte)+sizeof(int);
            totalDataSize += SheetListMarshaller.SizeOf(sheets);
            totalDataSize += BoolMarshaller.SizeOf(complete);
            ByteStream toSend = mConnectionHandler.Allocate(totalDataSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
            // Function 10 must match SHEETLISTENER_SHEETS_CALCULATED on the stub.
            IntMarshaller.Encode(toSend.Writer, (int)(10), mConnectionHandler);
            SheetListMarshaller.Encode(toSend.Writer, sheets, mConnectionHandler);
            BoolMarshaller.Encode(toSend.Writer, complete, mConnectionHandler);
            // There is no return value, but the reply is awaited, so the server blocks until the
            // client listener has run.
            ByteStream received = mConnectionHandler.Send(toSend, true);
            mConnectionHandler.Free(received);
            // This keeps the proxy alive until the call has finished.
            GC.KeepAlive(this);
        }    
    }
}
