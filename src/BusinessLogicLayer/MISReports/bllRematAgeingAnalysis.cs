/*
 * Produces the remat ageing report by handing its parameters to
 * bllDematAgeingAnalysis.RequestAgeing with InstructionType.Remat. The helper runs as the current
 * user and is disposed when the call returns.
 */
using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllRematAgeingAnalysis : bllBase
    {
        public bllRematAgeingAnalysis(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getRematDetails(modRematAgeingAnalysisParam vRematAgeingParam)
        {
            using (bllDematAgeingAnalysis obj = new bllDematAgeingAnalysis(_CurrentUser))
                return obj.RequestAgeing(vRematAgeingParam, Model.InstructionType.Remat);
        }
    }
}
