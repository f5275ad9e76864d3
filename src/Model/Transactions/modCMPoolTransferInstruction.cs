/*
 * A slip of instructions with no fields beyond those of modSlipInstructions.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modCMPoolTransferInstruction : modSlipInstructions
    {
    }
}
