/*
 * Writes a list of int page ids as an int32 count, then each id through IntMarshaller. Decode
 * reads the count and then that many ids, and SizeOf is 4 plus IntMarshaller's size for each id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class PdlPageIdListMarshaller {
    public static int SizeOf(List<int> value) {
        var sum = 4;
        foreach(var item in value)
            sum += IntMarshaller.SizeOf(item);
        return sum;
    }
    public static void Encode(BinaryWriter toSend, List<int> pdlPageIdList, ConnectionHandler ch) {
        // The count and the ids sent both come from this copy, so they stay consistent.
        var snapshot = new List<int>(pdlPageIdList);
        var nbrRecords = snapshot.Count;
        toSend.Write(nbrRecords);
        foreach (var item in snapshot) {
            IntMarshaller.Encode(toSend, item, ch);
        }
    }
    public static List<int> Decode(BinaryReader data, ConnectionHandler ch) {
        var recordsCount = data.ReadInt32();
        var result = new List<int>(InitialCapacity(data, recordsCount));
        for (int i = 0; i < recordsCount; i++) {
            result.Add(IntMarshaller.Decode(data, ch));
        }
        return result;
    }
    /// <summary>
    /// A negative count throws. A non-seekable stream begins with capacity 0, and a seekable one is
    /// capped by the bytes remaining; e.g. a count of 10 with 100 bytes left reserves 10.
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
