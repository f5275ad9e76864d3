/*
 * An instruction row with an Action to add, modify or delete it.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modAccountClosureInstructions : modInstruction
    {
        public Settings.Action Action { get; set; }
    }
}
