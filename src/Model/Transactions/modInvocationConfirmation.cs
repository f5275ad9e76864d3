/*
 * Reuses the verify shape: instruction ids with a type, client, date and rejection code.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInvocationConfirmation : modVerifyInstruction
    {
    }
}
