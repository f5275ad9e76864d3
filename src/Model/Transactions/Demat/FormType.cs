namespace Model.Transactions.Demat
{
    public enum FormType
    {

    }
}
