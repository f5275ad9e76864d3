/*
 * Reads an account's POA mappings with each POA's name and type, and saves a mapping keyed on
 * account and POA id. Before the save, Require checks both values against ClientMaster and POA.
 */
using System;
using Model.Masters.POA;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.POA
{
    public class bllPOAMaster : bllBase
    {
        public bllPOAMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientDetails(string vBOID)
        {
            ClientStatus(vBOID);
            // The LEFT JOIN keeps a mapping that has no POA row, showing a null name and type.
            return ZipQuery("SELECT m.*, p.CPOANAME, p.CPOATYPE FROM ClientPOA m LEFT JOIN POA p ON p.CPOAID = m.CPOAID WHERE m.CCLIENTBOID = ?", vBOID);
        }

        public string SavePOAMaster(modPOAMaster vmodPOAMaster)
        {
            Require("ClientMaster", "CCLIENTBOID", vmodPOAMaster.CCLIENTBOID);
            Require("POA", "CPOAID", vmodPOAMaster.CPOAID);
            return SaveRecord("ClientPOA", "CCLIENTBOID, CPOAID", vmodPOAMaster, vmodPOAMaster.Action);
        }
    }
}
