using Ixvera.Proglibs.Ipc2;
using System;
using Ixvera.Proglibs.Dus;
using System.Threading;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The proxy class that represents a remote/local object. Used in an API call to exercise the actual remote/local object.
    /// </summary>
    internal class ServerSessionProxy : IServerSession, IProxy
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
        internal ServerSessionProxy(int stubId, ConnectionHandler connectionHandler)
        {
            StubId = stubId;
            mConnectionHandler = connectionHandler;
            // This is looked up once and then sent as the second field of every call header.
            mModuleId = mConnectionHandler.GetModuleId("sheelai");
        }

        /// <summary>
        /// Destructor must release the reference to the remote object.
        /// </summary>
        ~ServerSessionProxy()
        {
            // Finalizers run on the GC thread, and an escaping exception ends the process, so
            // errors are swallowed here.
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
            // This is set first so the finalizer does not release again after a manual call, even
            // if the send throws.
            mDisposed = true;
            if (mConnectionHandler.IsConnected)
            {
                // The message is the 9-byte header plus a 4-byte count, 13 bytes in total.
                // Function 4 is REMOVE_REF for sessions.
                ByteStream toSend = mConnectionHandler.Allocate(sizeof(int) + sizeof(byte) + sizeof(int) + sizeof(int));
                IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
                ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
                IntMarshaller.Encode(toSend.Writer, (int)(4), mConnectionHandler);
                // All local references are returned together. For example, a count of 2 sends 2.
                IntMarshaller.Encode(toSend.Writer, mReferenceCount, mConnectionHandler);
                ByteStream received = mConnectionHandler.Send(toSend, true);
                mConnectionHandler.Free(received);
            }
            // The proxy is removed even when disconnected, so a later decode builds a fresh proxy.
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
        /// serverSession public method OpenJobForPrinting
        /// 
        /// <summary>
        public IJob OpenJobForPrinting(int jobId, JobSettings jobSettings)
        {
            // The header is 9 bytes, plus 4 for jobId, plus the settings size. The buffer is sized
            // before anything is written.
            int totalDataSize = sizeof(int)+sizeof(byte)+sizeof(int);
            totalDataSize += IntMarshaller.SizeOf(jobId);
            totalDataSize += JobSettingsMarshaller.SizeOf(jobSettings);
            ByteStream toSend = mConnectionHandler.Allocate(totalDataSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
            // Function 6 must match SERVERSESSION_OPEN_JOB_FOR_PRINTING on the stub.
            IntMarshaller.Encode(toSend.Writer, (int)(6), mConnectionHandler);
            IntMarshaller.Encode(toSend.Writer, jobId, mConnectionHandler);
            JobSettingsMarshaller.Encode(toSend.Writer, jobSettings, mConnectionHandler);
            ByteStream received = mConnectionHandler.Send(toSend, true);
            Dus.Assert(received != null, "The connection was lost unexpectedly during method call but 'ServerSession.OpenJobForPrinting' has a return value or out params!");
            IJob val = JobMarshaller.Decode(received.Reader, mConnectionHandler);
            mConnectionHandler.Free(received);
            // This stops finalization from releasing the session while the call is still in
            // flight.
            GC.KeepAlive(this);
            return val;
        }    
    
        /// <summary>
        /// serverSession public method OpenPreviewSession
        /// 
        /// <summary>
        public IPreviewSession OpenPreviewSession(int jobId)
        {
            // The header is 9 bytes plus 4 for jobId, giving 13 bytes.
            int totalDataSize = sizeof(int)+sizeof(byte)+sizeof(int);
            totalDataSize += IntMarshaller.SizeOf(jobId);
            ByteStream toSend = mConnectionHandler.Allocate(totalDataSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler);
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler);
            // Function 7 must match SERVERSESSION_OPEN_PREVIEW_SESSION on the stub.
            IntMarshaller.Encode(toSend.Writer, (int)(7), mConnectionHandler);
            IntMarshaller.Encode(toSend.Writer, jobId, mConnectionHandler);
            ByteStream received = mConnectionHandler.Send(toSend, true);
            Dus.Assert(received != null, "The connection was lost unexpectedly during method call but 'ServerSession.OpenPreviewSession' has a return value or out params!");
            IPreviewSession val = PreviewSessionMarshaller.Decode(received.Reader, mConnectionHandler);
            mConnectionHandler.Free(received);
            // This keeps the proxy alive until the reply has been decoded.
            GC.KeepAlive(this);
            return val;
        }    
    }
}
