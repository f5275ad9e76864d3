/*
 * Adds no members to Model.Transactions.modInstruction; all its data comes from that base.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modImportDematInstruction : Model.Transactions.modInstruction
    {
    }
}
