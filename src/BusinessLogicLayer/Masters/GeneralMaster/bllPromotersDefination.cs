/*
 * Maps promoter accounts to ISINs. The list joins each pair to its client and ISIN names, and a
 * save runs Require on the account and then on the ISIN before calling SaveRecord.
 */
using System;
using Model.Masters.GeneralMaster;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters.GeneralMaster
{
    public class bllPromotersDefination : bllBase
    {
        public bllPromotersDefination(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetPromotersDefine()
        {
            return ZipQuery("SELECT p.*, c.CCLIENTNAME, i.CISINNAME FROM Promoter p LEFT JOIN ClientMaster c ON c.CCLIENTBOID = p.CCLIENTBOID LEFT JOIN ISIN i ON i.CISINCODE = p.CISINCODE");
        }

        public string ConfigPromoterDefine(modPromotersDefination voPromotersDefinationParam)
        {
            Require("ClientMaster", "CCLIENTBOID", voPromotersDefinationParam.CCLIENTBOID);
            Require("ISIN", "CISINCODE", voPromotersDefinationParam.CISINCODE);
            // The key string names both columns, so a row is identified by the account and ISIN
            // pair.
            return SaveRecord("Promoter", "CCLIENTBOID, CISINCODE", voPromotersDefinationParam, voPromotersDefinationParam.Action);
        }
    }
}
