using System;
using Model.Settings;
using Model.User;
using Model.Utility.Addon;

namespace BusinessLogicLayer.Utility.Addon
{
    public class bllImportDrCrNote : bllBase
    {
        public bllImportDrCrNote(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCBSeries(string vCBSeries)
        {
            throw new NotImplementedException();
        }

        public string setImportDrCrNote(ImportDrCrNoteParam vmodImportDrCrNoteParam)
        {
            throw new NotImplementedException();
        }

        public modZipClass setBulkJVImport(ImportDrCrNoteParam vmodImportDrCrNoteParam, out string vError)
        {
            throw new NotImplementedException();
        }

        public string setBulkJVDelete(ImportDrCrNoteParam vmodImportDrCrNoteParam)
        {
            throw new NotImplementedException();
        }
    }
}
