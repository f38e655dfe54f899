/*
 * Groups a list of integer PDL page ids with one PdlPageSettingsIndex. Copy, equality, hash and
 * ToString follow the same null-aware list pattern as DeliversetDescription, but the ids are plain
 * ints, copied and compared by value.
 */
using System;
using System.Collections.Generic;

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class realises the PdlPages type from the Sheelai package
	/// </summary>
	public class PdlPages {

		public List<int> PdlPageIds { get; set; } = new List<int>();

		public int PdlPageSettingsIndex { get; set; }

		/// <summary>
		/// Create empty instance
		/// </summary>
		public PdlPages() {
		}

		/// <summary>
		/// Create deep copy of instance
		/// </summary>
		public PdlPages(PdlPages orig) {
			// The ints are copied one by one into a new list sized to orig's Count, so the copy
			// does not share orig's list object.
			if (orig.PdlPageIds != null) {
				PdlPageIds = new List<int>(orig.PdlPageIds.Count);
				foreach (var pageId in orig.PdlPageIds) {
					var item = pageId;
					PdlPageIds.Add(item);
				}
			} else {
				PdlPageIds = null;
			}
			PdlPageSettingsIndex = orig.PdlPageSettingsIndex;
		}

		public override int GetHashCode() {
			int value = 0;

			if (PdlPageIds != null) {
				value = value ^ PdlPageIds.Count.GetHashCode();
			}

			value = value ^ PdlPageSettingsIndex.GetHashCode();

			return value;
		}

		public override bool Equals(object obj) {
			return obj is PdlPages && this == (PdlPages) obj;
		}

		public static bool operator ==(PdlPages lhs, PdlPages rhs) {
			var equal = true;
			if (Object.ReferenceEquals(lhs, rhs)) {
				return true;
			}
			// At least one is not null: can not be equal if the other is null
			if (((object)lhs == null) || ((object)rhs == null)) {
				return false;
			}

			// compare PdlPageIds
			equal &= (lhs.PdlPageIds == null && rhs.PdlPageIds == null) || (lhs.PdlPageIds != null && rhs.PdlPageIds != null);
			// The ids must match in count and at each index, so [3, 4] and [4, 3] are unequal even
			// though their hashes, built only from Count, are the same.
			if (equal && lhs.PdlPageIds != null) {
				equal &= lhs.PdlPageIds.Count == rhs.PdlPageIds.Count; 
				for (int i = 0; equal && i < lhs.PdlPageIds.Count; ++i) {
						equal &= (lhs.PdlPageIds[i] == rhs.PdlPageIds[i]);
				}
			}

			equal &= lhs.PdlPageSettingsIndex == rhs.PdlPageSettingsIndex;
			return equal;
		}

		public static bool operator !=(PdlPages lhs, PdlPages rhs) {
			return !(lhs == rhs);
		}

		/// <summary>
		/// Example: ids [3, 4] with index 1 give PdlPages; pdl_page_ids=[3, 4];
		/// pdl_page_settings_index=1.
		/// </summary>
		public override string ToString() {
			var builder = new System.Text.StringBuilder();
			builder.Append("PdlPages");
			if (PdlPageIds == null) {
				builder.Append("; pdl_page_ids='none'");
			} else {
				builder.Append("; pdl_page_ids=");
				builder.Append("[" + string.Join(", ", PdlPageIds) + "]");
			}
			builder.Append("; pdl_page_settings_index=");
			builder.Append(PdlPageSettingsIndex.ToString());
			return builder.ToString();
		}
	}
}
