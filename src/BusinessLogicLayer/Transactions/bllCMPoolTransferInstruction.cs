/*
 * Serves the pool transfer screen of clearing members: it loads a slip's details, saves the slip's
 * instructions as the CMPoolTransfer type, and looks up a business partner by its id with an
 * optional role filter.
 */
using System;
using Model.Settings;
using Model.Transactions;
using Model.User;

namespace BusinessLogicLayer.Transactions
{
    public class bllCMPoolTransferInstruction : bllBase
    {
        public bllCMPoolTransferInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSerialNoDetail(modCMPoolTransferInstruction vmodCMPoolTransferInstructionD, out string vStatus)
        {
            return SlipDetail(vmodCMPoolTransferInstructionD, out vStatus);
        }

        public string SaveCMPoolTransferInstruction(modCMPoolTransferInstruction vmodCMPoolTransferInstructionD)
        {
            return SaveSlip(vmodCMPoolTransferInstructionD, vmodCMPoolTransferInstructionD.Action, Model.InstructionType.CMPoolTransfer);
        }

        /// <summary>
        /// A null or empty vCMString matches any CBPROLE. Any other value returns the partner row
        /// only when its CBPROLE equals that value.
        /// </summary>
        public modZipClass getCMPoolInstDetailBPId(string vCPBPId, string vCMString)
        {
            return ZipQuery("SELECT * FROM BP WHERE CBPID = ? AND IFNULL(?, '') IN ('', CBPROLE)", vCPBPId, vCMString);
        }
    }
}
