using Ixvera.Proglibs.Ipc2;
using System.IO;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Contains methods to handle marshalling/unmarshalling of ISheetListener objects. This is required for sending and receiving objects to and from the server.
    /// </summary>
    public static class SheetListenerMarshaller
    {
        /// <summary>
        /// Obtains the max size of value in bytes.
        /// </summary>
        public static int SizeOf(ISheetListener value)
        {
            // The reference travels as a single int stub id, 4 bytes.
            return sizeof(int);
        }

        /// <summary>
        /// Encodes an object instance into a BinaryWriter.
        /// </summary>
        /// <param name="toSend">The binary writer to send the object to.</param>
        /// <param name="sheetListener">The object to encode.</param>
        /// <param name="ch">The connection on which to send the object.</param>
        public static void Encode(System.IO.BinaryWriter toSend, ISheetListener sheetListener, ConnectionHandler ch)
        {
            // The roles are reversed here. Listeners are implemented by the client and called by
            // the server, so the server side holds proxies.
            if (ch.IsServer == true)
            {
                SheetListenerProxy proxy = (SheetListenerProxy)sheetListener;
                toSend.Write(proxy.StubId);
            }
            else
            {
                // The client registers its listener as a stub on first send, and the same listener
                // keeps one id.
                SheetListenerStub stub = (SheetListenerStub)ch.GetOrCreateStub(sheetListener, typeof(ISheetListener), (int id)=>{ return new SheetListenerStub(sheetListener, id, ch); });
                toSend.Write(stub.Id);
            }
        }

        /// <summary>
        /// Decodes an object instance from BinaryReader data.
        /// </summary>
        /// <param name="data">The binary reader containing the object data.</param>
        /// <param name="ch">The connection on which the object was received.</param>
        /// <returns>The decoded object.</returns>
        public static ISheetListener Decode(System.IO.BinaryReader data, ConnectionHandler ch)
        {
            ISheetListener ret = null;
            int newStubId = data.ReadInt32();
            // This mirrors Encode with roles reversed. The server builds proxies, and the client
            // resolves its own stubs.
            if (ch.IsServer == true)
            {
                ret = (ISheetListener)ch.GetOrCreateProxy(newStubId, () => { return new SheetListenerProxy(newStubId, ch); });
            }
            else
            {
                ret = (ISheetListener)ch.GetStub(newStubId).Instance;
            }
            return ret;
        }
    }
}
