/*
 * Five report names, holding, transaction, bill, PAN and POA, numbered zero to four.
 */
namespace Model.Settings
{
    public enum ReportName
    {
        Holding,
        Transaction,
        Bill,
        PAN,
        POA
    }
}
