/*
 * Carries the reply to a next-sheet request: an availability value, an optional Sheet and optional
 * DeliversetSettings, with value equality, hashing, deep copy and a text form.
 * SheetResultMarshaller turns it into bytes and back: availability first, then for each optional
 * member a bool presence flag followed by that member only when present. DeliversetStub sizes its
 * reply with SizeOf before Encode, and DeliversetProxy reads it with Decode, so the three methods
 * must keep the same order.
 */
using System;
using System.Text;

using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

using Ixvera.IFace.Sheelai;

namespace Ixvera.IFace.Sheelai {
public class SheetResult {

public SheetAvailability SheetAvailability { get; set; }
public Boolean HasSheet {
	get { return Sheet != null; }
}
public Sheet Sheet { get; set; }
public Boolean HasDeliverset {
	get { return Deliverset != null; }
}
public DeliversetSettings Deliverset { get; set; }

public SheetResult() {
} // Default constructor


/// <summary> Copy Constructor </summary>
public SheetResult(SheetResult orig) { 
	SheetAvailability = orig.SheetAvailability;
	Sheet orig_Sheet = orig.Sheet;
	// Deep copy: Sheet and DeliversetSettings go through their copy constructors, with null
	// staying null.
	Sheet = orig_Sheet == null ? null : new Sheet(orig_Sheet);
	DeliversetSettings orig_Deliverset = orig.Deliverset;
	Deliverset = orig_Deliverset == null ? null : new DeliversetSettings(orig_Deliverset);
}

public override int GetHashCode() {
	int returnValue = 0;
	returnValue ^= SheetAvailability.GetHashCode();
	if (Sheet != null) {
		returnValue ^= Sheet.GetHashCode();
	}
	if (Deliverset != null) {
		returnValue ^= Deliverset.GetHashCode();
	}

	return returnValue;
}

public override bool Equals(object obj) {
	return obj is SheetResult && this == (SheetResult)obj;
}

public static bool operator==(SheetResult lhs, SheetResult rhs) { 
	if (ReferenceEquals(lhs, rhs)) {
		return true;
	}
	if (((object)lhs == null) || ((object)rhs == null)) {
		return false;
	}
	bool equal = true;
	// Sheet is compared by the Sheet == operator, so equal content in different instances counts
	// as equal.
	equal = equal && lhs.SheetAvailability == rhs.SheetAvailability;
	equal = equal && lhs.Sheet == rhs.Sheet;
	equal = equal && lhs.Deliverset == rhs.Deliverset;
	return equal;
}

public static bool operator!=(SheetResult lhs, SheetResult rhs) { 
	return !(lhs == rhs);
}

public override string ToString() {
	StringBuilder sb = new StringBuilder();
	sb.Append("SheetResult");
	sb.Append("; sheet_availability=");
	sb.Append(SheetAvailability.ToString());
	if ( Sheet != null ) { 
		sb.Append("; sheet=");
		sb.Append(Sheet.ToString());
	} else {
		sb.Append("; sheet='none'");
	}
	if ( Deliverset != null ) { 
		sb.Append("; deliverset=");
		sb.Append(Deliverset.ToString());
	} else {
		sb.Append("; deliverset='none'");
	}
	return sb.ToString();
}

} // Class


/// <summary>
/// A Marshaller class for the type SheetResult
/// </summary>
public static class SheetResultMarshaller {
/// <summary>
/// Must count exactly the bytes Encode writes, since the stub allocates the reply buffer from this
/// size.
/// </summary>
public static int SizeOf(SheetResult value) { 
	int size = 0;
	{ 
		size += SheetAvailabilityMarshaller.SizeOf(value.SheetAvailability);
	}
	{ 
		// One byte for the presence flag, which BinaryWriter writes as a single byte; a result
		// with neither member is the availability size plus 2.
		size += 1;
		if (value.Sheet != null) {
			size += SheetMarshaller.SizeOf(value.Sheet);
		}
	}
	{ 
		size += 1;
		if (value.Deliverset != null) {
			size += DeliversetSettingsMarshaller.SizeOf(value.Deliverset);
		}
	}
	return size;
}

public static void Encode(System.IO.BinaryWriter toSend, SheetResult item, ConnectionHandler ch) {
	{ 
		SheetAvailabilityMarshaller.Encode(toSend, item.SheetAvailability, ch);
	}
	{
		Sheet toCheck = item.Sheet;
		// The flag precedes the member so Decode knows whether to read it.
		toSend.Write(toCheck != null);
		if (toCheck != null) {
			SheetMarshaller.Encode(toSend, toCheck, ch);
		}
	}
	{
		DeliversetSettings toCheck = item.Deliverset;
		toSend.Write(toCheck != null);
		if (toCheck != null) {
			DeliversetSettingsMarshaller.Encode(toSend, toCheck, ch);
		}
	}
}

public static SheetResult Decode(System.IO.BinaryReader data, ConnectionHandler ch) {
	SheetResult value = new SheetResult();
	value.SheetAvailability = SheetAvailabilityMarshaller.Decode(data, ch);
	// Absent members are left null, as the default constructor leaves them.
	if (data.ReadBoolean()) {
		value.Sheet = SheetMarshaller.Decode(data, ch);
	}
	if (data.ReadBoolean()) {
		value.Deliverset = DeliversetSettingsMarshaller.Decode(data, ch);
	}
	return value;
}
} // Class
} // Namespace
