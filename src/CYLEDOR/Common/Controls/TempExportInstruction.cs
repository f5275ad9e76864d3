/*
 * Carries a list of instruction IDs, marked serializable.
 */
using System;

namespace CYLEDOR.Common.Controls
{
    [Serializable]
    public class TempExportInstruction
    {
        public System.Collections.Generic.List<long> NINSTRUCTIONIDS { get; set; }
    }
}
