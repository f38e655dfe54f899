/*
 * Encodes a list of PdlPages as an int32 count plus each element through PdlPagesMarshaller, and
 * Decode reads them back in that order. SizeOf is the 4-byte count plus the sum of
 * PdlPagesMarshaller sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class PdlPagesListMarshaller {
    public static int SizeOf(List<Ixvera.IFace.Sheelai.PdlPages> value) {
        var sum = 4;
        foreach(var item in value)
            sum += PdlPagesMarshaller.SizeOf(item);
        return sum;
    }
    public static void Encode(BinaryWriter toSend, List<Ixvera.IFace.Sheelai.PdlPages> pdlPagesList, ConnectionHandler ch) {
        // The copy keeps the count and the elements that follow it in step with each other.
        var snapshot = new List<Ixvera.IFace.Sheelai.PdlPages>(pdlPagesList);
        var nbrRecords = snapshot.Count;
        toSend.Write(nbrRecords);
        foreach (var item in snapshot) {
            PdlPagesMarshaller.Encode(toSend, item, ch);
        }
    }
    public static List<Ixvera.IFace.Sheelai.PdlPages> Decode(BinaryReader data, ConnectionHandler ch) {
        var recordsCount = data.ReadInt32();
        var result = new List<Ixvera.IFace.Sheelai.PdlPages>(InitialCapacity(data, recordsCount));
        for (int i = 0; i < recordsCount; i++) {
            result.Add(PdlPagesMarshaller.Decode(data, ch));
        }
        return result;
    }
    /// <summary>
    /// A negative count throws. For a seekable stream the capacity is the smaller of the count and
    /// the bytes left, e.g. a count of 300 with 50 bytes left gives 50. A non-seekable stream gives
    /// 0.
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
