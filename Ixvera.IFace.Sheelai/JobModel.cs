/*
 * Holds a job: an integer JobId, one JobSettings, and three ordered lists of DeliversetSettings,
 * PdlPageSettings and DeliversetDescription. The copy constructor, hash, == and ToString each
 * handle the members in declaration order and treat a null list as a state distinct from an empty
 * one. JobModelMarshaller requires every reference member to be non-null, and the property
 * initialisers meet this for a new instance.
 */
using System;
using System.Collections.Generic;

namespace Ixvera.IFace.Sheelai {
	/// <summary>
	/// This class realises the JobModel type from the Sheelai package
	/// </summary>
	public class JobModel {

		public int JobId { get; set; }

		/// <summary>
		/// Each reference member starts as a new object or empty list, so a freshly built JobModel
		/// passes the marshaller's null checks. A null assigned later fails those checks.
		/// </summary>
		public JobSettings JobSettings { get; set; } = new JobSettings();

		public List<DeliversetSettings> UniqueDeliversetSettings { get; set; } = new List<DeliversetSettings>();

		public List<PdlPageSettings> UniquePdlPageSettings { get; set; } = new List<PdlPageSettings>();

		public List<DeliversetDescription> Deliversets { get; set; } = new List<DeliversetDescription>();

		/// <summary>
		/// Create empty instance
		/// </summary>
		public JobModel() {
		}

		/// <summary>
		/// Create deep copy of instance
		/// </summary>
		public JobModel(JobModel orig) {
			// The lists are rebuilt element by element with copy constructors, so modifying the
			// copy never affects the original's elements. A null list stays null.
			JobId = orig.JobId;
			var job_settings = orig.JobSettings;
			// JobSettings is copied with its own copy constructor, and orig must not be null,
			// since every member is read from it.
			JobSettings = job_settings == null ? null : new JobSettings(job_settings);
			if (orig.UniqueDeliversetSettings != null) {
				UniqueDeliversetSettings = new List<DeliversetSettings>(orig.UniqueDeliversetSettings.Count);
				foreach (var deliversetSettings in orig.UniqueDeliversetSettings) {
					var item = new DeliversetSettings(deliversetSettings);
					UniqueDeliversetSettings.Add(item);
				}
			} else {
				UniqueDeliversetSettings = null;
			}
			if (orig.UniquePdlPageSettings != null) {
				UniquePdlPageSettings = new List<PdlPageSettings>(orig.UniquePdlPageSettings.Count);
				foreach (var pdlPageSettings in orig.UniquePdlPageSettings) {
					var item = new PdlPageSettings(pdlPageSettings);
					UniquePdlPageSettings.Add(item);
				}
			} else {
				UniquePdlPageSettings = null;
			}
			if (orig.Deliversets != null) {
				Deliversets = new List<DeliversetDescription>(orig.Deliversets.Count);
				foreach (var deliverset in orig.Deliversets) {
					var item = new DeliversetDescription(deliverset);
					Deliversets.Add(item);
				}
			} else {
				Deliversets = null;
			}
		}

		public override int GetHashCode() {
			// List members contribute only their count, so equal lists give equal hashes.
			int value = 0;

			// XORs JobId with JobSettings' hash and the list counts, and a null member adds
			// nothing. A null list and an empty list therefore contribute the same: Count 0 hashes
			// to 0, and XOR with 0 changes nothing.
			value = value ^ JobId.GetHashCode();

			if (JobSettings != null) {
				value = value ^ JobSettings.GetHashCode();
			}

			if (UniqueDeliversetSettings != null) {
				value = value ^ UniqueDeliversetSettings.Count.GetHashCode();
			}

			if (UniquePdlPageSettings != null) {
				value = value ^ UniquePdlPageSettings.Count.GetHashCode();
			}

			if (Deliversets != null) {
				value = value ^ Deliversets.Count.GetHashCode();
			}

			return value;
		}

		public override bool Equals(object obj) {
			return obj is JobModel && this == (JobModel) obj;
		}

