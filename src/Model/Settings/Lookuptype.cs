namespace Model.Settings
{
    public enum Lookuptype
    {

    }
}
