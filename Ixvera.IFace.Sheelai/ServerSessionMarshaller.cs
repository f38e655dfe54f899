using Ixvera.Proglibs.Ipc2;
using System.IO;
using Ixvera.Proglibs.Dus;

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Contains methods to handle marshalling/unmarshalling of IServerSession objects. This is required for sending and receiving objects to and from the server.
    /// </summary>
    public static class ServerSessionMarshaller
    {
        /// <summary>
        /// Obtains the max size of value in bytes.
        /// </summary>
        public static int SizeOf(IServerSession value)
        {
            // The reference travels as a single int stub id on the wire, so the size is fixed at 4
            // bytes.
            return sizeof(int);
        }

        /// <summary>
        /// Encodes an object instance into a BinaryWriter.
        /// </summary>
        /// <param name="toSend">The binary writer to send the object to.</param>
        /// <param name="serverSession">The object to encode.</param>
        /// <param name="ch">The connection on which to send the object.</param>
        public static void Encode(System.IO.BinaryWriter toSend, IServerSession serverSession, ConnectionHandler ch)
        {
            // The client side must pass a proxy here, and only its stub id is written. The cast
            // throws for any other object.
            if (ch.IsServer == false)
            {
                ServerSessionProxy proxy = (ServerSessionProxy)serverSession;
                toSend.Write(proxy.StubId);
            }
            else
            {
                // The server creates the stub for a session the first time it is returned, and
                // reuses it on later sends.
                ServerSessionStub stub = (ServerSessionStub)ch.GetOrCreateStub(serverSession, typeof(IServerSession), (int id)=>{ return new ServerSessionStub(serverSession, id, ch); });
                toSend.Write(stub.Id);
            }
        }

        /// <summary>
        /// Decodes an object instance from BinaryReader data.
        /// </summary>
        /// <param name="data">The binary reader containing the object data.</param>
        /// <param name="ch">The connection on which the object was received.</param>
        /// <returns>The decoded object.</returns>
        public static IServerSession Decode(System.IO.BinaryReader data, ConnectionHandler ch)
        {
            IServerSession ret = null;
            int newStubId = data.ReadInt32();
            // A client turns the id into a shared proxy, and the server maps it back to the real
            // instance.
            if (ch.IsServer == false)
            {
                // Reusing the existing proxy for an id keeps the reference count in one place.
                ret = (IServerSession)ch.GetOrCreateProxy(newStubId, () => { return new ServerSessionProxy(newStubId, ch); });
            }
            else
            {
                ret = (IServerSession)ch.GetStub(newStubId).Instance;
            }
            return ret;
        }
    }
}
