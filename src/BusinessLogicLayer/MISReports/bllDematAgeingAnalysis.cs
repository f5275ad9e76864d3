using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDematAgeingAnalysis : bllBase
    {
        public bllDematAgeingAnalysis(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDematDetails(modDematAgeingAnalysisParam vDematAgeingParam)
        {
            throw new NotImplementedException();
        }
    }
}
