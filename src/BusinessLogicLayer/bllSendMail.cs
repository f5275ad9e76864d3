/*
 * Sends HTML mail through SmtpClient, either directly or on a thread-pool task. The server and the
 * sender come from the application's mail configuration, since neither is set here.
 */
using System;
using Model.Helper;
using Model.User;
using System.Net.Mail;
using System.Threading.Tasks;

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
            // The call returns without waiting for the send, so its answer only says that sending
            // began.
            Task.Run(() => setSendMail(vModEmailSender));
            return "Mail is being sent to " + vModEmailSender.CTO;
        }

        public void setSendMail(modEmailSender vModEmailSender)
        {
            using (SmtpClient oSmtpClient = new SmtpClient())
            using (MailMessage oMail = new MailMessage { Subject = vModEmailSender.CSUBJECT, Body = vModEmailSender.CMESSAGE, IsBodyHtml = true })
            {
                // To and CC each accept one address or a comma-separated list.
                oMail.To.Add(vModEmailSender.CTO);
                if (!string.IsNullOrWhiteSpace(vModEmailSender.CCC))
                    oMail.CC.Add(vModEmailSender.CCC);
                // The attachment: a file an export wrote, by the name it answered, or a full path.
                if (!string.IsNullOrWhiteSpace(vModEmailSender.CATTACHEMENT))
                    oMail.Attachments.Add(new Attachment(getDownloadPath(vModEmailSender.CATTACHEMENT)));
                // Disposing the message afterwards also releases any attached file.
                oSmtpClient.Send(oMail);
            }
        }
    }
}
