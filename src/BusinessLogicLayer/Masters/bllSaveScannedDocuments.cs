/*
 * Stores a scanned signature on a client row, after ClientStatus is called on the BOID, and
 * refuses a null or zero-length image.
 */
using System;
using Model.Helper;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllSaveScannedDocuments : bllBase
    {
        public bllSaveScannedDocuments(modUsers vUser)
            : base(vUser)
        {
        }

        public string SetClientSignature(modScanControl vScanControl)
        {
            ClientStatus(vScanControl.CCLIENTBOID);
            // A refused image leaves the row unwritten.
            if (vScanControl.PSIGNATURE == null || vScanControl.PSIGNATURE.Length == 0)
                throw Refuse("No signature is scanned for " + vScanControl.CCLIENTBOID);
            ExecuteNonQuery("UPDATE ClientMaster SET PSIGNATURE = ? WHERE CCLIENTBOID = ?", vScanControl.PSIGNATURE, vScanControl.CCLIENTBOID);
            return "Signature saved for " + vScanControl.CCLIENTBOID;
        }
    }
}
