using System;
using System.Collections.Generic;
using System.Configuration;
using JWT.Algorithms;
using JWT.Builder;

namespace CYLEDOR.Totkens
{
    /// <summary>
    /// Short-lived signed tokens (JWT) naming the user a session belongs to.
    /// </summary>
    public static class TokenManager
    {
        public static string GenerateToken(string vUserName)
        {
            return JwtBuilder.Create()
                .WithAlgorithm(new HMACSHA256Algorithm())
                .WithSecret(ConfigurationManager.AppSettings["TokenSecret"])
                .AddClaim("exp", DateTimeOffset.UtcNow.AddMinutes(Convert.ToDouble(ConfigurationManager.AppSettings["TokenMinutes"])).ToUnixTimeSeconds())
                .AddClaim("name", vUserName)
                .Encode();
        }

        /// <summary>
        /// The user name the token was made for; empty for a bad, tampered or expired token.
        /// </summary>
        public static string ValidateToken(string vToken)
        {
            try
            {
                IDictionary<string, object> vClaims = JwtBuilder.Create()
                    .WithAlgorithm(new HMACSHA256Algorithm())
                    .WithSecret(ConfigurationManager.AppSettings["TokenSecret"])
                    .MustVerifySignature()
                    .Decode<IDictionary<string, object>>(vToken);
                return Convert.ToString(vClaims["name"]);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
