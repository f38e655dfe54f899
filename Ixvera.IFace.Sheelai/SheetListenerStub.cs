using Ixvera.Proglibs.Ipc2;
using System.IO;
using System.Collections.Generic;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// The stub class that represents a remote endpoint, responsible for calling the actual remote object.
    /// </summary>
    internal class SheetListenerStub : IStub
    {
        private ISheetListener mInstance;
        private ConnectionHandler mConnection;

        // Unique StubId identifying this object, equivalent to proxy's StubId
        public int Id { get; private set; }

        // Locally maintained count of the number of references for this object, multithreading purposes.
        private int mReferenceCount = 1;

        /// <summary>
        /// Constructor that sets the reference to the object implementing ISheetListener
        /// </summary>
        /// <param name="instance">The actual implementation of ISheetListener</param>
        /// <param name="id">Unique identifier, a.k.a. the stub Id.</param>
        /// <param name="ch">Connection handler in use.</param>
        internal SheetListenerStub(ISheetListener instance, int id, ConnectionHandler ch)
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
                

                case FunctionID.SHEETLISTENER__ADD_REF:

                    {
                        // Proxies never send ADD_REF.
                        Dus.Fatal("ADD_REF should not occur!");
                        break;
                    }

                case FunctionID.SHEETLISTENER__REMOVE_REF:

                    {
                        // This is the proxy's accumulated reference count.
                        int amount = IntMarshaller.Decode(data.Reader, ch);
                        DecreaseReferenceCountLocked(amount);;
                        returnValue = ch.Allocate(0);
                        ch.Free(data);
                        break;
                    }

                case FunctionID.SHEETLISTENER_SHEETS_CALCULATED:
                    {
                        // The arguments are read in the order they were written: the list first,
                        // then the flag.
                        List<Sheet> sheets = SheetListMarshaller.Decode(data.Reader, ch);
                        bool complete = BoolMarshaller.Decode(data.Reader, ch);
                        ch.Free(data);
                        mInstance.SheetsCalculated(sheets, complete);
                        int totalDataSize = 0;
                        // A zero-length reply acknowledges the call, so the waiting server can
                        // continue.
                        returnValue = ch.Allocate(totalDataSize);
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
            // The locking for this is done through the connection handler's
            // DecreaseStubReferenceCount.
            mReferenceCount -= amount;
            Dus.Assert(mReferenceCount >= 0, "Negative reference count");
            return mReferenceCount;
        }

        private void DecreaseReferenceCountLocked(int amount)
        {
            mConnection.DecreaseStubReferenceCount(this, amount, typeof(ISheetListener));
        }
    }
} // Namespace Ixvera.IFace.Sheelai
