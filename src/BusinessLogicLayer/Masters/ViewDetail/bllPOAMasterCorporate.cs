/*
 * Reads, searches and saves POA/DDPI records, with their signatories kept in POASignature. Saving
 * checks the validity dates and that a signature comes with a signatory name. It then adds or
 * modifies the POA row, and writes to POASignature only when a signature is sent.
 */
using System;
using System.Collections.Generic;
using Model.Masters.ViewDetails;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.ViewDetail
{
    public class bllPOAMasterCorporate : bllBase
    {
        public bllPOAMasterCorporate(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getAllPOADetails(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            return ZipWithSerialization(Match("POA", vmodPOAMasterCorporate));
        }

        public modPOAMasterCorporate getPOADetails(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            return GetRecord<modPOAMasterCorporate>("POA/DDPI " + vmodPOAMasterCorporate.CPOAID + " does not exist", "SELECT * FROM POA WHERE CPOAID = ?", vmodPOAMasterCorporate.CPOAID);
        }

        public List<modPOAMasterCorporate> getSinatureDetail(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            // Inner join: a POA without any signature row gives an empty list.
            return GetList<modPOAMasterCorporate>("SELECT p.*, s.CSIGNATORYNAME, s.PSIGNATURE FROM POA p JOIN POASignature s ON s.CPOAID = p.CPOAID WHERE p.CPOAID = ?", vmodPOAMasterCorporate.CPOAID);
        }

        public string SavePOAMasterCorporate(modPOAMasterCorporate vmodPOAMasterCorporate)
        {
            // A to date equal to the from date is allowed.
            if (vmodPOAMasterCorporate.DVALIDTO < vmodPOAMasterCorporate.DVALIDFROM)
                throw Refuse("The POA/DDPI is valid to a date before it is valid from");
            if (vmodPOAMasterCorporate.PSIGNATURE != null && string.IsNullOrWhiteSpace(vmodPOAMasterCorporate.CSIGNATORYNAME))
                throw Refuse("CSIGNATORYNAME is required with a signature");
            // Add or Modify is chosen by whether the POA id already exists; the column names
            // CPOANAME and CPOATYPE are passed on to SaveRecord.
            string vMessage = SaveRecord("POA", "CPOAID", vmodPOAMasterCorporate, Exists("POA", "CPOAID", vmodPOAMasterCorporate.CPOAID) ? Model.Settings.Action.Modify : Model.Settings.Action.Add, "CPOANAME", "CPOATYPE");
            if (vmodPOAMasterCorporate.PSIGNATURE != null)
                WriteRecord("POASignature", vmodPOAMasterCorporate);
            return vMessage;
        }
    }
}
