using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDisIssuance : bllBase
    {
        public bllDisIssuance(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getUnUsedSlip(string vDISFormat1, string vFromClientCode, string vToClientCode, string vValue, string vValue2, string vValue3)
        {
            throw new NotImplementedException();
        }
    }
}
