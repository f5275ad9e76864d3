/*
 * An instruction row under another name, adding no fields.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class mod941window : modInstruction
    {
    }
}
