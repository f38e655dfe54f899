/*
 * Sends a list of Sheet as an int32 count, then each sheet through SheetMarshaller, and Decode
 * reads it back the same way. SizeOf is 4 plus every sheet's size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class SheetListMarshaller {
    public static int SizeOf(List<Sheet> value) {
        var sum = 4;
        foreach(var item in value)
            sum += SheetMarshaller.SizeOf(item);
        return sum;
    }
    public static void Encode(BinaryWriter toSend, List<Sheet> sheetList, ConnectionHandler ch) {
        // Both the count and the sheets written come from this copy, so they agree.
        var snapshot = new List<Sheet>(sheetList);
        var nbrRecords = snapshot.Count;
        toSend.Write(nbrRecords);
        foreach (var item in snapshot) {
            SheetMarshaller.Encode(toSend, item, ch);
        }
    }
    public static List<Sheet> Decode(BinaryReader data, ConnectionHandler ch) {
        var recordsCount = data.ReadInt32();
        var result = new List<Sheet>(InitialCapacity(data, recordsCount));
        for (int i = 0; i < recordsCount; i++) {
            result.Add(SheetMarshaller.Decode(data, ch));
        }
        return result;
    }
    /// <summary>
    /// A negative count throws InvalidDataException. Preallocation is capped by the bytes left when
    /// the stream can seek, and is 0 when it cannot.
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
