/*
 * Pairs a MarkCategory with a mark id string and gives the pair value semantics through a copy
 * constructor, content-based == and Equals, an XOR hash of both fields and a readable ToString.
 */
using System;
using System.Text;

namespace Ixvera.IFace.Sheelai {
public class MarkType {
public MarkCategory MarkCategory { get; set; } = new MarkCategory();
public string MarkId { get; set; } = "";
public MarkType() {}
/// <summary>
/// Both fields are assigned as they are, with no nested copy constructor call.
/// </summary>
public MarkType(MarkType orig) {
this.MarkCategory = orig.MarkCategory;
this.MarkId = orig.MarkId;
}
public override int GetHashCode() {
int hash = 0;
hash ^= MarkCategory.GetHashCode();
if (MarkId != null) {
  hash ^= MarkId.GetHashCode();
}
return hash;
}
public override bool Equals(object obj) {
return obj is MarkType && (this == (MarkType)obj);
}
public static bool operator ==(MarkType lhs, MarkType rhs) {
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
bool isEqual = true;
isEqual &= lhs.MarkCategory == rhs.MarkCategory;
// String == compares content ordinally, so two MarkTypes whose ids were built separately but hold
// the same text are equal.
isEqual &= lhs.MarkId == rhs.MarkId;
return isEqual;
}
public static bool operator !=(MarkType lhs, MarkType rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("MarkType");
builder.Append("; mark_category=");
builder.Append(MarkCategory.ToString());
if (MarkId != null) {
builder.Append("; mark_id=");
builder.Append(MarkId.ToString());
} else {
builder.Append("; mark_id='none'");
}
return builder.ToString();
}
}
} // Sheelai
