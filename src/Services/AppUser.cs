/*
 * Reads the calling user from the headers of the current WCF message, so both methods need an
 * active OperationContext. GetUserObj deserializes a byte-array "Identity" header. IsValidToken
 * reads that header as a modUsers object and accepts the call only when the x-api-key HTTP
 * header's token resolves to that user's login name.
 */
using Model.User;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;

namespace CYLEDOR.Web.Services
{
    public class AppUser
    {
     
      public static modUsers GetUserObj()
        {
            MessageHeaders messageHeader = OperationContext.Current.IncomingMessageHeaders;
            byte[] header = messageHeader.GetHeader<byte[]>("Identity", Model.Helper.EncryptionUtility.Encrypt("CYLEDOR"));
            return Serialization.Server.Deserialize(header)as modUsers;
        }
      public static bool IsValidToken()
      {
          MessageHeaders messageHeader = OperationContext.Current.IncomingMessageHeaders;
          // FindHeader returns a negative value when the header is absent, so a missing header
          // yields false instead of an exception.
          modUsers user = messageHeader.FindHeader("Identity", "CYLEDOR") < 0 ? null : messageHeader.GetHeader<modUsers>("Identity", "CYLEDOR");

          if (user!=null && Totkens.TokenManager.ValidateToken(((HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name]).Headers["x-api-key"]) == user.LoginName)
              return true;
          return false;
      }
      
    }
}
