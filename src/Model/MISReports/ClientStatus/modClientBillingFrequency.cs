/*
 * Serializable holder for one CFREQUENCY string, without any report criteria.
 */
using System;

namespace Model.MISReports.ClientStatus
{
    [Serializable]
    public class modClientBillingFrequency
    {
        public string CFREQUENCY { get; set; }
    }
}
