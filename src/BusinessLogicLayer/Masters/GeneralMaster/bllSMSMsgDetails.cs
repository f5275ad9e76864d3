using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllSMSMsgDetails : bllBase
    {
        public bllSMSMsgDetails(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSMSMsgDetails()
        {
            throw new NotImplementedException();
        }

        public string ConfigurationSMSMsg(modSMSMsgDetails vobjSMSMsgDetails)
        {
            throw new NotImplementedException();
        }
    }
}
