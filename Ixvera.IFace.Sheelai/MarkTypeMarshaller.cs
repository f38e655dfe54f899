/*
 * Encodes a MarkType as its category followed by its id string, decodes it in that same order, and
 * sums the sizes of the two parts; neither field has a presence flag, so Encode writes both
 * unconditionally.
 */
namespace Ixvera.IFace.Sheelai {
public static class MarkTypeMarshaller {
public static int SizeOf(MarkType value) {
return 
  0
  + MarkCategoryMarshaller.SizeOf(value.MarkCategory)
  + StringMarshaller.SizeOf(value.MarkId);
}
public static void Encode(System.IO.BinaryWriter toSend, MarkType item,
			   Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
{
var v = item.MarkCategory;
MarkCategoryMarshaller.Encode(toSend, v, ch);
}
{
var v = item.MarkId;
StringMarshaller.Encode(toSend, v, ch);
}
}
public static MarkType Decode(System.IO.BinaryReader data,
				     Ixvera.Proglibs.Ipc2.ConnectionHandler ch) {
MarkType item = new MarkType();
item.MarkCategory = MarkCategoryMarshaller.Decode(data, ch);
item.MarkId = StringMarshaller.Decode(data, ch);
return item;
}
}
} // Sheelai
