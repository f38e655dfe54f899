/*
 * Encodes a list of Spread as an int32 count followed by each spread via SpreadMarshaller. Decode
 * mirrors this, and SizeOf is 4 plus each spread's size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class SpreadListMarshaller {
    public static int SizeOf(List<Spread> value) {
        var sum = 4;
        foreach(var item in value)
            sum += SpreadMarshaller.SizeOf(item);
        return sum;
    }
    public static void Encode(BinaryWriter toSend, List<Spread> spreadList, ConnectionHandler ch) {
        // Working from a copy keeps the written count equal to the number of spreads that follow
        // it.
        var snapshot = new List<Spread>(spreadList);
        var nbrRecords = snapshot.Count;
        toSend.Write(nbrRecords);
        foreach (var item in snapshot) {
            SpreadMarshaller.Encode(toSend, item, ch);
        }
    }
    public static List<Spread> Decode(BinaryReader data, ConnectionHandler ch) {
        var recordsCount = data.ReadInt32();
        var result = new List<Spread>(InitialCapacity(data, recordsCount));
        for (int i = 0; i < recordsCount; i++) {
            result.Add(SpreadMarshaller.Decode(data, ch));
        }
        return result;
    }
    /// <summary>
    /// Throws on a negative count. Otherwise it limits the initial capacity to the bytes left in a
    /// seekable stream, and uses 0 for a non-seekable one.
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
