namespace Model.Transactions
{
    public enum Pledge
    {

    }
}
