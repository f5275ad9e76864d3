using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllDPPerformance : bllBase
    {
        public bllDPPerformance(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getDPPerReport(modDPPerformanceCriteria vmodDPPerformanceCriteria1)
        {
            throw new NotImplementedException();
        }

        public modZipClass getDPPerformanceZoom(modDPPerformanceCriteria vmodDPPerformanceCriteria1)
        {
            throw new NotImplementedException();
        }
    }
}
