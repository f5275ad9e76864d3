using System;
using Model.MISReports;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.MISReports
{
    public class bllSubBrokerTracker : bllBase
    {
        public bllSubBrokerTracker(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getSubBrokerTracker(modSubBrokerTrackerCriteria vmodSubBrokerTrackerCriteria)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSubBrokerTrackerZoom(string vClientID, modSubBrokerTrackerCriteria vmodSubBrokerTrackerCriteria)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSubBrokerTrackerInnerZoom(string vClientID, DateTime vFromDate, DateTime vToDate, string vCounterID, string vDrCr)
        {
            throw new NotImplementedException();
        }
    }
}
