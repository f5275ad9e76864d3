namespace Model.Transactions
{
    /// <summary>
    /// The pledge instructions the pledge lists show, valued as their InstructionType.
    /// </summary>
    public enum Pledge
    {
        Pledge = 9,
        Unpledge = 10,
        Invocation = 11,
        RePledge = 17
    }
}
