/*
 * Serializable record storing a PLAYOUT byte array under CKEY and CLAYOUTNAME.
 */
using System;

namespace Model
{
    [Serializable]
    public class GridControlLayoutSC
    {
        public string CKEY { get; set; }
        public string CLAYOUTNAME { get; set; }
        public byte[] PLAYOUT { get; set; }
    }
}
