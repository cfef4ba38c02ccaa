/*
 * Checks that the adapter ID is six colon-separated uppercase hex bytes.
 */
using Xunit;

namespace ADGoMaster.Tests
{
    public class GetMACADDRTests
    {
        [Fact]
        public void GetNetworkAdpaterID_AnswersThisMachinesMac()
        {
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", GetMACADDR.GetNetworkAdpaterID());
        }
    }
}
