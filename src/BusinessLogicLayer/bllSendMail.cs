using System;
using Model.Helper;
using Model.User;

namespace BusinessLogicLayer
{
    public class bllSendMail : bllBase
    {
        public bllSendMail(modUsers vUser)
            : base(vUser)
        {
        }

        public string setSendMailAsync(modEmailSender vModEmailSender)
        {
            throw new NotImplementedException();
        }

        public void setSendMail(modEmailSender vModEmailSender)
        {
            throw new NotImplementedException();
        }
    }
}
