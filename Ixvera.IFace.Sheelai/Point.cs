/*
 * A two-dimensional point of doubles with value semantics: a copy constructor, equality on X and
 * Y, an XOR hash, and a ToString such as 'Point; x=1; y=2'.
 */
using System.Text;
using System;

namespace Ixvera.IFace.Sheelai {
public class Point {
public double X { get; set; } = 0;
public double Y { get; set; } = 0;
public Point() {}
public Point(Point orig) {
this.X = orig.X;
this.Y = orig.Y;
}
public override int GetHashCode() {
int hash = 0;
// XOR makes the hash symmetric, so Point(1, 2) and Point(2, 1) get the same hash while == still
// tells them apart.
hash ^= X.GetHashCode();
hash ^= Y.GetHashCode();
return hash;
}
public override bool Equals(object obj) {
return obj is Point && (this == (Point)obj);
}
public static bool operator ==(Point lhs, Point rhs) {
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
bool isEqual = true;
isEqual &= lhs.X == rhs.X;
isEqual &= lhs.Y == rhs.Y;
return isEqual;
}
public static bool operator !=(Point lhs, Point rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("Point");
builder.Append("; x=");
builder.Append(X.ToString());
builder.Append("; y=");
builder.Append(Y.ToString());
return builder.ToString();
}
}
} // Sheelai
