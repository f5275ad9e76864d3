using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllRemissierSchemeDetail : bllBase
    {
        public bllRemissierSchemeDetail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRemissierSchemeDetail()
        {
            throw new NotImplementedException();
        }

        public modZipClass getDefaultRemissierSchemeDetail()
        {
            throw new NotImplementedException();
        }

        public modZipClass getRemissierChargesDetail(string vFeesCode)
        {
            throw new NotImplementedException();
        }

        public modZipClass setRemissierSchemeDetail(modRemissierSchemeDetail vmodRemissierSchemeDetail, out string vReturn)
        {
            throw new NotImplementedException();
        }
    }
}
