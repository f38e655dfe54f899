/*
 * Describes one rendering step. Size, ClipPath, Transformation and Type are expected to be set;
 * the steps list, ColorBarName, InfoBarName, MarkType and PageNumber are absent when null, and
 * PdlPageId is absent when it has no value. The copy constructor clones the nested class fields
 * and every debug step, and == walks all fields with the steps compared in order. GetHashCode XORs
 * the hashes of the non-null fields, and ToString prints 'none' for absent ones.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Ixvera.IFace.Sheelai {
public class RenderInstruction {
/// <summary>
/// Each Has* property only tests the field itself, so assigning null back to the field makes it
/// report false again.
/// </summary>
public bool HasTransformationInSteps {
  get { return TransformationInSteps != null; }
}
public bool HasPdlPageId {
  get { return PdlPageId.HasValue; }
}
public bool HasColorBarName {
  get { return ColorBarName != null; }
}
public bool HasInfoBarName {
  get { return InfoBarName != null; }
}
public bool HasMarkType {
  get { return MarkType != null; }
}
public bool HasPageNumber {
  get { return PageNumber != null; }
}
/// <summary>
/// Size, ClipPath and Transformation start as new default objects, so a freshly built instruction
/// passes the marshaller's non-null asserts; the optional fields start null.
/// </summary>
public Size Size { get; set; } = new Size();
public Rectangle ClipPath { get; set; } = new Rectangle();
public Transformation Transformation { get; set; } = new Transformation();
/// <summary>
/// A null list means no steps were given, which differs from an empty list in equality, in ToString
/// and on the wire.
/// </summary>
public List<DebugTransformation> TransformationInSteps { get; set; } = null;
public ValueType Type { get; set; } = new ValueType();
public int? PdlPageId { get; set; } = null;
public string ColorBarName { get; set; } = null;
public string InfoBarName { get; set; } = null;
public MarkType MarkType { get; set; } = null;
public PageNumberInstruction PageNumber { get; set; } = null;
public RenderInstruction() {}
public RenderInstruction(RenderInstruction orig) {
{
var v = orig.Size;
this.Size = (v == null ? null : new Size(v));
}
{
var v = orig.ClipPath;
this.ClipPath = (v == null ? null : new Rectangle(v));
}
{
var v = orig.Transformation;
this.Transformation = (v == null ? null : new Transformation(v));
}
if (orig.TransformationInSteps != null) {
// The new list is sized to the source count and filled with copies in the same order; every
// element must be non-null, because the element copy constructor reads orig.Id.
this.TransformationInSteps = new List<DebugTransformation>(orig.TransformationInSteps.Count);
foreach (var i in orig.TransformationInSteps) {
var newElem = new DebugTransformation(i);
this.TransformationInSteps.Add(newElem);
}
}
this.Type = orig.Type;
this.PdlPageId = orig.PdlPageId;
this.ColorBarName = orig.ColorBarName;
this.InfoBarName = orig.InfoBarName;
{
var v = orig.MarkType;
this.MarkType = (v == null ? null : new MarkType(v));
}
{
var v = orig.PageNumber;
this.PageNumber = (v == null ? null : new PageNumberInstruction(v));
}
}
public override int GetHashCode() {
int hash = 0;
if (Size != null) {
  hash ^= Size.GetHashCode();
}
if (ClipPath != null) {
  hash ^= ClipPath.GetHashCode();
}
if (Transformation != null) {
  hash ^= Transformation.GetHashCode();
}
// Steps are XORed regardless of position, which still agrees with ordered equality; a null list
// and an empty list both add nothing here.
if (TransformationInSteps != null) {
  foreach (var step in TransformationInSteps) {
    if (step != null) {
      hash ^= step.GetHashCode();
    }
  }
}
hash ^= Type.GetHashCode();
if (PdlPageId != null) {
  hash ^= PdlPageId.GetHashCode();
}
if (ColorBarName != null) {
  hash ^= ColorBarName.GetHashCode();
}
if (InfoBarName != null) {
  hash ^= InfoBarName.GetHashCode();
}
if (MarkType != null) {
  hash ^= MarkType.GetHashCode();
}
if (PageNumber != null) {
  hash ^= PageNumber.GetHashCode();
}
return hash;
}
public override bool Equals(object obj) {
return obj is RenderInstruction && (this == (RenderInstruction)obj);
}
public static bool operator ==(RenderInstruction lhs, RenderInstruction rhs) {
if ((object)lhs == (object)rhs) {
  return true;
}
if ((object)lhs == null || (object)rhs == null) {
  return false;
}
bool isEqual = true;
isEqual &= lhs.Size == rhs.Size;
isEqual &= lhs.ClipPath == rhs.ClipPath;
isEqual &= lhs.Transformation == rhs.Transformation;
// First both lists must be null or both must be set; for example, null against an empty list makes
// the result false.
isEqual &= (lhs.TransformationInSteps == null && rhs.TransformationInSteps == null) ||
           (lhs.TransformationInSteps != null && rhs.TransformationInSteps != null);
// Only when that check passed and the lists exist are the counts and then the elements compared
// pairwise in order; the loop stops at the first mismatch, so [a, b] and [b, a] differ.
if (isEqual && lhs.TransformationInSteps != null) {
isEqual &= lhs.TransformationInSteps.Count == rhs.TransformationInSteps.Count;
for (var i = 0; isEqual && i < lhs.TransformationInSteps.Count; ++i) {
isEqual &= lhs.TransformationInSteps[i] == rhs.TransformationInSteps[i];
}
}
// The remaining fields use their own == operators, so the nullable PdlPageId matches when both are
// null or both hold the same int.
isEqual &= lhs.Type == rhs.Type;
isEqual &= lhs.PdlPageId == rhs.PdlPageId;
isEqual &= lhs.ColorBarName == rhs.ColorBarName;
isEqual &= lhs.InfoBarName == rhs.InfoBarName;
isEqual &= lhs.MarkType == rhs.MarkType;
isEqual &= lhs.PageNumber == rhs.PageNumber;
return isEqual;
}
public static bool operator !=(RenderInstruction lhs, RenderInstruction rhs) {
return !(lhs == rhs);
}
public override String ToString() {
StringBuilder builder = new StringBuilder();
builder.Append("RenderInstruction");
if (Size != null) {
builder.Append("; size=");
builder.Append(Size.ToString());
} else {
builder.Append("; size='none'");
}
if (ClipPath != null) {
builder.Append("; clip_path=");
builder.Append(ClipPath.ToString());
} else {
builder.Append("; clip_path='none'");
}
if (Transformation != null) {
builder.Append("; transformation=");
builder.Append(Transformation.ToString());
} else {
builder.Append("; transformation='none'");
}
// An empty list prints as '[]', while a null list prints 'none'.
if (TransformationInSteps != null) {
builder.Append("; transformation_in_steps=");
// The steps are printed in brackets, separated by commas.
builder.Append("[" + string.Join(", ", TransformationInSteps) + "]");
} else {
builder.Append("; transformation_in_steps='none'");
}
builder.Append("; type=");
builder.Append(Type.ToString());
if (PdlPageId != null) {
builder.Append("; pdl_page_id=");
builder.Append(PdlPageId.ToString());
} else {
builder.Append("; pdl_page_id='none'");
}
if (ColorBarName != null) {
builder.Append("; color_bar_name=");
builder.Append(ColorBarName.ToString());
} else {
builder.Append("; color_bar_name='none'");
}
if (InfoBarName != null) {
builder.Append("; info_bar_name=");
builder.Append(InfoBarName.ToString());
} else {
builder.Append("; info_bar_name='none'");
}
if (MarkType != null) {
builder.Append("; mark_type=");
builder.Append(MarkType.ToString());
} else {
builder.Append("; mark_type='none'");
}
if (PageNumber != null) {
builder.Append("; page_number=");
builder.Append(PageNumber.ToString());
} else {
builder.Append("; page_number='none'");
}
return builder.ToString();
}
}
} // Sheelai
