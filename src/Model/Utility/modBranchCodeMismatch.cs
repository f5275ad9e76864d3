/*
 * Serializable pair of a client BOID and a branch code.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modBranchCodeMismatch
    {
        public string CCLIENTBOID { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
