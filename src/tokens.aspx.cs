using Model;
using Model.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CYLEDOR.Web
{
    /// <summary>
    /// This endpoint is specific to generating JWT tokens that are used for external requests for kiosks and "GameBoard" clients.
    /// </summary>
    public partial class tokens : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // We get back the information from the kiosk //

            var uid = Request.Form["userid"];

            if (string.IsNullOrWhiteSpace(uid))
            {
                // Try reading from request body //
                uid = new StreamReader(Request.InputStream).ReadToEnd();

                if (!string.IsNullOrWhiteSpace(uid))
                {
                    // The data could be JSON //
                    System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                    Dictionary<string, object> item = null;
                    // Malformed JSON throws ArgumentException and leaves item null, and a JSON
                    // array or scalar also yields null, so both end as an empty uid and a 400.
                    try { item = js.DeserializeObject(uid) as Dictionary<string, object>; } catch (ArgumentException) { }

                    if (item != null && item.ContainsKey("userid"))
                        uid = item["userid"] as string;
                    else
                        uid = string.Empty;
                }
            }

            // Any method other than POST gets a 400, even when a userid was read from the form or
            // body.
            if (Request.HttpMethod != "POST")
                uid = string.Empty;

            // Once we have it we generate a short-lived token for it that identifies the kiosk and can be used for its actions //

            if (!string.IsNullOrWhiteSpace(uid))
            {
                // The userid arrives encrypted and is decrypted before the token is generated.
                uid = EncryptionUtility.Decrypt(uid);

                var token = Totkens.TokenManager.GenerateToken(uid);
                var response = "{\"token\":\"" + token + "\"}";

                // Clearing drops any page markup, so the body holds only the JSON.
                Response.Clear();
                Response.ContentType = "application/json; charset=utf-8";
                Response.Write(response);
                Response.End();
            }
            else
            {
                Response.StatusCode = 400;
                Response.End();
            }
        }
    }
}
