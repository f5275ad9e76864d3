/*
 * One scanned instruction file: name, reason, serial number, status, annexure count and image
 * bytes; InstructionsScanParam holds a list of these.
 */
using System;

namespace Model.Transactions
{
    [Serializable]
    public class modInstructionsScan
    {
        public string CFILENAME { get; set; }
        public string CREASON { get; set; }
        public string CSERIALNO { get; set; }
        public string CSTATUS { get; set; }
        public int NNOOFANNEXURE { get; set; }
        public byte[] PSCANNEDIMAGE { get; set; }
    }
}
