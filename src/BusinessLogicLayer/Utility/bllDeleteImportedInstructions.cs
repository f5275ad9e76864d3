using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllDeleteImportedInstructions : bllBase
    {
        public bllDeleteImportedInstructions(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getImportedInstructionsBatchNo(DeleteImportedInstructionsParam vparam)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDeleteImportedInstructions(DeleteImportedInstructionsParam vparam)
        {
            throw new NotImplementedException();
        }

        public string setDeleteImportedInstructions(DeleteImportedInstructionsParam vparam)
        {
            throw new NotImplementedException();
        }
    }
}
