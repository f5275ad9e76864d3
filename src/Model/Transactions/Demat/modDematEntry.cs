/*
 * An instruction row with an Action to add, modify or delete it; modRematEntry reuses it.
 */
using System;

namespace Model.Transactions.Demat
{
    [Serializable]
    public class modDematEntry : modInstruction
    {
        public Settings.Action Action { get; set; }
    }
}
