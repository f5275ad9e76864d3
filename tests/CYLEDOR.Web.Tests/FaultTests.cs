/*
 * Checks that a failing service operation reaches the caller as a FaultException carrying a
 * modException. The fault's Header names the failed operation, and the failure is also appended to
 * a text file named after today's date under the site's Error folder.
 */
using System;
using System.IO;
using System.ServiceModel;
using CYLEDOR.Web.Services;
using Model;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class FaultTests
    {
        private readonly SiteHost _Host;

        public FaultTests(SiteHost vHost)
        {
            _Host = vHost;
        }

        [Fact]
        public void AFailingOperationAnswersItsHeadingAndIsLogged()
        {
            var oFault = Assert.Throws<FaultException<modException>>(() =>
                _Host.Call(typeof(DataOperations), "GetBoVerifyDetails", _Host.User("faulty"), _Host.Token("faulty"), new byte[] { 1, 2, 3 }));
            Assert.Equal("Error while getting Bo Verify Details", oFault.Detail.Header);
            // The log name is built from DateTime.Now in dd-MMM-yyyy form at read time, so it must
            // match the day the fault was written.
            Assert.Contains("Username      : faulty", File.ReadAllText(_Host.Site + "Error/" + DateTime.Now.ToString("dd-MMM-yyyy") + ".txt"));
            oFault = Assert.Throws<FaultException<modException>>(() => _Host.Call(typeof(UploadService), "UploadFile", _Host.User("faulty"), null, "absent.txt"));
            // For the upload fault, only the LogError text is checked: it must not contain the
            // word Exception.
            Assert.DoesNotContain("Exception", oFault.Detail.LogError);
        }
    }
}
