/*
 * Lists the SMSMessage table and saves a message through SaveRecord, keyed on CMSGCODE, with the
 * model's own Action and the CMESSAGE column.
 */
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
            return ZipQuery("SELECT * FROM SMSMessage");
        }

        public string ConfigurationSMSMsg(modSMSMsgDetails vobjSMSMsgDetails)
        {
            return SaveRecord("SMSMessage", "CMSGCODE", vobjSMSMsgDetails, vobjSMSMsgDetails.Action, "CMESSAGE");
        }
    }
}
