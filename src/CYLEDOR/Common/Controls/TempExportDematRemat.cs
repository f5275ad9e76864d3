/*
 * Carries one instruction type and a from and to date, marked serializable.
 */
using System;

namespace CYLEDOR.Common.Controls
{
    [Serializable]
    public class TempExportDematRemat
    {
        public Model.InstructionType NINSTRUCTIONTYPE { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
    }
}
