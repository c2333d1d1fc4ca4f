/*
 * Assertion helpers. Each Verify passes its condition to the matching Assert and returns it
 * unchanged, so a check can sit inside an if.
 */
using System.Diagnostics;
using static Autodesk.AutoCAD.Runtime.SystemObjects;

namespace Autodesk.AutoCAD.Internal {
	public class DebugUtil {
		public static bool Verify(bool b) {
			Assert(b);
			return b;
		}
		public static bool Verify(bool b, string t) {
			Assert(b, t);
			return b;
		}

		public static void Assert(bool condition) {
			if (condition == false) {
				// Frame 1 is the method that called Assert, since frame 0 is Assert itself.
				StackTrace st = new StackTrace(true);
				StackFrame sf = st.GetFrame(1);
			}
		}
		public static void Assert(bool condition, string message) {
			if (condition == false) {
				StackTrace st = new StackTrace(true);
				StackFrame sf = st.GetFrame(1);
			}
		}
		public static void Assert(bool condition, string message, string detailMessage) {
		}
	}
}
