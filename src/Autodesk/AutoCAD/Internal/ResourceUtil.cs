using System;
using static Autodesk.AutoCAD.Runtime.SystemObjects;
using System.Resources;
using System.Globalization; // For CultureInfo

namespace Autodesk.AutoCAD.Internal {
	/// <summary>
	/// Represents resource utilities.
	/// </summary>
    public class ResourceUtil {
		/// <summary>
		/// Built once from the product LCID and cached; the lazy check has no locking.
		/// </summary>
		private static CultureInfo cultureInfo_;

		/// <summary>
		/// Gets the <see cref="CultureInfo" /> for this culture.
		/// </summary>
		public static CultureInfo GetCultureInfo() {
			if(cultureInfo_ == null) {
				// True uses user overrides of the culture settings.
				cultureInfo_ = new CultureInfo( DynamicLinker.ProductLcid, true );
			}
			return cultureInfo_;
		}

		/// <summary>
		/// Gets the localized string identified by the <paramref name="id" /> variable.
		/// </summary>
		public static string GetString(Type type, string id) {
			// A new ResourceManager is created on each call; resources are looked up by the type's
			// name and assembly.
			ResourceManager resMgr = new ResourceManager( type );
			return resMgr.GetString(id, GetCultureInfo());
        }

		/// <summary>
		/// Formats the localized system string, identified by the <paramref name="formatId" /> 
		/// variable, using the parameters provided.
		/// </summary>
		public static string FormatByLocale(Type type, string formatId, params object[] paramlist) {
			string sourceString;
			CultureInfo culture = GetCultureInfo();
			ResourceManager resMgr = new ResourceManager( type );
			// The format string is read, and formatted, in the product culture.
			sourceString = resMgr.GetString(formatId, culture);
			return string.Format(culture, sourceString, paramlist);
		}

		/// <summary>
		/// Formats the <paramref name="formatString" /> using the collection of parameters provided.
		/// </summary>
		public static string FormatByLocale(string formatString, params object[] paramlist) {
			CultureInfo culture = GetCultureInfo();
			return string.Format(culture, formatString, paramlist);
        }

		/// <summary>
		/// Formats the <paramref name="format" /> string using the collection of parameters provided.
		/// Uses the Invariant Culture format (English U.S.).
		/// </summary>
		public static string FormatInvariant(string format, params object[] paramlist) {
			CultureInfo culture = CultureInfo.InvariantCulture;
			return string.Format(culture, format, paramlist);
        }

		/// <summary>
		/// Converts the inputted string into an invariant double value (InvariantCulture).
		/// </summary>
		public static double StringToDouble(string text) {
			CultureInfo culture = CultureInfo.InvariantCulture;
			// Float accepts forms like "1.5e3" but no thousands separators; "1,5" throws
			// FormatException.
			return double.Parse(text, System.Globalization.NumberStyles.Float, culture);
		}
	}
}
