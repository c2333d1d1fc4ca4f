/*
 * Checks how ResourceUtil handles culture: the product culture is taken from the host's LCID once
 * and then cached in a static field, while parsing is culture invariant.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Autodesk.AutoCAD.Internal;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    /// <summary>Its resources (UtilityTests.resx, German in UtilityTests.de.resx) stand for a caller's.</summary>
    public class UtilityTests
    {
        public UtilityTests()
        {
            Host.Start();
        }

        [Fact]
        public void FormatsInTheProductCultureTakenOnceFromTheHost()
        {
            // Clears the private static cache by reflection so that this test reads
            // Host.ProductLcid afresh; the finally block clears it again for later tests.
            FieldInfo cache = typeof(ResourceUtil).GetField("cultureInfo_", BindingFlags.NonPublic | BindingFlags.Static);
            cache.SetValue(null, null);
            Host.ProductLcid = 1031;
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                // With LCID 1031 the German resource is chosen, and N2 groups with '.' and uses
                // ',' as the decimal separator, even though the UI culture is en-US.
                Assert.Equal("Länge: 1.234,50 m", ResourceUtil.FormatByLocale(typeof(UtilityTests), "Length", 1234.5));
                Assert.Equal("Länge: {0:N2} m", ResourceUtil.GetString(typeof(UtilityTests), "Length"));
                Host.ProductLcid = 1033;
                // The result is still German after the LCID changes to 1033, because the culture
                // was cached on first use.
                Assert.Equal("1,5", ResourceUtil.FormatByLocale("{0}", 1.5));
                Assert.Equal("1.5", ResourceUtil.FormatInvariant("{0}", 1.5));
            }
            finally
            {
                cache.SetValue(null, null);
                Host.ProductLcid = 1033;
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }

        [Fact]
        public void StringToDoubleParsesInvariantFloatsOnly()
        {
            // Surrounding spaces and an exponent are accepted, but a comma as decimal separator is
            // not.
            Assert.Equal(1500.0, ResourceUtil.StringToDouble(" 1.5e3 "));
            Assert.Throws<FormatException>(() => ResourceUtil.StringToDouble("1,5"));
        }
    }
}
