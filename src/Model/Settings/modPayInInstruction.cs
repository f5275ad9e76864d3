/*
 * A slip of instructions with nothing added; every field comes from modSlipInstructions.
 */
using System;

namespace Model.Settings
{
    [Serializable]
    public class modPayInInstruction : Model.Transactions.modSlipInstructions
    {
    }
}
