/*
 * Per client, the holding, transaction and bill settings and a frequency for automatic mail, all
 * held as strings.
 */
using System;

namespace Model.Masters
{
    [Serializable]
    public class modSetAutoMail
    {
        public string CCLIENTBOID { get; set; }
        public string CHOLDING { get; set; }
        public string CTRANSACTION { get; set; }
        public string CBILL { get; set; }
        public string CFREQUENCY { get; set; }
    }
}
