/*
 * Serializable pair of CCLIENTBOID and a PSIGNATURE byte array.
 */
using System;

namespace Model.Helper
{
    [Serializable]
    public class modScanControl
    {
        public string CCLIENTBOID { get; set; }
        public byte[] PSIGNATURE { get; set; }
    }
}
