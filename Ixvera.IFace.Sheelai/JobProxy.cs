/*
 * Stands in for an IJob held by the other end of the connection. Each interface method writes a
 * 9-byte header (stub id, module byte, function id) and its encoded arguments into a buffer from
 * the connection handler, sends it and frees the reply. The proxy's life is tied to the remote
 * stub: the reference count starts at 1 and IncreaseReferenceCount adds to it. ReleaseReferences,
 * called directly or from the finalizer, sends the total as one REMOVE_REF and then unregisters
 * the proxy.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// This proxy is used on the client site to call a IJob instance located on the server
    /// </summary>
    internal class JobProxy : IJob, IProxy
    {
        /// <summary>
        /// Id of the stub on the other side, fixed at construction and written as the first field
        /// of every request.
        /// </summary>
        internal int StubId { get; private set; }
        
        internal JobProxy(int stubId, ConnectionHandler connectionHandler)
        {
            StubId = stubId;
            mConnectionHandler = connectionHandler;
            // The module byte is looked up once by name and then written as the second field of
            // every request.
            mModuleId = mConnectionHandler.GetModuleId("sheelai");
        }
        
        /// <summary>
        /// Releases only if ReleaseReferences was never called, so a dropped proxy still returns
        /// its references; exceptions are swallowed because one escaping a finalizer would end the
        /// process.
        /// </summary>
        ~JobProxy()
        {
            try
            {
                if (!mDisposed)
                {
                    ReleaseReferences();
                }
            }
            catch(Exception)
            {
                // A exception cannot be thrown within 
                // a destructor (like a race condition in this case)
            }
        }

        public void ReleaseReferences()
        {
            // Set before sending, so a later finalizer run does not release a second time after an
            // explicit call.
            mDisposed = true;

            if (mConnectionHandler.IsConnected)
            {
                // 13 bytes: 4 for the stub id, 1 for the module byte, 4 for the function id and 4
                // for the reference count.
                ByteStream toSend = mConnectionHandler.Allocate(13);
                IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
                ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
                IntMarshaller.Encode(toSend.Writer, (int)FunctionID.JOB__REMOVE_REF, mConnectionHandler );
                // All references go in one message; a proxy created once and increased twice sends
                // 3, which the stub subtracts from its own count.
                IntMarshaller.Encode(toSend.Writer, mReferenceCount, mConnectionHandler );
                ByteStream result = mConnectionHandler.Send(toSend, true);
                mConnectionHandler.Free(result);
            }
            // Unregistered whether or not the message could be sent.
            mConnectionHandler.RemoveProxy(StubId);
        }
        
        public void IncreaseReferenceCount()
        {
            lock (this)
            {
                mReferenceCount++;
            }
        }

        public ConnectionHandler GetConnectionHandler()
        {
            return mConnectionHandler;
        }

        /// <summary>
        /// Starts at 1 for the reference held when the proxy is created.
        /// </summary>
        private int mReferenceCount = 1;
        private bool mDisposed = false;        
        private ConnectionHandler mConnectionHandler = null;
        private byte mModuleId;
        
        /// <sheelai.interface>
        public IDeliverset OpenDeliverset(DeliversetSettings settings)
        {
            // 9 header bytes: stub id (4), module byte (1) and function id (4), followed by the
            // encoded settings.
            int toSendSize = 9;
            toSendSize += DeliversetSettingsMarshaller.SizeOf(settings);
            ByteStream toSend = mConnectionHandler.Allocate(toSendSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
            IntMarshaller.Encode(toSend.Writer, (int)FunctionID.JOB_OPEN_DELIVERSET, mConnectionHandler );
            DeliversetSettingsMarshaller.Encode(toSend.Writer, settings,mConnectionHandler);
            ByteStream received = mConnectionHandler.Send(toSend, true);
            // The reply carries the id of the opened deliverset, so without a reply there is
            // nothing to decode.
            Dus.Assert(received != null, "The connection was lost unexpectedly during method call but 'Job.OpenDeliverset' has a return value or out params!");
            // On this side, Decode returns an existing or new DeliversetProxy for the stub id sent
            // back.
            IDeliverset result = DeliversetMarshaller.Decode(received.Reader, mConnectionHandler);
            mConnectionHandler.Free(received);
            // Keeps this proxy reachable until the reply is handled, so its finalizer cannot
            // release the remote references in the middle of the call.
            GC.KeepAlive(this);
            return result;
        }
        /// <sheelai.interface>
        
        /// <sheelai.interface>
        public void CloseJob()
        {
            // CloseJob has no arguments, so the request is the 9-byte header alone.
            int toSendSize = 9;
            ByteStream toSend = mConnectionHandler.Allocate(toSendSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
            IntMarshaller.Encode(toSend.Writer, (int)FunctionID.JOB_CLOSE_JOB, mConnectionHandler );
            ByteStream received = mConnectionHandler.Send(toSend, true);
            // The reply to a void method is empty and is freed unread.
            mConnectionHandler.Free(received);
            GC.KeepAlive(this);
        }
        /// <sheelai.interface>
    }
}