		public static bool operator ==(JobModel lhs, JobModel rhs) {
			var equal = true;
			if (Object.ReferenceEquals(lhs, rhs)) {
				return true;
			}
			// At least one is not null: can not be equal if the other is null
			if (((object)lhs == null) || ((object)rhs == null)) {
				return false;
			}

			equal &= lhs.JobId == rhs.JobId;

			// JobSettings is compared with its own == operator.
			equal &= (lhs.JobSettings == rhs.JobSettings);
			// compare UniqueDeliversetSettings
			equal &= (lhs.UniqueDeliversetSettings == null && rhs.UniqueDeliversetSettings == null) || (lhs.UniqueDeliversetSettings != null && rhs.UniqueDeliversetSettings != null);
			// A list matches only if both sides are null, or both are non-null with the same Count
			// and equal elements at every index, each compared with the element type's ==. For
			// example, two lists holding the same settings in a different order are unequal.
			if (equal && lhs.UniqueDeliversetSettings != null) {
				equal &= lhs.UniqueDeliversetSettings.Count == rhs.UniqueDeliversetSettings.Count; 
				for (int i = 0; equal && i < lhs.UniqueDeliversetSettings.Count; ++i) {
						equal &= (lhs.UniqueDeliversetSettings[i] == rhs.UniqueDeliversetSettings[i]);
				}
			}

			// compare UniquePdlPageSettings
			equal &= (lhs.UniquePdlPageSettings == null && rhs.UniquePdlPageSettings == null) || (lhs.UniquePdlPageSettings != null && rhs.UniquePdlPageSettings != null);
			if (equal && lhs.UniquePdlPageSettings != null) {
				equal &= lhs.UniquePdlPageSettings.Count == rhs.UniquePdlPageSettings.Count; 
				for (int i = 0; equal && i < lhs.UniquePdlPageSettings.Count; ++i) {
						equal &= (lhs.UniquePdlPageSettings[i] == rhs.UniquePdlPageSettings[i]);
				}
			}

			// compare Deliversets
			equal &= (lhs.Deliversets == null && rhs.Deliversets == null) || (lhs.Deliversets != null && rhs.Deliversets != null);
			// Because equal carries over from earlier members, a difference in JobId or in an
			// earlier list skips this loop entirely, and the loop itself stops at the first
			// differing pair.
			if (equal && lhs.Deliversets != null) {
				equal &= lhs.Deliversets.Count == rhs.Deliversets.Count; 
				for (int i = 0; equal && i < lhs.Deliversets.Count; ++i) {
						equal &= (lhs.Deliversets[i] == rhs.Deliversets[i]);
				}
			}
			return equal;
		}

		public static bool operator !=(JobModel lhs, JobModel rhs) {
			return !(lhs == rhs);
		}

		/// <summary>
		/// List members print their items in brackets, separated by commas.
		/// </summary>
		public override string ToString() {
			// Example: a new JobModel with JobId 7 prints JobModel; job_id=7; job_settings=
			// followed by that object's text, then unique_deliverset_settings=[],
			// unique_pdl_page_settings=[] and deliversets=[]. A null list prints as 'none'.
			var builder = new System.Text.StringBuilder();
			builder.Append("JobModel");
			builder.Append("; job_id=");
			builder.Append(JobId.ToString());
			if (JobSettings == null) {
				builder.Append("; job_settings='none'");
			} else {
				builder.Append("; job_settings=");
				builder.Append(JobSettings.ToString());
			}
			if (UniqueDeliversetSettings == null) {
				builder.Append("; unique_deliverset_settings='none'");
			} else {
				builder.Append("; unique_deliverset_settings=");
				builder.Append("[" + string.Join(", ", UniqueDeliversetSettings) + "]");
			}
			if (UniquePdlPageSettings == null) {
				builder.Append("; unique_pdl_page_settings='none'");
			} else {
				builder.Append("; unique_pdl_page_settings=");
				builder.Append("[" + string.Join(", ", UniquePdlPageSettings) + "]");
			}
			if (Deliversets == null) {
				builder.Append("; deliversets='none'");
			} else {
				builder.Append("; deliversets=");
				builder.Append("[" + string.Join(", ", Deliversets) + "]");
			}
			return builder.ToString();
		}
	}
}
