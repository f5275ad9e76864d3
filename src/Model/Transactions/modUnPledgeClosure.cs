/*
 * An instruction row under another name, adding nothing.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modUnPledgeClosure : modInstruction
    {
    }
}
