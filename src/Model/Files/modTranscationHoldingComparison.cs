/*
 * Serializable request: local and server output paths plus a CCLIENTBOID string.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modTranscationHoldingComparison
    {
        public string LocalOutputPath { get; set; }
        public string ServerOutputPath { get; set; }
        public string CCLIENTBOID { get; set; }
    }
}
