namespace Model.Settings
{
    public enum ApproveType
    {

    }
}
