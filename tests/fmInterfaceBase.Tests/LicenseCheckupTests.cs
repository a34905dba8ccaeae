using System.Collections.Generic;
using fmInterfaceBase.AppLogic;
using Xunit;

namespace fmInterfaceBase.Tests
{
    public class LicenseCheckupTests
    {
        [Fact]
        public void NoDongleGivesNoProductContext()
        {
            var messages = new List<InitMessage>();
            LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(new List<int> { 1, 3 },
                out int found, out int context, out bool accessLan, out string lanServer, ref messages);

            Assert.Equal(0, found);
            Assert.Equal(0, context);
            Assert.False(accessLan);
        }
    }
}
