/*
 * Writes a PageNumberInstruction as its page number int followed by its Alignment, reads them back
 * in that order, and reports the combined size from IntMarshaller and AlignmentMarshaller.
 */
namespace Ixvera.IFace.Sheelai {
public static class PageNumberInstructionMarshaller {
public static int SizeOf(PageNumberInstruction value) {
return 
  0
  + IntMarshaller.SizeOf(value.PageNumber)
  + AlignmentMarshaller.SizeOf(value.Alignment);
}
public static void Encode(System.IO.BinaryWriter toSend, PageNumberInstruction item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.PageNumber;
IntMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Alignment;
// Alignment has no presence flag on the wire, so a null one is reported through Dus.Assert instead
// of being skipped.
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.Alignment' in struct 'PageNumberInstruction' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\PageNumberInstructionMarshaller.cs", 34, "Encode");
AlignmentMarshaller.Encode(toSend, v, ch);
}
}
public static PageNumberInstruction Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
PageNumberInstruction item = new PageNumberInstruction();
// The order here must mirror Encode.
item.PageNumber = IntMarshaller.Decode(data, ch);
item.Alignment = AlignmentMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
