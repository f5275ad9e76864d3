namespace Model.Transactions.Demat
{
    /// <summary>
    /// The form a demat or remat request is made on: for securities, or for mutual fund units (ISINs beginning INF).
    /// </summary>
    public enum FormType
    {
        Securities,
        MutualFund
    }
}
