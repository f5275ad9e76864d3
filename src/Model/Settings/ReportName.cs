namespace Model.Settings
{
    public enum ReportName
    {

    }
}
