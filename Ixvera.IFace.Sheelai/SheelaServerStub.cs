using Ixvera.Proglibs.Ipc2;
using System;
using System.IO;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The stub class that represents a remote endpoint, responsible for calling the actual remote object.
    /// </summary>
    internal class SheelaServerStub : IStub
    {
        private ISheelaServer mInstance;
        private ConnectionHandler mConnection;
        /// <summary>
        /// This must equal the client's CLIENT_VERSION string. Connect asserts the two strings are
        /// equal.
        /// </summary>
        private const string SERVER_VERSION = "0.9.0";

        // Unique StubId identifying this object, equivalent to proxy's StubId
        public int Id { get; private set; }

        // Locally maintained count of the number of references for this object, multithreading purposes.
        private int mReferenceCount = 1;

        /// <summary>
        /// Constructor that sets the reference to the object implementing ISheelaServer
        /// </summary>
        /// <param name="instance">The actual implementation of ISheelaServer</param>
        /// <param name="id">Unique identifier, a.k.a. the stub Id.</param>
        /// <param name="ch">Connection handler in use.</param>
        internal SheelaServerStub(ISheelaServer instance, int id, ConnectionHandler ch)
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
            // The module id is read only to advance past the header. The function id alone selects
            // the case.
            byte moduleId = ByteMarshaller.Decode(data.Reader, ch);
            int functionId = IntMarshaller.Decode(data.Reader, ch);
            FunctionID uId = (FunctionID)functionId;

            switch (uId)
            {
                
                case FunctionID.SHEELASERVER__CONNECT:
                    {
                        // The CONNECT reply is the server's own stub id followed by the version
                        // string, read in that order by Connect.
                        int totalDataSize = 0;
                        totalDataSize += SheelaServerMarshaller.SizeOf(mInstance);
                        totalDataSize += StringMarshaller.SizeOf(SERVER_VERSION);
                        returnValue = ch.Allocate(totalDataSize);
                        // The request is freed before encoding, because nothing more is read from
                        // it in this case.
                        ch.Free(data);
                        SheelaServerMarshaller.Encode(returnValue.Writer, mInstance, ch);
                        StringMarshaller.Encode(returnValue.Writer, SERVER_VERSION, ch);
                        break;
                    }
                case FunctionID.SHEELASERVER__ADD_REF:

                    {
                        // Proxies only increase their count locally and never send ADD_REF, so
                        // receiving one means the peer is out of step.
                        Dus.Fatal("ADD_REF should not occur!");
                        break;
                    }

                case FunctionID.SHEELASERVER__REMOVE_REF:

                    {
                        // This amount is the proxy's accumulated mReferenceCount. The connection
                        // handler decides when the stub may be dropped.
                        int amount = IntMarshaller.Decode(data.Reader, ch);
                        DecreaseReferenceCountLocked(amount);
                        // An empty reply is still sent because the proxy waits for a response.
                        returnValue = ch.Allocate(0);
                        ch.Free(data);
                        break;
                    }

                case FunctionID.SHEELASERVER_CREATE_SERVER_SESSION:
                    {
                        String clientName = StringMarshaller.Decode(data.Reader, ch);
                        // The request is freed before calling the implementation, so it is not
                        // held during a call that may take long.
                        ch.Free(data);
                        IServerSession val = mInstance.CreateServerSession(clientName);
                        int totalDataSize = 0;
                        totalDataSize += ServerSessionMarshaller.SizeOf(val);
                        returnValue = ch.Allocate(totalDataSize);
                        ServerSessionMarshaller.Encode(returnValue.Writer, val, ch);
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
            // This is called through the connection handler, which is expected to do the locking.
            // The name of the private wrapper suggests this.
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }

        private void DecreaseReferenceCountLocked(int amount)
        {
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(ISheelaServer));
        }
    }
} // Namespace Ixvera.IFace.Sheelai
