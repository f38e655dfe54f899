/*
 * Converts a RenderInstruction to and from a binary stream. Size, ClipPath, Transformation and
 * Type are written unconditionally, while each of the six optional fields is preceded by a bool
 * presence flag, and its body follows only when the field is set. SizeOf mirrors Encode by
 * counting one byte per flag plus each present body. Decode must read the fields in exactly
 * Encode's order, because the stream carries only values and flags, with no field tags.
 */
using System;

namespace Ixvera.IFace.Sheelai {
public static class RenderInstructionMarshaller {
public static int SizeOf(RenderInstruction value) {
// Example: with all six optional fields absent, the result is the sizes of Size, ClipPath,
// Transformation and Type plus 6 flag bytes; setting PdlPageId adds IntMarshaller.SizeOf of its
// value.
return 
  0
  + SizeMarshaller.SizeOf(value.Size)
  + RectangleMarshaller.SizeOf(value.ClipPath)
  + TransformationMarshaller.SizeOf(value.Transformation)
  + (1
     + (value.TransformationInSteps != null ? TransformationListMarshaller.SizeOf(value.TransformationInSteps) : 0))
  + ValueTypeMarshaller.SizeOf(value.Type)
  + (1
     + (value.PdlPageId.HasValue ? IntMarshaller.SizeOf(value.PdlPageId.Value) : 0))
  + (1
     + (value.ColorBarName != null ? StringMarshaller.SizeOf(value.ColorBarName) : 0))
  + (1
     + (value.InfoBarName != null ? StringMarshaller.SizeOf(value.InfoBarName) : 0))
  + (1
     + (value.MarkType != null ? MarkTypeMarshaller.SizeOf(value.MarkType) : 0))
  + (1
     + (value.PageNumber != null ? PageNumberInstructionMarshaller.SizeOf(value.PageNumber) : 0));
}
public static void Encode(System.IO.BinaryWriter toSend, RenderInstruction item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.Size;
// Required fields go through Dus.Assert first, because the layout has no flag that could mark them
// as missing.
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.Size' in struct 'RenderInstruction' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\RenderInstructionMarshaller.cs", 41, "Encode");
SizeMarshaller.Encode(toSend, v, ch);
}
{
var v = item.ClipPath;
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.ClipPath' in struct 'RenderInstruction' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\RenderInstructionMarshaller.cs", 44, "Encode");
RectangleMarshaller.Encode(toSend, v, ch);
}
{
var v = item.Transformation;
Ixvera.Proglibs.Dus.Dus.Assert(ReferenceEquals(v, null) == false, "Marshalling error: Non-optional element 'item.Transformation' in struct 'RenderInstruction' is null!", "C:\\agent03\\_work\\1\\b\\Release_x64\\interfaces\\InterMediates\\sheelai.ifcodegen\\generated\\cs2\\sheelai\\csharp2\\src\\RenderInstructionMarshaller.cs", 47, "Encode");
TransformationMarshaller.Encode(toSend, v, ch);
}
{
var v = item.TransformationInSteps;
// The flag and the body use the same null test, so an empty list is written with the flag true and
// still goes through TransformationListMarshaller.
toSend.Write(ReferenceEquals(v, null) == false);
if (ReferenceEquals(v, null) == false) {
TransformationListMarshaller.Encode(toSend, v, ch);
}
}
{
var v = item.Type;
// Type is encoded with no null check and no flag.
ValueTypeMarshaller.Encode(toSend, v, ch);
}
{
int? _pdlPageId = item.PdlPageId;
// For the nullable int, HasValue plays the role of the null test.
toSend.Write(_pdlPageId.HasValue);
if (_pdlPageId.HasValue) {
IntMarshaller.Encode(toSend, _pdlPageId.Value, ch);
}
}
{
var v = item.ColorBarName;
toSend.Write(ReferenceEquals(v, null) == false);
if (ReferenceEquals(v, null) == false) {
StringMarshaller.Encode(toSend, v, ch);
}
}
{
var v = item.InfoBarName;
toSend.Write(ReferenceEquals(v, null) == false);
if (ReferenceEquals(v, null) == false) {
StringMarshaller.Encode(toSend, v, ch);
}
}
{
var v = item.MarkType;
toSend.Write(ReferenceEquals(v, null) == false);
if (ReferenceEquals(v, null) == false) {
MarkTypeMarshaller.Encode(toSend, v, ch);
}
}
{
var v = item.PageNumber;
toSend.Write(ReferenceEquals(v, null) == false);
if (ReferenceEquals(v, null) == false) {
PageNumberInstructionMarshaller.Encode(toSend, v, ch);
}
}
}
public static RenderInstruction Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
RenderInstruction item = new RenderInstruction();
item.Size = SizeMarshaller.Decode(data, ch);
item.ClipPath = RectangleMarshaller.Decode(data, ch);
item.Transformation = TransformationMarshaller.Decode(data, ch);
// ReadBoolean consumes the flag byte; when it is false nothing follows for that field, and the
// property stays null as the constructor left it.
if (data.ReadBoolean()) {
item.TransformationInSteps = TransformationListMarshaller.Decode(data, ch);
}
// Type sits between the steps flag and the PdlPageId flag, exactly where Encode wrote it.
item.Type = ValueTypeMarshaller.Decode(data, ch);
if (data.ReadBoolean()) {
item.PdlPageId = IntMarshaller.Decode(data, ch);
}
if (data.ReadBoolean()) {
item.ColorBarName = StringMarshaller.Decode(data, ch);
}
if (data.ReadBoolean()) {
item.InfoBarName = StringMarshaller.Decode(data, ch);
}
if (data.ReadBoolean()) {
item.MarkType = MarkTypeMarshaller.Decode(data, ch);
}
if (data.ReadBoolean()) {
item.PageNumber = PageNumberInstructionMarshaller.Decode(data, ch);
}
return item;
}
}
} // Sheelai
