/*
 * The demat entry shape reused unchanged, Action included.
 */
using System;

namespace Model.Transactions.Remat
{
    [Serializable]
    public class modRematEntry : Demat.modDematEntry
    {
    }
}
