using Ixvera.Proglibs.Ipc2;
using System.IO;
using Ixvera.Proglibs.Dus;

// GENERATED FILE - DO NOT EDIT

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Contains methods to handle marshalling/unmarshalling of bool objects. This is required for sending and receiving objects to and from the server.
    /// </summary>
    internal static class BoolMarshaller
    {
        /// <summary>
        /// Obtains the size of value in bytes.
        /// </summary>
        internal static int SizeOf(bool value)
        {
            return sizeof(byte);
        }

        /// <summary>
        /// Encodes an object instance into a BinaryWriter.
        /// </summary>
        /// <param name="toSend">The binary writer to send the object to.</param>
        /// <param name="value">The object to encode.</param>
        /// <param name="ch">The connection on which to send the object.</param>
        internal static void Encode(System.IO.BinaryWriter toSend, bool value, ConnectionHandler ch)
        {
            toSend.Write(value);
        }

        /// <summary>
        /// Decodes an object instance from BinaryReader data.
        /// </summary>
        /// <param name="data">The binary reader containing the object data.</param>
        /// <param name="ch">The connection on which the object was received.</param>
        /// <returns>The decoded object.</returns>
        internal static bool Decode(System.IO.BinaryReader data, ConnectionHandler ch)
        {
            return data.ReadBoolean();
        }
    }
}
