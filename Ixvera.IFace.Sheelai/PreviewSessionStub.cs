/*
 * Runs on the server side and forwards IPreviewSession requests to a local instance. Receive reads
 * the module byte and the function id, decodes the arguments in the order the proxy wrote them and
 * frees the request. It then calls the instance and returns an empty reply, since every method
 * here is void. Listener arguments come out as proxies that call back to the client. REMOVE_REF
 * lowers the stub's count through the connection handler.
 */
using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;
namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// This stub is used on the server site to accept method calls from a PreviewSessionProxy
    /// on the client site.
    /// </summary>
    internal class PreviewSessionStub : IStub
    {
        
        internal PreviewSessionStub(IPreviewSession instance, int id, ConnectionHandler ch)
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
        // Receive a call to a method of the IPreviewSession from the client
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
                // The shown proxies never send ADD_REF, so receiving it is fatal.
                case FunctionID.PREVIEWSESSION__ADD_REF:
                {
                    Dus.Fatal("ADD_REF should not occur!");
                    break;
                }

                case FunctionID.PREVIEWSESSION__REMOVE_REF:
                {
                    // The proxy's accumulated count, which is subtracted in a single step.
                    int amount = IntMarshaller.Decode(data.Reader, ch );
                    DecreaseReferenceCountLocked(amount);
                    result = ch.Allocate(0);
                    ch.Free(data);
                    break;
                }

                case FunctionID.PREVIEWSESSION_CALCULATE_JOB_IMPOSITIONS_FOR_PRINT_PREVIEW:
                {
					// Job, listener and chunk size are read in the order the proxy wrote them; any
					// other order would misread the stream.
					JobModel job = JobModelMarshaller.Decode(data.Reader, ch);

					// SheetListenerMarshaller is given the stream and the connection handler, and
					// what it returns is passed to the instance unchanged.
					ISheetListener sheetListener = SheetListenerMarshaller.Decode(data.Reader, ch);

					int sheetChunkSize = IntMarshaller.Decode(data.Reader, ch);
                    
                    // Freed before the call, because every argument has already been read out of
                    // it.
                    ch.Free(data);
                    
                    // The call runs in full before the reply is built, so the client's Send waits
                    // for the whole calculation.
                    mInstance.CalculateJobImpositionsForPrintPreview(job, sheetListener, sheetChunkSize);
                    
                    int resultSize = 0;
                    result = ch.Allocate(resultSize);
                    break;
                }

                case FunctionID.PREVIEWSESSION_CALCULATE_JOB_IMPOSITIONS_FOR_SPREAD_PREVIEW:
                {
					JobModel job = JobModelMarshaller.Decode(data.Reader, ch);

					// On the server side this yields a SpreadListenerProxy, so SpreadsCalculated
					// calls made by the instance go back to the client's listener.
					ISpreadListener spreadListener = SpreadListenerMarshaller.Decode(data.Reader, ch);

					int spreadChunkSize = IntMarshaller.Decode(data.Reader, ch);
                    
                    ch.Free(data);
                    
                    // The instance gets the proxy for the client's listener, so its
                    // SpreadsCalculated calls go back over the connection.
                    mInstance.CalculateJobImpositionsForSpreadPreview(job, spreadListener, spreadChunkSize);
                    
                    int resultSize = 0;
                    result = ch.Allocate(resultSize);
                    break;
                }

                case FunctionID.PREVIEWSESSION_CLOSE_SESSION:
                {
                    
                    // There are no arguments, so the request buffer is freed at once.
                    ch.Free(data);
                    
                    mInstance.CloseSession();
                    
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
            // E.g. a count of 2 minus 2 leaves 0; a result below zero fails the assertion.
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }
        
        private void DecreaseReferenceCountLocked(int amount)
        {
            // The decrease goes through the connection handler, which receives this stub and its
            // interface type.
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(IPreviewSession));
        }

        /// <summary>
        /// Starts at 1 for the reference that exists when the stub is created.
        /// </summary>
        private int mReferenceCount = 1;
        private IPreviewSession mInstance;
        private ConnectionHandler mConnection;
        
    }

}
