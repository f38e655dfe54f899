/*
 * Stands in, on the client side, for an IPreviewSession held by the server. Each method writes the
 * 9-byte header and its encoded arguments, sends them and frees the reply. The two calculate
 * methods also pass a listener; for spreads, SpreadListenerMarshaller registers a stub for the
 * local listener so the server can call back through it. Lifetime works through a local reference
 * count, released as one REMOVE_REF by ReleaseReferences or the finalizer, after which the proxy
 * is unregistered.
 */
using System;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// This proxy is used on the client site to call a IPreviewSession instance located on the server
    /// </summary>
    internal class PreviewSessionProxy : IPreviewSession, IProxy
    {
        /// <summary>
        /// Id of the stub on the server side, fixed at construction and written first in every
        /// request.
        /// </summary>
        internal int StubId { get; private set; }
        
        internal PreviewSessionProxy(int stubId, ConnectionHandler connectionHandler)
        {
            StubId = stubId;
            mConnectionHandler = connectionHandler;
            // The module byte is looked up once by name and then written as the second field of
            // every request.
            mModuleId = mConnectionHandler.GetModuleId("sheelai");
        }
        
        /// <summary>
        /// Releases only if ReleaseReferences was never called; exceptions are swallowed because
        /// one escaping a finalizer would end the process.
        /// </summary>
        ~PreviewSessionProxy()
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
            // Set before sending, so a later finalizer run does not release a second time.
            mDisposed = true;

            if (mConnectionHandler.IsConnected)
            {
                // 13 bytes: stub id (4), module byte (1), function id (4) and reference count (4).
                ByteStream toSend = mConnectionHandler.Allocate(13);
                IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
                ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
                IntMarshaller.Encode(toSend.Writer, (int)FunctionID.PREVIEWSESSION__REMOVE_REF, mConnectionHandler );
                // The whole accumulated count is sent at once, e.g. 2 after one
                // IncreaseReferenceCount.
                IntMarshaller.Encode(toSend.Writer, mReferenceCount, mConnectionHandler );
                ByteStream result = mConnectionHandler.Send(toSend, true);
                mConnectionHandler.Free(result);
            }
            // Unregistered even when the connection is down and no message was sent.
            mConnectionHandler.RemoveProxy(StubId);
        }
        
        public void IncreaseReferenceCount()
        {
            lock (this)
            {
                // Locked on the proxy so that concurrent increments are not lost.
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
        public void CalculateJobImpositionsForPrintPreview(JobModel job, ISheetListener sheetListener, int sheetChunkSize)
        {
            // The header plus the size each marshaller reports for the job, the listener and the
            // chunk size; the arguments are then written in that same order, which the stub reads
            // back.
            int toSendSize = 9;
            toSendSize += JobModelMarshaller.SizeOf(job);
            toSendSize += SheetListenerMarshaller.SizeOf(sheetListener);
            toSendSize += IntMarshaller.SizeOf(sheetChunkSize);
            ByteStream toSend = mConnectionHandler.Allocate(toSendSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
            IntMarshaller.Encode(toSend.Writer, (int)FunctionID.PREVIEWSESSION_CALCULATE_JOB_IMPOSITIONS_FOR_PRINT_PREVIEW, mConnectionHandler );
            JobModelMarshaller.Encode(toSend.Writer, job,mConnectionHandler);
            SheetListenerMarshaller.Encode(toSend.Writer, sheetListener,mConnectionHandler);
            IntMarshaller.Encode(toSend.Writer, sheetChunkSize,mConnectionHandler);
            // The reply to a void method is empty and is freed unread.
            ByteStream received = mConnectionHandler.Send(toSend, true);
            mConnectionHandler.Free(received);
            // Keeps the listener argument and this proxy reachable until the reply has been
            // handled.
            GC.KeepAlive(sheetListener);
            GC.KeepAlive(this);
        }
        /// <sheelai.interface>
        
        /// <sheelai.interface>
        public void CalculateJobImpositionsForSpreadPreview(JobModel job, ISpreadListener spreadListener, int spreadChunkSize)
        {
            // The header plus the job model, 4 bytes from SpreadListenerMarshaller for the
            // listener's stub id, and the chunk size.
            int toSendSize = 9;
            toSendSize += JobModelMarshaller.SizeOf(job);
            toSendSize += SpreadListenerMarshaller.SizeOf(spreadListener);
            toSendSize += IntMarshaller.SizeOf(spreadChunkSize);
            ByteStream toSend = mConnectionHandler.Allocate(toSendSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
            IntMarshaller.Encode(toSend.Writer, (int)FunctionID.PREVIEWSESSION_CALCULATE_JOB_IMPOSITIONS_FOR_SPREAD_PREVIEW, mConnectionHandler );
            JobModelMarshaller.Encode(toSend.Writer, job,mConnectionHandler);
            // On the client side this registers or reuses a SpreadListenerStub for the local
            // listener and writes its id; the server decodes that id into a SpreadListenerProxy.
            SpreadListenerMarshaller.Encode(toSend.Writer, spreadListener,mConnectionHandler);
            IntMarshaller.Encode(toSend.Writer, spreadChunkSize,mConnectionHandler);
            ByteStream received = mConnectionHandler.Send(toSend, true);
            mConnectionHandler.Free(received);
            // Keeps the listener reachable until the reply has been handled, together with this
            // proxy.
            GC.KeepAlive(spreadListener);
            GC.KeepAlive(this);
        }
        /// <sheelai.interface>
        
        /// <sheelai.interface>
        public void CloseSession()
        {
            // CloseSession has no arguments, so the request is the 9-byte header alone.
            int toSendSize = 9;
            ByteStream toSend = mConnectionHandler.Allocate(toSendSize);
            IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
            ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
            IntMarshaller.Encode(toSend.Writer, (int)FunctionID.PREVIEWSESSION_CLOSE_SESSION, mConnectionHandler );
            ByteStream received = mConnectionHandler.Send(toSend, true);
            mConnectionHandler.Free(received);
            // Keeps this proxy reachable until the call has returned, so its finalizer cannot
            // release the remote references mid-call.
            GC.KeepAlive(this);
        }
        /// <sheelai.interface>
    }
}
