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
            throw new NotImplementedException();
        }
    }
}
