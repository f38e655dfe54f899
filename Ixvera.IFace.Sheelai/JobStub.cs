/*
 * Runs on the server side and turns incoming IJob requests into calls on a local instance. Receive
 * reads the module byte and the function id, decodes that function's arguments and frees the
 * request buffer. It then calls the instance and returns a reply buffer sized for the encoded
 * result. A REMOVE_REF message lowers the stub's count through the connection handler, by the
 * amount the proxy sent.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// This stub is used on the server site to accept method calls from a JobProxy
    /// on the client site.
    /// </summary>
    internal class JobStub : IStub
    {
        
        /// <summary>
        /// The id comes from the GetOrCreateStub factory in JobMarshaller and is the value a
        /// JobProxy keeps as StubId.
        /// </summary>
        internal JobStub(IJob instance, int id, ConnectionHandler ch)
        {
            mInstance = instance;
            mConnection = ch;
            Id = id;
        }

        public int Id { get; private set; }
        public object Instance {  get { return mInstance; } }

        /// <summary>
        /// Every method id is reported as loggable.
        /// </summary>
        public bool LogCall(int methodId)
        {
            return true;
        }

        //
        // Receive a call to a method of the IJob from the client
        // on the server site. All the incoming parameters are marshalled and
        // then the method is called on the instance which actually implements
        // the method.
        //
        
        public ByteStream Receive(ByteStream data, ConnectionHandler ch)
        {
            ByteStream result = null;
            // Reading starts at the module byte, the second field of the proxy's header, followed
            // by the function id.
            byte moduleId = ByteMarshaller.Decode(data.Reader, ch );
            int signatureId = IntMarshaller.Decode(data.Reader, ch);
            FunctionID functionId = (FunctionID) signatureId;
            switch(functionId)
            {
                // The shown proxies count added references locally and never send this id, so
                // receiving it is fatal.
                case FunctionID.JOB__ADD_REF:
                {
                    Dus.Fatal("ADD_REF should not occur!");
                    break;
                }

                case FunctionID.JOB__REMOVE_REF:
                {
                    // The amount is the proxy's accumulated count, e.g. 3 for a proxy created once
                    // and increased twice.
                    int amount = IntMarshaller.Decode(data.Reader, ch );
                    DecreaseReferenceCountLocked(amount);
                    result = ch.Allocate(0);
                    ch.Free(data);
                    break;
                }

                case FunctionID.JOB_OPEN_DELIVERSET:
                {
                    // Arguments are decoded before the request buffer is freed, because the reader
                    // belongs to that buffer.
                    DeliversetSettings settings = DeliversetSettingsMarshaller.Decode(data.Reader, ch);
                    
                    ch.Free(data);
                    
                    IDeliverset deliverset = mInstance.OpenDeliverset(settings);
                    
                    int resultSize = 0;
                    // 4 bytes: the returned deliverset travels as a stub id.
                    resultSize += DeliversetMarshaller.SizeOf(deliverset);
                    result = ch.Allocate(resultSize);
                    // On the server side this gets or creates a DeliversetStub for the returned
                    // instance and writes its id; the client decodes that id into a
                    // DeliversetProxy.
                    DeliversetMarshaller.Encode(result.Writer, deliverset, ch);
                    break;
                }

                case FunctionID.JOB_CLOSE_JOB:
                {
                    
                    // There are no arguments, so the request buffer is freed at once.
                    ch.Free(data);
                    
                    mInstance.CloseJob();
                    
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
            // Subtracts the amount from a REMOVE_REF, e.g. 3 - 3 leaves 0, and returns the
            // remaining count; a result below zero fails the assertion.
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }
        
        private void DecreaseReferenceCountLocked(int amount)
        {
            // The decrease goes through the connection handler, which receives this stub and its
            // interface type, instead of changing the count here.
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(IJob));
        }

        /// <summary>
        /// Starts at 1 for the reference that exists when the stub is created.
        /// </summary>
        private int mReferenceCount = 1;
        private IJob mInstance;
        private ConnectionHandler mConnection;
        
    }

}
