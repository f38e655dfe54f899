/*
 * Holds an id string with six doubles named A, B, C, D, Tx and Ty, and gives them value semantics.
 * The copy constructor copies all seven fields, == compares each of them, GetHashCode XORs their
 * hashes, and ToString prints them in declaration order. DebugTransformation and RenderInstruction
 * compare and copy their Transformation fields through these members.
 */
using System.Text;
using System;

namespace Ixvera.IFace.Sheelai {
public class Transformation {
/// <summary>
/// Id starts empty rather than null, so a default instance hashes its id and prints it as an empty
/// string instead of 'none'.
/// </summary>
public string Id { get; set; } = "";
public double A { get; set; } = 0;
public double B { get; set; } = 0;
public double C { get; set; } = 0;
public double D { get; set; } = 0;
public double Tx { get; set; } = 0;
public double Ty { get; set; } = 0;
public Transformation() {}
public Transformation(Transformation orig) {
this.Id = orig.Id;
this.A = orig.A;
this.B = orig.B;
this.C = orig.C;
this.D = orig.D;
this.Tx = orig.Tx;
this.Ty = orig.Ty;
}
public override int GetHashCode() {
int hash = 0;
if (Id != null) {
  hash ^= Id.GetHashCode();
}
hash ^= A.GetHashCode();
hash ^= B.GetHashCode();
hash ^= C.GetHashCode();
hash ^= D.GetHashCode();
hash ^= Tx.GetHashCode();
hash ^= Ty.GetHashCode();
return hash;
}
public override bool Equals(object obj) {
return obj is Transformation && (this == (Transformation)obj);
}
public static bool operator ==(Transformation lhs, Transformation rhs) {
bool isEqual = true;
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
isEqual &= lhs.Id == rhs.Id;
// All seven fields must match; under double ==, 0.0 and -0.0 count as equal.
isEqual &= lhs.A == rhs.A;
isEqual &= lhs.B == rhs.B;
isEqual &= lhs.C == rhs.C;
isEqual &= lhs.D == rhs.D;
isEqual &= lhs.Tx == rhs.Tx;
isEqual &= lhs.Ty == rhs.Ty;
return isEqual;
}
public static bool operator !=(Transformation lhs, Transformation rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("Transformation");
if (Id != null) {
builder.Append("; id=");
builder.Append(Id.ToString());
} else {
builder.Append("; id='none'");
}
builder.Append("; a=");
builder.Append(A.ToString());
builder.Append("; b=");
builder.Append(B.ToString());
builder.Append("; c=");
builder.Append(C.ToString());
builder.Append("; d=");
builder.Append(D.ToString());
builder.Append("; tx=");
builder.Append(Tx.ToString());
builder.Append("; ty=");
builder.Append(Ty.ToString());
return builder.ToString();
}
}
} // Sheelai
