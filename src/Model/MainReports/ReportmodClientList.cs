/*
 * Serializable row of four strings: ADDRESS, BOID, BRANCHCODE and CLIENTNAME.
 */
using System;

namespace Model.MainReports
{
    [Serializable]
    public class ReportmodClientList
    {
        public string ADDRESS { get; set; }
        public string BOID { get; set; }
        public string BRANCHCODE { get; set; }
        public string CLIENTNAME { get; set; }
    }
}
