/*
 * Holds one output sheet's settings as a mutable value object: media, feed edge, media source and
 * color; optional punching, folding, page source and shape path; front and back impositions and
 * sheet marks; and a list of unused PDLD page ids. Optional members are absent when null, which
 * the Has properties report. The copy constructor makes a deep copy, while ==, Equals, GetHashCode
 * and ToString walk the members in declaration order.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

using Ixvera.IFace.Sheelai;

namespace Ixvera.IFace.Sheelai {
/// <summary>
///  sheet
/// </summary>
public class Sheet {
/// <summary>
/// A new Sheet starts with media description, both sheet marks and the unused id list already
/// created, while punching, folding, page source, impositions and shape path start null.
/// </summary>
public MediaDescription MediaDescription { get; set; } = new MediaDescription();

public MediaFeedEdge MediaFeedEdge { get; set; }

/// <summary>
/// Read-only; clear punching by setting Punching to null.
/// </summary>
public Boolean HasPunching {
	get { return Punching != null; }
}
public Punching Punching { get; set; }

public Boolean HasFolding {
	get { return Folding != null; }
}
public FoldType? Folding { get; set; }

public MediaSource MediaSource { get; set; }

public Boolean HasPageSource {
	get { return PageSource != null; }
}
/// <summary>
/// Null means no page source; 0 is a present value and makes HasPageSource true.
/// </summary>
public int? PageSource { get; set; }

/// <summary>
/// pdld pages not used on current output sheet
/// </summary>
public List<System.Int32> UnusedPdlPageIds { get; set; } = new System.Collections.Generic.List<System.Int32>();

/// <summary>
/// order of items in impositions is important
/// </summary>
public Boolean HasFront {
	get { return Front != null; }
}
public Imposition Front { get; set; }
public Boolean HasBack {
	get { return Back != null; }
}
public Imposition Back { get; set; }

/// <summary>
/// sheetmarks have to be combined smartly
/// </summary>
public SheetMarks SheetMarksFront { get; set; } = new SheetMarks();
public SheetMarks SheetMarksBack { get; set; } = new SheetMarks();
/// <summary>
/// A plain int with no absent state, so it is always compared, hashed and printed.
/// </summary>
public int MediaColor { get; set; }
public Boolean HasSheetShapePath {
	get { return SheetShapePath != null; }
}
public string SheetShapePath { get; set; }

public Sheet() {
} // Default constructor


/// <summary> Copy Constructor </summary>
public Sheet(Sheet orig) { 
	// orig is read straight away, so it must not be null. Each member with a copy constructor is
	// copied through it, with null staying null, so edits to the copy do not reach orig.
	MediaDescription orig_MediaDescription = orig.MediaDescription;
	MediaDescription = orig_MediaDescription == null ? null : new MediaDescription(orig_MediaDescription);
	MediaFeedEdge = orig.MediaFeedEdge;
	Punching orig_Punching = orig.Punching;
	Punching = orig_Punching == null ? null : new Punching(orig_Punching);
	Folding = orig.Folding;
	MediaSource = orig.MediaSource;
	PageSource = orig.PageSource;
	// The list is copied into a new list of the same capacity; a null list stays null rather than
	// becoming empty.
	if (orig.UnusedPdlPageIds != null) { 
		UnusedPdlPageIds = new System.Collections.Generic.List<System.Int32>(orig.UnusedPdlPageIds.Count);
		foreach ( System.Int32 orig_UnusedPdlPageIds_elem in orig.UnusedPdlPageIds ) {
			UnusedPdlPageIds.Add(orig_UnusedPdlPageIds_elem);
		}
	} else {
		UnusedPdlPageIds = null;
	}
	Imposition orig_Front = orig.Front;
	Front = orig_Front == null ? null : new Imposition(orig_Front);
	Imposition orig_Back = orig.Back;
	Back = orig_Back == null ? null : new Imposition(orig_Back);
	SheetMarks orig_SheetMarksFront = orig.SheetMarksFront;
	SheetMarksFront = orig_SheetMarksFront == null ? null : new SheetMarks(orig_SheetMarksFront);
	SheetMarks orig_SheetMarksBack = orig.SheetMarksBack;
	SheetMarksBack = orig_SheetMarksBack == null ? null : new SheetMarks(orig_SheetMarksBack);
	MediaColor = orig.MediaColor;
	// Strings are immutable, so sharing the reference is enough.
	SheetShapePath = orig.SheetShapePath;
}

public override int GetHashCode() {
	// Member hashes are combined with XOR starting from 0; null members are skipped and add
	// nothing.
	int returnValue = 0;
	if (MediaDescription != null) {
		returnValue ^= MediaDescription.GetHashCode();
	}
	returnValue ^= MediaFeedEdge.GetHashCode();
	if (Punching != null) {
		returnValue ^= Punching.GetHashCode();
	}
	if (Folding != null) {
		returnValue ^= Folding.GetHashCode();
	}
	returnValue ^= MediaSource.GetHashCode();
	if (PageSource != null) {
		returnValue ^= PageSource.GetHashCode();
	}
	if (UnusedPdlPageIds != null) {
		// Only the list count is hashed, so equal lists give equal hashes.
		returnValue ^= UnusedPdlPageIds.Count.GetHashCode();
	}
	if (Front != null) {
		returnValue ^= Front.GetHashCode();
	}
	if (Back != null) {
		returnValue ^= Back.GetHashCode();
	}
	if (SheetMarksFront != null) {
		returnValue ^= SheetMarksFront.GetHashCode();
	}
	if (SheetMarksBack != null) {
		returnValue ^= SheetMarksBack.GetHashCode();
	}
	returnValue ^= MediaColor.GetHashCode();
	if (SheetShapePath != null) {
		returnValue ^= SheetShapePath.GetHashCode();
	}

	return returnValue;
}

/// <summary>
/// Any non-Sheet, including null, gives false; otherwise the member-by-member == below decides.
/// </summary>
public override bool Equals(object obj) {
	return obj is Sheet && this == (Sheet)obj;
}

public static bool operator==(Sheet lhs, Sheet rhs) { 
	// Same instance or both null gives true; the casts to object below compare references and keep
	// this operator from calling itself.
	if (ReferenceEquals(lhs, rhs)) {
		return true;
	}
	if (((object)lhs == null) || ((object)rhs == null)) {
		return false;
	}
	// Each step is chained with &&, so comparison stops at the first member that differs.
	bool equal = true;
	equal = equal && lhs.MediaDescription == rhs.MediaDescription;
	equal = equal && lhs.MediaFeedEdge == rhs.MediaFeedEdge;
	equal = equal && lhs.Punching == rhs.Punching;
	equal = equal && lhs.Folding == rhs.Folding;
	equal = equal && lhs.MediaSource == rhs.MediaSource;
	equal = equal && lhs.PageSource == rhs.PageSource;
	// A null list and an empty list are not equal; only two nulls or two non-null lists pass.
	equal = equal && ( (lhs.UnusedPdlPageIds == null && rhs.UnusedPdlPageIds == null) ||
	                         (lhs.UnusedPdlPageIds != null && rhs.UnusedPdlPageIds != null) );
	if (equal && lhs.UnusedPdlPageIds != null) {
		equal = equal && lhs.UnusedPdlPageIds.Count == rhs.UnusedPdlPageIds.Count;
		// The loop body is empty: the update compares element i and advances. For [5, 7] against
		// [5, 8], i = 0 matches and i = 1 sets equal to false, which ends the loop. Order counts,
		// so [7, 5] differs from [5, 7].
		for ( int i = 0; equal && i < lhs.UnusedPdlPageIds.Count; equal = equal && lhs.UnusedPdlPageIds[i] == rhs.UnusedPdlPageIds[i], ++i ) {}
	}
	equal = equal && lhs.Front == rhs.Front;
	equal = equal && lhs.Back == rhs.Back;
	equal = equal && lhs.SheetMarksFront == rhs.SheetMarksFront;
	equal = equal && lhs.SheetMarksBack == rhs.SheetMarksBack;
	equal = equal && lhs.MediaColor == rhs.MediaColor;
	// String == compares content, so two distinct strings with the same text are equal.
	equal = equal && lhs.SheetShapePath == rhs.SheetShapePath;
	return equal;
}

public static bool operator!=(Sheet lhs, Sheet rhs) { 
	return !(lhs == rhs);
}

public override string ToString() {
	// The output starts with Sheet and adds one '; snake_case_name=value' part per member in
	// declaration order, writing 'none' in quotes for null members.
	StringBuilder sb = new StringBuilder();
	sb.Append("Sheet");
	if ( MediaDescription != null ) { 
		sb.Append("; media_description=");
		sb.Append(MediaDescription.ToString());
	} else {
		sb.Append("; media_description='none'");
	}
	sb.Append("; media_feed_edge=");
	sb.Append(MediaFeedEdge.ToString());
	if ( Punching != null ) { 
		sb.Append("; punching=");
		sb.Append(Punching.ToString());
	} else {
		sb.Append("; punching='none'");
	}
	if ( Folding != null ) { 
		sb.Append("; folding=");
		sb.Append(Folding.ToString());
	} else {
		sb.Append("; folding='none'");
	}
	sb.Append("; media_source=");
	sb.Append(MediaSource.ToString());
	if ( PageSource != null ) { 
		sb.Append("; page_source=");
		sb.Append(PageSource.ToString());
	} else {
		sb.Append("; page_source='none'");
	}
	if ( UnusedPdlPageIds != null ) { 
		sb.Append("; unused_pdl_page_ids=");
		// Appends the ids in brackets, separated by commas.
		sb.Append("[" + string.Join(", ", UnusedPdlPageIds) + "]");
	} else {
		sb.Append("; unused_pdl_page_ids='none'");
	}
	if ( Front != null ) { 
		sb.Append("; front=");
		sb.Append(Front.ToString());
	} else {
		sb.Append("; front='none'");
	}
	if ( Back != null ) { 
		sb.Append("; back=");
		sb.Append(Back.ToString());
	} else {
		sb.Append("; back='none'");
	}
	if ( SheetMarksFront != null ) { 
		sb.Append("; sheet_marks_front=");
		sb.Append(SheetMarksFront.ToString());
	} else {
		sb.Append("; sheet_marks_front='none'");
	}
	if ( SheetMarksBack != null ) { 
		sb.Append("; sheet_marks_back=");
		sb.Append(SheetMarksBack.ToString());
	} else {
		sb.Append("; sheet_marks_back='none'");
	}
	sb.Append("; media_color=");
	sb.Append(MediaColor.ToString());
	if ( SheetShapePath != null ) { 
		sb.Append("; sheet_shape_path=");
		sb.Append(SheetShapePath.ToString());
	} else {
		sb.Append("; sheet_shape_path='none'");
	}
	return sb.ToString();
}

} // Class
} // Namespace
