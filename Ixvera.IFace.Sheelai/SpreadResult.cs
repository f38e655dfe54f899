/*
 * Carries the reply to a next-spread request, shaped like SheetResult but holding an optional
 * Spread: availability, optional Spread and optional DeliversetSettings, with value equality,
 * hashing, deep copy and a text form. SpreadResultMarshaller writes availability, then for each
 * optional member a presence flag and, when set, the member itself. DeliversetProxy.GetNextSpread
 * decodes it, and the stub's GET_NEXT_SPREAD case sizes and encodes it, so SizeOf, Encode and
 * Decode must agree on field order.
 */
using System;
using System.Text;

using Ixvera.Proglibs.Ipc2;
using Ixvera.Proglibs.Dus;

using Ixvera.IFace.Sheelai;

namespace Ixvera.IFace.Sheelai {
public class SpreadResult {

public SpreadAvailability SpreadAvailability { get; set; }
public Boolean HasSpread {
	get { return Spread != null; }
}
public Spread Spread { get; set; }
public Boolean HasDeliverset {
	get { return Deliverset != null; }
}
public DeliversetSettings Deliverset { get; set; }

public SpreadResult() {
} // Default constructor


/// <summary> Copy Constructor </summary>
public SpreadResult(SpreadResult orig) { 
	SpreadAvailability = orig.SpreadAvailability;
	Spread orig_Spread = orig.Spread;
	// Spread and DeliversetSettings are copied through their copy constructors so the copy shares
	// neither object; null stays null.
	Spread = orig_Spread == null ? null : new Spread(orig_Spread);
	DeliversetSettings orig_Deliverset = orig.Deliverset;
	Deliverset = orig_Deliverset == null ? null : new DeliversetSettings(orig_Deliverset);
}

public override int GetHashCode() {
	int returnValue = 0;
	// Availability is always hashed; Spread and Deliverset contribute only when present, combined
	// by XOR.
	returnValue ^= SpreadAvailability.GetHashCode();
	if (Spread != null) {
		returnValue ^= Spread.GetHashCode();
	}
	if (Deliverset != null) {
		returnValue ^= Deliverset.GetHashCode();
	}

	return returnValue;
}

public override bool Equals(object obj) {
	return obj is SpreadResult && this == (SpreadResult)obj;
}

public static bool operator==(SpreadResult lhs, SpreadResult rhs) { 
	// Same reference, including both null, is equal; one null side is not.
	if (ReferenceEquals(lhs, rhs)) {
		return true;
	}
	if (((object)lhs == null) || ((object)rhs == null)) {
		return false;
	}
	bool equal = true;
	equal = equal && lhs.SpreadAvailability == rhs.SpreadAvailability;
	equal = equal && lhs.Spread == rhs.Spread;
	equal = equal && lhs.Deliverset == rhs.Deliverset;
	return equal;
}

public static bool operator!=(SpreadResult lhs, SpreadResult rhs) { 
	return !(lhs == rhs);
}

public override string ToString() {
	StringBuilder sb = new StringBuilder();
	sb.Append("SpreadResult");
	sb.Append("; spread_availability=");
	sb.Append(SpreadAvailability.ToString());
	if ( Spread != null ) { 
		sb.Append("; spread=");
		sb.Append(Spread.ToString());
	} else {
		sb.Append("; spread='none'");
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
/// A Marshaller class for the type SpreadResult
/// </summary>
public static class SpreadResultMarshaller {
/// <summary>
/// Sized ahead of Encode so the reply buffer fits exactly: availability size, 1 byte per presence
/// flag, plus each present member's size.
/// </summary>
public static int SizeOf(SpreadResult value) { 
	int size = 0;
	{ 
		size += SpreadAvailabilityMarshaller.SizeOf(value.SpreadAvailability);
	}
	{ 
		size += 1;
		if (value.Spread != null) {
			size += SpreadMarshaller.SizeOf(value.Spread);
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

public static void Encode(System.IO.BinaryWriter toSend, SpreadResult item, ConnectionHandler ch) {
	{ 
		SpreadAvailabilityMarshaller.Encode(toSend, item.SpreadAvailability, ch);
	}
	{
		Spread toCheck = item.Spread;
		// Write(bool) emits one byte, matching the 1 counted in SizeOf.
		toSend.Write(toCheck != null);
		if (toCheck != null) {
			SpreadMarshaller.Encode(toSend, toCheck, ch);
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

public static SpreadResult Decode(System.IO.BinaryReader data, ConnectionHandler ch) {
	SpreadResult value = new SpreadResult();
	value.SpreadAvailability = SpreadAvailabilityMarshaller.Decode(data, ch);
	// Flags are read in Encode's order; a false flag leaves the member null and reads nothing
	// further for it.
	if (data.ReadBoolean()) {
		value.Spread = SpreadMarshaller.Decode(data, ch);
	}
	if (data.ReadBoolean()) {
		value.Deliverset = DeliversetSettingsMarshaller.Decode(data, ch);
	}
	return value;
}
} // Class
} // Namespace
