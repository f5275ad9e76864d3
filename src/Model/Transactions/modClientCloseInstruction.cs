/*
 * An instruction row under another name, with no Action or extra fields.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modClientCloseInstruction : modInstruction
    {
    }
}
