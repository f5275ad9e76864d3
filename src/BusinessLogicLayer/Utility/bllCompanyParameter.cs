/*
 * Reads and saves the company parameters, kept as a single row with NID 1, after refusing negative
 * GST percent, interest rate or bill due days.
 */
using System;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllCompanyParameter : bllBase
    {
        public bllCompanyParameter(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getCompanyParameter()
        {
            return ZipQuery("SELECT * FROM CompanyParameter");
        }

        public string UpdateCompanyParameter(modCompanyParameter vmodCompanyParameter)
        {
            // Zero passes here, but the interest posting refuses to run while the interest rate is
            // zero.
            if (vmodCompanyParameter.NGSTPERCENT < 0 || vmodCompanyParameter.NINTERESTRATE < 0 || vmodCompanyParameter.NBILLDUEDAYS < 0)
                throw Refuse("Rates and days cannot be negative");
            WriteRecord("CompanyParameter", vmodCompanyParameter, "NID = 1");
            return "Company parameters saved";
        }
    }
}
