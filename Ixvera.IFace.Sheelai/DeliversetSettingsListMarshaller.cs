/*
 * Encodes a list of DeliversetSettings as an int32 record count, then every element in order
 * through DeliversetSettingsMarshaller. Decode mirrors this, and SizeOf is 4 plus each element's
 * size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Sheelai {
public static class DeliversetSettingsListMarshaller {
    public static int SizeOf(List<DeliversetSettings> value) {
        var sum = 4;
        foreach(var item in value)
            sum += DeliversetSettingsMarshaller.SizeOf(item);
        return sum;
    }
    public static void Encode(BinaryWriter toSend, List<DeliversetSettings> deliversetSettingsList, ConnectionHandler ch) {
        // Working from a copy keeps the written count equal to the number of elements that follow
        // it.
        var snapshot = new List<DeliversetSettings>(deliversetSettingsList);
        var nbrRecords = snapshot.Count;
        toSend.Write(nbrRecords);
        foreach (var item in snapshot) {
            DeliversetSettingsMarshaller.Encode(toSend, item, ch);
        }
    }
    public static List<DeliversetSettings> Decode(BinaryReader data, ConnectionHandler ch) {
        var recordsCount = data.ReadInt32();
        var result = new List<DeliversetSettings>(InitialCapacity(data, recordsCount));
        for (int i = 0; i < recordsCount; i++) {
            result.Add(DeliversetSettingsMarshaller.Decode(data, ch));
        }
        return result;
    }
    /// <summary>
    /// A negative count is rejected with InvalidDataException. For a seekable stream, preallocation
    /// is limited to the remaining byte count; e.g. a count of 500 with 12 bytes left reserves 12.
    /// A count of 0 gives an empty list.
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
