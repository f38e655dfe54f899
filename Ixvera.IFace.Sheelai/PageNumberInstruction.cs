/*
 * Holds a page number with an Alignment and gives it value semantics: copying clones the
 * Alignment, == and Equals compare both fields by content, GetHashCode XORs their hashes, and
 * ToString prints them, with 'none' for a null Alignment.
 */
using System;
using System.Text;

namespace Ixvera.IFace.Sheelai {
public class PageNumberInstruction {
public int PageNumber { get; set; } = 0;
public Alignment Alignment { get; set; } = new Alignment();
public PageNumberInstruction() {}
public PageNumberInstruction(PageNumberInstruction orig) {
this.PageNumber = orig.PageNumber;
{
var v = orig.Alignment;
// A new Alignment is built here, so the copy and orig never share one Alignment instance.
this.Alignment = (v == null ? null : new Alignment(v));
}
}
public override int GetHashCode() {
int hash = 0;
hash ^= PageNumber.GetHashCode();
if (Alignment != null) {
  hash ^= Alignment.GetHashCode();
}
return hash;
}
public override bool Equals(object obj) {
return obj is PageNumberInstruction && (this == (PageNumberInstruction)obj);
}
public static bool operator ==(PageNumberInstruction lhs, PageNumberInstruction rhs) {
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
bool isEqual = true;
isEqual &= lhs.PageNumber == rhs.PageNumber;
// Alignment's own == operator decides this, so equal alignments held in separate instances still
// match.
isEqual &= lhs.Alignment == rhs.Alignment;
return isEqual;
}
public static bool operator !=(PageNumberInstruction lhs, PageNumberInstruction rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("PageNumberInstruction");
builder.Append("; page_number=");
builder.Append(PageNumber.ToString());
if (Alignment != null) {
builder.Append("; alignment=");
builder.Append(Alignment.ToString());
} else {
builder.Append("; alignment='none'");
}
return builder.ToString();
}
}
} // Sheelai
