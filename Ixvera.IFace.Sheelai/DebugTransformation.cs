/*
 * Holds an id string together with a Transformation and gives the pair value semantics. The copy
 * constructor clones the Transformation, == and Equals compare both fields by content, GetHashCode
 * XORs their hashes, and ToString prints both, writing 'none' for a null field.
 */
using System;
using System.Text;

namespace Ixvera.IFace.Sheelai {
public class DebugTransformation {
public string Id { get; set; } = "";
public Transformation Transformation { get; set; } = new Transformation();
public DebugTransformation() {}
/// <summary>
/// Id is shared with orig because strings are immutable, while Transformation is rebuilt through
/// its own copy constructor, so the copy and orig never hold the same Transformation instance; a
/// null Transformation stays null.
/// </summary>
public DebugTransformation(DebugTransformation orig) {
this.Id = orig.Id;
{
var v = orig.Transformation;
this.Transformation = (v == null ? null : new Transformation(v));
}
}
public override int GetHashCode() {
int hash = 0;
if (Id != null) {
  hash ^= Id.GetHashCode();
}
if (Transformation != null) {
  hash ^= Transformation.GetHashCode();
}
return hash;
}
public override bool Equals(object obj) {
return obj is DebugTransformation && (this == (DebugTransformation)obj);
}
public static bool operator ==(DebugTransformation lhs, DebugTransformation rhs) {
bool isEqual = true;
// This reference check also covers both sides being null, so null == null is true.
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
isEqual &= lhs.Id == rhs.Id;
isEqual &= lhs.Transformation == rhs.Transformation;
return isEqual;
}
public static bool operator !=(DebugTransformation lhs, DebugTransformation rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("DebugTransformation");
if (Id != null) {
builder.Append("; id=");
builder.Append(Id.ToString());
} else {
builder.Append("; id='none'");
}
if (Transformation != null) {
builder.Append("; transformation=");
builder.Append(Transformation.ToString());
} else {
builder.Append("; transformation='none'");
}
return builder.ToString();
}
}
} // Sheelai
