/*
 * A single report type, HoldingPrintSqr, with the value zero.
 */
namespace Model.Settings
{
    public enum ReportType
    {
        HoldingPrintSqr
    }
}
