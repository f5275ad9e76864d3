namespace Model.Settings
{
    public enum ReportName
    {
        Holding,
        Transaction,
        Bill
    }
}
