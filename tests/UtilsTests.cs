using Autodesk.AutoCAD.Internal;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class UtilsTests
    {
        public UtilsTests()
        {
            Host.Start();
        }

        [Fact]
        public void HostFlagsAreSetAndReadBackThroughUtils()
        {
            Utils.SetHideWarningDialogs(7u, true);
            Assert.True(Utils.GetHideWarningDialogs(7u));
            Assert.False(Utils.GetMoreHideWarningDialogs(7u));
            Utils.SetHideWarningDialogs(7u, false);
            Assert.False(Utils.GetHideWarningDialogs(7u));

            Utils.EnableToolPaletteDragDrop(true);
            Assert.True(Host.FloatingWindowsEnabled);
            Assert.True(Host.CustomizableMode);
        }
    }
}
