using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllBillAnalysis : bllBase
    {
        public bllBillAnalysis(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getBillAnalysis(modBillAnalysisCriteria vmodBillAnalysisCriteria1)
        {
            throw new NotImplementedException();
        }

        public modZipClass getBillAnalysisZoom(modBillAnalysis vmodBillAnalysis1, modBillAnalysisCriteria vmodBillAnalysisCriteria1)
        {
            throw new NotImplementedException();
        }
    }
}
