/*
 * An execution date with an optional import number, held as an int where modInstruction uses a
 * long.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class DeleteImportedInstructionsParam
    {
        public DateTime DEXECUTIONDATE { get; set; }
        public int? NIMPORTNO { get; set; }
    }
}
