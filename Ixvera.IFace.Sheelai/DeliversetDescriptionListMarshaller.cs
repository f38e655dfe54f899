/*
 * Sends a list of DeliversetDescription as an int32 count followed by each element through
 * DeliversetDescriptionMarshaller, and reads it back in the same shape. SizeOf is 4 bytes for the
 * count plus the sum of the element sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class DeliversetDescriptionListMarshaller {
    public static int SizeOf(List<DeliversetDescription> value) {
        var sum = 4;
        foreach(var item in value)
            sum += DeliversetDescriptionMarshaller.SizeOf(item);
        return sum;
    }
    public static void Encode(BinaryWriter toSend, List<DeliversetDescription> deliversetDescriptionList, ConnectionHandler ch) {
        // The count written and the elements written both come from this copy, so they always
        // agree with each other.
        var snapshot = new List<DeliversetDescription>(deliversetDescriptionList);
        var nbrRecords = snapshot.Count;
        toSend.Write(nbrRecords);
        foreach (var item in snapshot) {
            DeliversetDescriptionMarshaller.Encode(toSend, item, ch);
        }
    }
    public static List<DeliversetDescription> Decode(BinaryReader data, ConnectionHandler ch) {
        var recordsCount = data.ReadInt32();
        var result = new List<DeliversetDescription>(InitialCapacity(data, recordsCount));
        for (int i = 0; i < recordsCount; i++) {
            result.Add(DeliversetDescriptionMarshaller.Decode(data, ch));
        }
        return result;
    }
    /// <summary>
    /// Checks the count and bounds the starting capacity. A negative count throws. A non-seekable
    /// stream starts at 0, and a seekable one is capped by the bytes left; e.g. a count of 1000000
    /// with 40 bytes remaining gives a capacity of 40.
    /// </summary>
    private static int InitialCapacity(BinaryReader data, int recordsCount) {
        if (recordsCount < 0)
            throw new InvalidDataException("Invalid record count: " + recordsCount);
        var stream = data.BaseStream;
        if (!stream.CanSeek)
            return 0;
        return (int)Math.Min(recordsCount, Math.Max(0L, stream.Length - stream.Position));
    }
}
}
