using Ixvera.Proglibs.Ipc2;
using System.IO;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Contains methods to handle marshalling/unmarshalling of ISheelaServer objects. This is required for sending and receiving objects to and from the server.
    /// </summary>
    public static class SheelaServerMarshaller
    {
        /// <summary>
        /// Obtains the max size of value in bytes.
        /// </summary>
        public static int SizeOf(ISheelaServer value)
        {
            // The reference travels as a single int stub id on the wire, so the size is fixed at 4
            // bytes whatever object is passed.
            return sizeof(int);
        }

        /// <summary>
        /// Encodes an object instance into a BinaryWriter.
        /// </summary>
        /// <param name="toSend">The binary writer to send the object to.</param>
        /// <param name="sheelaServer">The object to encode.</param>
        /// <param name="ch">The connection on which to send the object.</param>
        public static void Encode(System.IO.BinaryWriter toSend, ISheelaServer sheelaServer, ConnectionHandler ch)
        {
            // On the client the object must be a proxy it already holds, so only its stub id is
            // written. The cast throws if a local implementation is passed instead.
            if (ch.IsServer == false)
            {
                SheelaServerProxy proxy = (SheelaServerProxy)sheelaServer;
                toSend.Write(proxy.StubId);
            }
            else
            {
                // The server registers the object on first send and reuses the same stub
                // afterwards, so one object keeps one id for the life of the connection.
                SheelaServerStub stub = (SheelaServerStub)ch.GetOrCreateStub(sheelaServer, typeof(ISheelaServer), (int id)=>{ return new SheelaServerStub(sheelaServer, id, ch); });
                toSend.Write(stub.Id);
            }
        }

        /// <summary>
        /// Decodes an object instance from BinaryReader data.
        /// </summary>
        /// <param name="data">The binary reader containing the object data.</param>
        /// <param name="ch">The connection on which the object was received.</param>
        /// <returns>The decoded object.</returns>
        public static ISheelaServer Decode(System.IO.BinaryReader data, ConnectionHandler ch)
        {
            ISheelaServer ret = null;
            // This mirrors Encode. A client turns the id into a proxy, and the server maps it back
            // to the stub's real instance.
            int newStubId = data.ReadInt32();
            if (ch.IsServer == false)
            {
                // Reusing the existing proxy for an id keeps one proxy per remote object, so that
                // proxy's reference count stays the only one released for it.
                ret = (ISheelaServer)ch.GetOrCreateProxy(newStubId, () => { return new SheelaServerProxy(newStubId, ch); });
            }
            else
            {
                // GetStub must find the id. The server only sees ids that it handed out itself.
                ret = (ISheelaServer)ch.GetStub(newStubId).Instance;
            }
            return ret;
        }
    }
}
