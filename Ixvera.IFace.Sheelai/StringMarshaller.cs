using Ixvera.Proglibs.Ipc2;
using System;
using System.IO;
using Ixvera.Proglibs.Dus;
using System.Text;

// GENERATED FILE - DO NOT EDIT

namespace Ixvera.IFace.Sheelai
{
    /// <summary>
    /// Contains methods to handle marshalling/unmarshalling of System.String objects. This is required for sending and receiving objects to and from the server.
    /// </summary>
    internal static class StringMarshaller
    {
        /// <summary>
        /// Obtains the max size of value in bytes.
        /// </summary>
        internal static int SizeOf(string value)
        {
            return sizeof(int) + Encoding.UTF8.GetByteCount(value);
        }

        /// <summary>
        /// Encodes an object instance into a BinaryWriter.
        /// </summary>
        /// <param name="toSend">The binary writer to send the object to.</param>
        /// <param name="value">The object to encode.</param>
        /// <param name="ch">The connection on which to send the object.</param>
        internal static void Encode(System.IO.BinaryWriter toSend, string value, ConnectionHandler ch)
        {
            byte[] encoded = Encoding.UTF8.GetBytes(value);
            toSend.Write(encoded.Length);
            toSend.Write(encoded);
        }

        /// <summary>
        /// Decodes an object instance from a BinaryReader.
        /// </summary>
        /// <param name="data">The binary reader containing the object data.</param>
        /// <param name="ch">The connection on which the object was received.</param>
        /// <returns>The decoded object.</returns>
        internal static string Decode(System.IO.BinaryReader data, ConnectionHandler ch)
        {
            int length = data.ReadInt32();
            if (length < 0)
            {
                throw new InvalidDataException("Invalid string length: " + length);
            }
            Stream stream = data.BaseStream;
            if (stream.CanSeek && length > stream.Length - stream.Position)
            {
                throw new InvalidDataException("String length " + length + " exceeds the remaining data");
            }
            byte[] encoded = data.ReadBytes(length);
            return Encoding.UTF8.GetString(encoded);
        }
    }
}
