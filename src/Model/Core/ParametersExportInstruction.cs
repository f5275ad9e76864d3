/*
 * Carries an instruction type, an execution date and an entered-by name; the type and date are
 * nullable, so either may be left unset.
 */
using System;

namespace Model.Core
{
    [Serializable]
    public class ParametersExportInstruction
    {
        public InstructionType? NINSTRUCTIONTYPE { get; set; }
        public DateTime? DEXECUTIONDATE { get; set; }
        public string CENTEREDBY { get; set; }
    }
}
