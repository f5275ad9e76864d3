/*
 * Two approval states: Verify, which has the value zero, and UnVerify, which has the value one.
 */
namespace Model.Settings
{
    public enum ApproveType
    {
        Verify,
        UnVerify
    }
}
