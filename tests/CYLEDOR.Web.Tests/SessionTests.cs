/*
 * Runs against the one started site shared by the "Site" collection and checks the token gate in
 * front of the services. tokens.aspx hands out a token only for a POST, as JSON or as a form, that
 * carries a non-empty encrypted userid. Each of four services answers the same session fault for a
 * call with no token, an expired one, one signed with another secret, or one issued for another
 * login.
 */
using System;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using CYLEDOR.Web.Services;
using Model;
using JWT.Algorithms;
using JWT.Builder;
using Model.Helper;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class SessionTests
    {
        private readonly SiteHost _Host;

        public SessionTests(SiteHost vHost)
        {
            _Host = vHost;
        }

        [Fact]
        public void TokensPageAnswersATokenForAPostedLogin()
        {
            string vToken = _Host.Token("admin");
            // DoWork returns void, so Call's first slot is null; the call not faulting shows a
            // token from Token is accepted.
            Assert.Null(_Host.Call(typeof(TransactionService), "DoWork", _Host.User("admin"), vToken)[0]);

            var oJson = new StringContent("{\"userid\":\"" + EncryptionUtility.Encrypt("admin") + "\"}", Encoding.UTF8, "application/json");
            Assert.Contains("\"token\":\"", _Host.Http.PostAsync(_Host.Url + "tokens.aspx", oJson).Result.Content.ReadAsStringAsync().Result);
            // The same userid sent in a GET query string is refused with 400, as is a JSON POST
            // whose userid is empty.
            Assert.Equal(400, _Host.Get("tokens.aspx?userid=" + EncryptionUtility.Encrypt("admin")));
            Assert.Equal(400, (int)_Host.Http.PostAsync(_Host.Url + "tokens.aspx", new StringContent("{\"userid\":\"\"}", Encoding.UTF8, "application/json")).Result.StatusCode);
        }
    
        [Fact]
        public void ServicesRefuseAMissingExpiredTamperedOrForeignToken()
        {
            // Signed with the site's own TokenSecret read from the copied web.config, so only the
            // past exp claim can make it fail.
            string vExpired = JwtBuilder.Create().WithAlgorithm(new HMACSHA256Algorithm()).WithSecret(_Host.Setting("TokenSecret"))
                .AddClaim("exp", DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeSeconds()).AddClaim("name", "admin").Encode();
            // The expiry is in the future but the key differs, so only the signature check can
            // refuse it.
            string vTampered = JwtBuilder.Create().WithAlgorithm(new HMACSHA256Algorithm()).WithSecret("another secret")
                .AddClaim("exp", DateTimeOffset.UtcNow.AddMinutes(5).ToUnixTimeSeconds()).AddClaim("name", "admin").Encode();
            var vCalls = new[] { Tuple.Create(typeof(DataOperations), "getAppConfigDetails"), Tuple.Create(typeof(TransactionService), "DoWork"),
                Tuple.Create(typeof(MISReportService), "getUnUsedSlip"), Tuple.Create(typeof(ImportExportService), "getBankName") };
            foreach (var vCall in vCalls)
            {
                // A valid call first: an instance kept from it must not let the next caller through.
                Record.Exception(() => _Host.Call(vCall.Item1, vCall.Item2, _Host.User("admin"), _Host.Token("admin"), null, null));
                // Token("other") is correctly signed and unexpired, but it names a login other
                // than the admin in the Identity header.
                foreach (string vToken in new[] { null, vExpired, vTampered, _Host.Token("other") })
                {
                    var oFault = Assert.Throws<FaultException<modException>>(() => _Host.Call(vCall.Item1, vCall.Item2, _Host.User("admin"), vToken, null, null));
                    Assert.Equal("Session expired. please try again", oFault.Detail.Message);
                }
            }
        }
    }
}
