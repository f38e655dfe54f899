using Ixvera.Proglibs.Ipc2;
using System.IO;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The stub class that represents a remote endpoint, responsible for calling the actual remote object.
    /// </summary>
    internal class ServerSessionStub : IStub
    {
        private IServerSession mInstance;
        private ConnectionHandler mConnection;

        // Unique StubId identifying this object, equivalent to proxy's StubId
        public int Id { get; private set; }

        // Locally maintained count of the number of references for this object, multithreading purposes.
        private int mReferenceCount = 1;

        /// <summary>
        /// Constructor that sets the reference to the object implementing IServerSession
        /// </summary>
        /// <param name="instance">The actual implementation of IServerSession</param>
        /// <param name="id">Unique identifier, a.k.a. the stub Id.</param>
        /// <param name="ch">Connection handler in use.</param>
        internal ServerSessionStub(IServerSession instance, int id, ConnectionHandler ch)
        {
            mInstance = instance;
            mConnection = ch;
            Id = id;
        }

        public object Instance
        {
            get { return mInstance; }
        }
        
        /// <summary>
        /// Indicates if we must log or about to call this method.
        /// </summary>
        /// <param name="methodId">Function Id of the call being made. (Out of scope of this interface.)</param>
        public bool LogCall(int methodId)
        {
            return true;
        }

        /// <summary>
        /// Receive function will handle a call being made by the proxy object.
        /// </summary>
        /// <param name="data">Stream of bytes sent by the proxy.</param>
        /// <param name="ch">Connection handler in use.</param>
        /// <returns>Stream of bytes will be returned to the proxy. Null if the call does not have a return value.</returns>
        public ByteStream Receive(ByteStream data, ConnectionHandler ch)
        {
            ByteStream returnValue = null;
            // The module id is read only to advance past the header.
            byte moduleId = ByteMarshaller.Decode(data.Reader, ch);
            int functionId = IntMarshaller.Decode(data.Reader, ch);
            FunctionID uId = (FunctionID)functionId;

            switch (uId)
            {
                

                case FunctionID.SERVERSESSION__ADD_REF:

                    {
                        // Proxies count references locally and never send ADD_REF.
                        Dus.Fatal("ADD_REF should not occur!");
                        break;
                    }

                case FunctionID.SERVERSESSION__REMOVE_REF:

                    {
                        // This is the proxy's full accumulated reference count.
                        int amount = IntMarshaller.Decode(data.Reader, ch);
                        DecreaseReferenceCountLocked(amount);;
                        // An empty reply is sent because the proxy waits for one.
                        returnValue = ch.Allocate(0);
                        ch.Free(data);
                        break;
                    }

                case FunctionID.SERVERSESSION_OPEN_JOB_FOR_PRINTING:
                    {
                        int jobId = IntMarshaller.Decode(data.Reader, ch);
                        // The arguments are decoded in the order the proxy encoded them: jobId,
                        // then settings.
                        JobSettings jobSettings = JobSettingsMarshaller.Decode(data.Reader, ch);
                        // The request is freed before running the implementation, because nothing
                        // more is read from it.
                        ch.Free(data);
                        IJob val = mInstance.OpenJobForPrinting(jobId, jobSettings);
                        int totalDataSize = 0;
                        totalDataSize += JobMarshaller.SizeOf(val);
                        // The reply size is known only after the call, once the returned object
                        // exists.
                        returnValue = ch.Allocate(totalDataSize);
                        JobMarshaller.Encode(returnValue.Writer, val, ch);
                        break;
                    }
                case FunctionID.SERVERSESSION_OPEN_PREVIEW_SESSION:
                    {
                        int jobId = IntMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);
                        IPreviewSession val = mInstance.OpenPreviewSession(jobId);
                        int totalDataSize = 0;
                        totalDataSize += PreviewSessionMarshaller.SizeOf(val);
                        returnValue = ch.Allocate(totalDataSize);
                        PreviewSessionMarshaller.Encode(returnValue.Writer, val, ch);
                        break;
                    }
                default:
                    Dus.Fatal("Unsupported method: " + functionId);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Increases our local reference count.
        /// </summary>
        public void IncreaseReferenceCount()
        {
            ++mReferenceCount;
        }

        /// <summary>
        /// Decreases our local reference count.
        /// </summary>
        public int DecreaseReferenceCount(int amount)
        {
            // The locking for this is done by the caller through the connection handler.
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }

        private void DecreaseReferenceCountLocked(int amount)
        {
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(IServerSession));
        }
    }
} // Namespace Ixvera.IFace.Sheelai
