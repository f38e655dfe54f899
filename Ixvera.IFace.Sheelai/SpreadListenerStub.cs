/*
 * Hosted on the client side, where SpreadListenerMarshaller creates it for a local listener passed
 * to a server call. It receives SpreadsCalculated calls from the server's SpreadListenerProxy and
 * forwards them to that listener. Receive decodes the arguments, frees the request, calls the
 * instance and returns an empty reply. REMOVE_REF lowers the count through the connection handler.
 */
using System.Collections.Generic;
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// This stub is used on the server site to accept method calls from a SpreadListenerProxy
    /// on the client site.
    /// </summary>
    internal class SpreadListenerStub : IStub
    {
        
        internal SpreadListenerStub(ISpreadListener instance, int id, ConnectionHandler ch)
        {
            mInstance = instance;
            mConnection = ch;
            Id = id;
        }

        public int Id { get; private set; }
        public object Instance {  get { return mInstance; } }

        public bool LogCall(int methodId)
        {
            return true;
        }

        //
        // Receive a call to a method of the ISpreadListener from the client
        // on the server site. All the incoming parameters are marshalled and
        // then the method is called on the instance which actually implements
        // the method.
        //
        
        public ByteStream Receive(ByteStream data, ConnectionHandler ch)
        {
            ByteStream result = null;
            // Reading starts at the module byte, followed by the function id.
            byte moduleId = ByteMarshaller.Decode(data.Reader, ch );
            int signatureId = IntMarshaller.Decode(data.Reader, ch);
            FunctionID functionId = (FunctionID) signatureId;
            switch(functionId)
            {
                // The shown proxy never sends ADD_REF, so receiving it is fatal.
                case FunctionID.SPREADLISTENER__ADD_REF:
                {
                    Dus.Fatal("ADD_REF should not occur!");
                    break;
                }

                case FunctionID.SPREADLISTENER__REMOVE_REF:
                {
                    // The proxy's accumulated reference count, subtracted in a single step.
                    int amount = IntMarshaller.Decode(data.Reader, ch );
                    DecreaseReferenceCountLocked(amount);
                    result = ch.Allocate(0);
                    ch.Free(data);
                    break;
                }

                case FunctionID.SPREADLISTENER_SPREADS_CALCULATED:
                {
					// The list comes before the flag, matching the order SpreadListenerProxy
					// writes them.
					List<Spread> spreads = SpreadListMarshaller.Decode(data.Reader, ch);

					bool complete = BoolMarshaller.Decode(data.Reader, ch);
                    
                    // Freed before the callback, because both arguments have already been read.
                    ch.Free(data);
                    
                    // Runs to completion before the empty reply is built, so the server's Send
                    // waits for the listener.
                    mInstance.SpreadsCalculated(spreads, complete);
                    
                    int resultSize = 0;
                    result = ch.Allocate(resultSize);
                    break;
                }

                default:
                {
                    // An unknown id is fatal, and the message includes the raw number.
                    Dus.Fatal("Unsupported method: " + signatureId);
                    break;
                }
            }
            
            return result;
        }

        public void IncreaseReferenceCount()
        {
            mReferenceCount++;
        }
        
        public int DecreaseReferenceCount(int amount)
        {
            // E.g. 1 - 1 leaves 0; a negative result fails the assertion, and the remainder is
            // returned.
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }
        
        private void DecreaseReferenceCountLocked(int amount)
        {
            // The decrease goes through the connection handler with this stub and its interface
            // type.
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(ISpreadListener));
        }

        private int mReferenceCount = 1;
        private ISpreadListener mInstance;
        private ConnectionHandler mConnection;
        
    }

}
