/*
 * Describes one deliverset as an ordered list of PdlPages groups plus an integer
 * DeliversetSettingsIndex. The copy constructor, equality, hash and ToString follow the same
 * pattern as the other value types here, and the list is copied and compared element by element.
 */
using System;
using System.Collections.Generic;

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class realises the DeliversetDescription type from the Sheelai package
	/// </summary>
	public class DeliversetDescription {

		public List<PdlPages> PdlPagesList { get; set; } = new List<PdlPages>();

		public int DeliversetSettingsIndex { get; set; }

		/// <summary>
		/// Create empty instance
		/// </summary>
		public DeliversetDescription() {
		}

		/// <summary>
		/// Create deep copy of instance
		/// </summary>
		public DeliversetDescription(DeliversetDescription orig) {
			// Each PdlPages is duplicated with its copy constructor, so the new list shares no
			// elements with orig, and a null list stays null.
			if (orig.PdlPagesList != null) {
				PdlPagesList = new List<PdlPages>(orig.PdlPagesList.Count);
				foreach (var pdlPages in orig.PdlPagesList) {
					var item = new PdlPages(pdlPages);
					PdlPagesList.Add(item);
				}
			} else {
				PdlPagesList = null;
			}
			DeliversetSettingsIndex = orig.DeliversetSettingsIndex;
		}

		public override int GetHashCode() {
			int value = 0;

			if (PdlPagesList != null) {
				// Only the list's Count goes into the hash, so the value does not change when an
				// element is edited in place.
				value = value ^ PdlPagesList.Count.GetHashCode();
			}

			value = value ^ DeliversetSettingsIndex.GetHashCode();

			return value;
		}

		public override bool Equals(object obj) {
			return obj is DeliversetDescription && this == (DeliversetDescription) obj;
		}

		public static bool operator ==(DeliversetDescription lhs, DeliversetDescription rhs) {
			var equal = true;
			if (Object.ReferenceEquals(lhs, rhs)) {
				return true;
			}
			// At least one is not null: can not be equal if the other is null
			if (((object)lhs == null) || ((object)rhs == null)) {
				return false;
			}

			// compare PdlPagesList
			equal &= (lhs.PdlPagesList == null && rhs.PdlPagesList == null) || (lhs.PdlPagesList != null && rhs.PdlPagesList != null);
			// The lists must be both null or both non-null, and then have the same Count and equal
			// items at each index, so order matters: [a, b] and [b, a] are unequal. The loop stops
			// at the first mismatch.
			if (equal && lhs.PdlPagesList != null) {
				equal &= lhs.PdlPagesList.Count == rhs.PdlPagesList.Count; 
				for (int i = 0; equal && i < lhs.PdlPagesList.Count; ++i) {
						equal &= (lhs.PdlPagesList[i] == rhs.PdlPagesList[i]);
				}
			}

			equal &= lhs.DeliversetSettingsIndex == rhs.DeliversetSettingsIndex;
			return equal;
		}

		public static bool operator !=(DeliversetDescription lhs, DeliversetDescription rhs) {
			return !(lhs == rhs);
		}

		public override string ToString() {
			var builder = new System.Text.StringBuilder();
			builder.Append("DeliversetDescription");
			builder.Append("; deliverset_settings_index=");
			builder.Append(DeliversetSettingsIndex.ToString());
			if (PdlPagesList == null) {
				builder.Append("; pdl_pages_list='none'");
			} else {
				builder.Append("; pdl_pages_list=");
				builder.Append("[" + string.Join(", ", PdlPagesList) + "]");
			}
			return builder.ToString();
		}
	}
}
