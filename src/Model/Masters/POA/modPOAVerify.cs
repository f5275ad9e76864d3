/*
 * Serializable record of CCLIENTBOID and CPOAID with a Settings.ApproveType.
 */
using System;

namespace Model.Masters.POA
{
    [Serializable]
    public class modPOAVerify
    {
        public string CCLIENTBOID { get; set; }
        public string CPOAID { get; set; }
        public Settings.ApproveType ApproveType { get; set; }
    }
}
