/*
 * Serializable export parameters: an output path, a DFROMDATE to DTODATE span, an optional
 * NBATCHNO and a branch code; the dates are not nullable, so unset ones read DateTime.MinValue.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modDisExport
    {
        public string LocalOutputPath { get; set; }
        public DateTime DFROMDATE { get; set; }
        public DateTime DTODATE { get; set; }
        public long? NBATCHNO { get; set; }
        public string CBRANCHCODE { get; set; }
    }
}
