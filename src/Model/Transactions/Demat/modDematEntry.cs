using System;

namespace Model.Transactions.Demat
{
    [Serializable]
    public class modDematEntry
    {

    }
}
