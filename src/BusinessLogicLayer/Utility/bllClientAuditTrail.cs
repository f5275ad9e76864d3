using System;
using Model.Settings;
using Model.User;
using Model.Utility.AuditTrail;

namespace BusinessLogicLayer.Utility
{
    public class bllClientAuditTrail : bllBase
    {
        public bllClientAuditTrail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getReason()
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientAudit(modClientAuditTrail vmod)
        {
            throw new NotImplementedException();
        }
    }
}
