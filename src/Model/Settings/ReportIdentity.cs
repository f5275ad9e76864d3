/*
 * Two report identities, a client list and a holding report, with the values zero and one.
 */
namespace Model.Settings
{
    public enum ReportIdentity
    {
        ClientList,
        HoldingReport
    }
}
