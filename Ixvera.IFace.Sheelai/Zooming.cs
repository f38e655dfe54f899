/*
 * Holds an automatic-zoom switch and an optional integer zoom factor. Null means no factor is
 * given, and 0 is a present value. The copy constructor, equality, hash and ToString all treat
 * null as a distinct state.
 */
using System.Text;

namespace Ixvera.IFace.Sheelai
{
	public class Zooming
	{
		public bool AutomaticZoom { get; set; }
		public bool HasZoomFactor { get { return ZoomFactor != null; } }
		/// <summary>
		/// HasZoomFactor reads this nullable, so setting ZoomFactor to null is what clears it.
		/// </summary>
		public int? ZoomFactor { get; set; }
		public Zooming()
		{
		}

		public Zooming(Zooming orig)
		{
			AutomaticZoom = orig.AutomaticZoom;
			// Nullable int copies by value, so the copy is fully independent.
			ZoomFactor = orig.ZoomFactor;
		}

		public override int GetHashCode()
		{
			int ret = 0;
			// With AutomaticZoom true (hash 1) and ZoomFactor 5 (hash 5), ret becomes 1^5 = 4.
			ret ^= AutomaticZoom.GetHashCode();
			if (ZoomFactor != null)
			{
				ret ^= ZoomFactor.GetHashCode();
			}

			return ret;
		}

		public override bool Equals(object obj)
		{
			return obj is Zooming && this == (Zooming)obj;
		}

		public static bool operator ==(Zooming lhs, Zooming rhs)
		{
			if (ReferenceEquals(lhs, rhs))
				return true;
			if ((object)lhs == null || (object)rhs == null)
				return false;

			// Lifted == makes two null factors equal, and makes null unequal to 0.
			bool ret = true
				&& lhs.AutomaticZoom == rhs.AutomaticZoom
				&& lhs.ZoomFactor == rhs.ZoomFactor;

			return ret;
		}

		public static bool operator !=(Zooming lhs, Zooming rhs)
		{
			return !(lhs == rhs);
		}

		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			b.Append("Zooming");
			b.Append("; automatic_zoom=");
			b.Append(AutomaticZoom.ToString());
			if (ZoomFactor != null)
			{
				b.Append("; zoom_factor=");
				b.Append(ZoomFactor.ToString());
			} else
			{
				b.Append("; zoom_factor='none'");
			}

			return b.ToString();
		}
	}
}
