/*
 * Reads and saves the exchange UCC details of client accounts.
 */
using System;
using System.Collections.Generic;
using Model.Files;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.UCC
{
    public class bllUCCMaster : bllBase
    {
        public bllUCCMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientDetails(string vBOID)
        {
            return ZipQuery("SELECT * FROM ClientUCC WHERE CCLIENTBOID = ?", vBOID);
        }

        public string SaveUCCMaster(List<modClientUCCDetails> vmodClientUCCDetails)
        {
            // All entries are checked, with ClientStatus called on each account, before any is
            // written, so one bad entry saves none of them.
            foreach (modClientUCCDetails vUCC in vmodClientUCCDetails)
            {
                ClientStatus(vUCC.CCLIENTBOID);
                if (string.IsNullOrWhiteSpace(vUCC.CEXCHANGEID) || string.IsNullOrWhiteSpace(vUCC.CUCC))
                    throw Refuse("The exchange and the UCC of " + vUCC.CCLIENTBOID + " are required");
            }
            vmodClientUCCDetails.ForEach(vUCC => WriteRecord("ClientUCC", vUCC));
            return vmodClientUCCDetails.Count + " UCC details saved";
        }
    }
}
