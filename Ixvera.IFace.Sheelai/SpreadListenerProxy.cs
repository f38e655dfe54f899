/*
 * Lets the server side call an ISpreadListener that lives on the client; SpreadListenerMarshaller
 * creates it from the id the client sent. SpreadsCalculated sends the spread list and the
 * completion flag after the 9-byte header and waits for an empty reply. Lifetime follows the other
 * proxies: a local count, one REMOVE_REF on release or finalization, then removal from the
 * connection handler.
 */
using System;
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// This proxy is used on the client site to call a ISpreadListener instance located on the server
    /// </summary>
    internal class SpreadListenerProxy : ISpreadListener, IProxy
    {
        internal int StubId { get; private set; }
        
        internal SpreadListenerProxy(int stubId, ConnectionHandler connectionHandler)
        {
            StubId = stubId;
            mConnectionHandler = connectionHandler;
            // The module byte is looked up once by name and then written in every request.
            mModuleId = mConnectionHandler.GetModuleId("sheelai");
        }
        
        /// <summary>
        /// Releases only if ReleaseReferences was never called; exceptions are swallowed because
        /// one escaping a finalizer would end the process.
        /// </summary>
        ~SpreadListenerProxy()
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
            // Set first, so the finalizer does not release a second time after an explicit call.
            mDisposed = true;

            if (mConnectionHandler.IsConnected)
            {
                // 13 bytes: stub id, module byte, function id and reference count at 4, 1, 4 and 4
                // bytes.
                ByteStream toSend = mConnectionHandler.Allocate(13);
                IntMarshaller.Encode(toSend.Writer, StubId, mConnectionHandler );
                ByteMarshaller.Encode(toSend.Writer, mModuleId, mConnectionHandler );
                IntMarshaller.Encode(toSend.Writer, (int)FunctionID.SPREADLISTENER__REMOVE_REF, mConnectionHandler );
                // The accumulated count, which the client-side stub subtracts in one step.
                IntMarshaller.Encode(toSend.Writer, mReferenceCount, mConnectionHandler );
                ByteStream result = mConnectionHandler.Send(toSend, true);
                mConnectionHandler.Free(result);
            }
            // Unregistered even when nothing could be sent.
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

        private int mReferenceCount = 1;
        private bool mDisposed = false;        
        private ConnectionHandler mConnectionHandler = null;
        private byte mModuleId;
        
        /// <sheelai.interface>
        public void SpreadsCalculated(List<Spread> spreads, bool complete)
        {
            // The header plus the size the list marshaller reports for the spreads and the size of
            // the flag; the list comes before the flag, the order the stub reads them in.
            int spreadToSendSize = 9;
            spreadToSendSize += SpreadListMarshaller.SizeOf(spreads);
            spreadToSendSize += BoolMarshaller.SizeOf(complete);
            ByteStream spreadToSend = mConnectionHandler.Allocate(spreadToSendSize);
            IntMarshaller.Encode(spreadToSend.Writer, StubId, mConnectionHandler );
            ByteMarshaller.Encode(spreadToSend.Writer, mModuleId, mConnectionHandler );
            IntMarshaller.Encode(spreadToSend.Writer, (int)FunctionID.SPREADLISTENER_SPREADS_CALCULATED, mConnectionHandler );
            SpreadListMarshaller.Encode(spreadToSend.Writer, spreads,mConnectionHandler);
            BoolMarshaller.Encode(spreadToSend.Writer, complete,mConnectionHandler);
            ByteStream spreadReceived = mConnectionHandler.Send(spreadToSend, true);
            // The reply is empty and is freed unread.
            mConnectionHandler.Free(spreadReceived);
            // Keeps this proxy reachable until the reply has been handled, so its finalizer cannot
            // release the remote references mid-call.
            GC.KeepAlive(this);
        }
        /// <sheelai.interface>
    }
}
