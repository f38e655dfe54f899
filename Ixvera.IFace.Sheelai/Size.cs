/*
 * Holds a width and height pair of doubles with value semantics: a copy constructor, equality on
 * both numbers, an XOR hash, and a ToString such as 'Size; width=3; height=4'.
 */
using System;
using System.Text;

namespace Ixvera.IFace.Sheelai {
public class Size {
public double Width { get; set; } = 0;
public double Height { get; set; } = 0;
public Size() {}
public Size(Size orig) {
this.Width = orig.Width;
this.Height = orig.Height;
}
public override int GetHashCode() {
int hash = 0;
hash ^= Width.GetHashCode();
hash ^= Height.GetHashCode();
return hash;
}
public override bool Equals(object obj) {
return obj is Size && (this == (Size)obj);
}
public static bool operator ==(Size lhs, Size rhs) {
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
bool isEqual = true;
// Double == means a NaN in either field makes two distinct instances unequal; only the earlier
// reference check matches such a Size, and only to itself.
isEqual &= lhs.Width == rhs.Width;
isEqual &= lhs.Height == rhs.Height;
return isEqual;
}
public static bool operator !=(Size lhs, Size rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("Size");
builder.Append("; width=");
builder.Append(Width.ToString());
builder.Append("; height=");
builder.Append(Height.ToString());
return builder.ToString();
}
}
} // Sheelai
