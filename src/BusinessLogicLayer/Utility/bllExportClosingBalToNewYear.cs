using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllExportClosingBalToNewYear : bllBase
    {
        public bllExportClosingBalToNewYear(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getbllExportClosingDetails()
        {
            throw new NotImplementedException();
        }

        public modZipClass getAllAccountDetails(string vNewYear)
        {
            throw new NotImplementedException();
        }

        public string saveClosingBal(modExportClientDetails vmodExportClientDetails)
        {
            throw new NotImplementedException();
        }
    }
}
