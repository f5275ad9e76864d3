namespace Model.Settings
{
    public enum Action
    {

    }
}
