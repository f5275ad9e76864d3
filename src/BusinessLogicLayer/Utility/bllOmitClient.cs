/*
 * Lists the accounts omitted from billing and switches that flag (COMITBILL, Y or N) for one
 * account. The lookup and the save both begin with ClientStatus, which refuses a BOID the client
 * master lacks.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllOmitClient : bllBase
    {
        public bllOmitClient(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getOmitClient(OmitClientParam vparam)
        {
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, CBRANCHCODE FROM ClientMaster WHERE COMITBILL = 'Y' ORDER BY CCLIENTBOID");
        }

        public modZipClass getClientName(OmitClientParam vparam)
        {
            ClientStatus(vparam.CCLIENTBOID);
            return ZipQuery("SELECT CCLIENTBOID, CCLIENTNAME, COMITBILL FROM ClientMaster WHERE CCLIENTBOID = ?", vparam.CCLIENTBOID);
        }

        public string setOmitClient(OmitClientParam vparam)
        {
            ClientStatus(vparam.CCLIENTBOID);
            if (vparam.COMITBILL != "Y" && vparam.COMITBILL != "N")
                throw Refuse("An account is omitted from billing (Y) or not (N)");
            // Only COMITBILL is written, by an update keyed on the BOID. WriteRecord audits
            // ClientMaster writes, so each change of the flag lands in History.
            WriteRecord("ClientMaster", new { vparam.COMITBILL }, "CCLIENTBOID = ?", vparam.CCLIENTBOID);
            return vparam.CCLIENTBOID + (vparam.COMITBILL == "Y" ? " omitted from billing" : " billed again");
        }
    }
}
