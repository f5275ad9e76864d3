/*
 * Serializable holder of a single fees code string, with no logic.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modChargesMasterAuditReport
    {
        public string CFEESCODE { get; set; }
    }
}
