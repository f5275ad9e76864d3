using System;

namespace Model.Utility.AuditTrail
{
    [Serializable]
    public class modClientAuditTrail
    {

    }
}
