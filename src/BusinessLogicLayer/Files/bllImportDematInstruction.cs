/*
 * Imports demat instructions through ImportInstructions, first typing each untyped row as a demat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Files;
using Model.Transactions;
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
            // Only a null type is replaced, so a row that already carries a type keeps it.
            vmodImportDematInstruction1.ForEach(r => r.NINSTRUCTIONTYPE = r.NINSTRUCTIONTYPE ?? InstructionType.Demat);
            ImportInstructions(vmodImportDematInstruction1.Cast<modInstruction>().ToList(), "Demat", null, InstructionType.Demat);
            // The result of ImportInstructions is discarded, and true is returned.
            return true;
        }
    }
}
