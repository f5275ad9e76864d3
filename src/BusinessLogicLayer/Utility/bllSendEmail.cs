using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllSendEmail : bllBase
    {
        public bllSendEmail(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getInstMode(modSendEmailInst vmmod)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBatchNumber(modSendEmailInst vmmod)
        {
            throw new NotImplementedException();
        }

        public modZipClass getClientMailDetails(modSendEmailInst vmmod)
        {
            throw new NotImplementedException();
        }

        public string UpdateEmailSubject(modSendEmailSub vmmod)
        {
            throw new NotImplementedException();
        }

        public string UpdateEmailStatus(List<modSendEmail> vmmod, int vFileType)
        {
            throw new NotImplementedException();
        }
    }
}
