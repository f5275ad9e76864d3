using System;
using System.Collections.Generic;
using Model.Files;
using Model.User;

namespace BusinessLogicLayer.Files
{
    public class bllImportDematInstruction : bllBase
    {
        public bllImportDematInstruction(modUsers vUser)
            : base(vUser)
        {
        }

        public bool savedemat(List<modImportDematInstruction> vmodImportDematInstruction1)
        {
            throw new NotImplementedException();
        }
    }
}
