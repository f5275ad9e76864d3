/*
 * Six categories of fault, including SQL errors, invalid login, expired session and failed access.
 */
namespace Model.Settings
{
    public enum ExceptionType
    {
        Application,
        SqlError,
        SELVOTECException,
        InvalidLogin,
        SessionExpired,
        AccessFailed
    }
}
