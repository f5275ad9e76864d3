/*
 * Serializable pair of CRTACODE and CRTANAME strings.
 */
using System;

namespace Model.Masters.ViewDetails
{
    [Serializable]
    public class modRTAMaster
    {
        public string CRTACODE { get; set; }
        public string CRTANAME { get; set; }
    }
}
