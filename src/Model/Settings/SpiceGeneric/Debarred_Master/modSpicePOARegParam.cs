/*
 * Selects POA registrations by a single POA identifier.
 */
using System;

namespace Model.Settings.SpiceGeneric.Debarred_Master
{
    [Serializable]
    public class modSpicePOARegParam
    {
        public string CPOAID { get; set; }
    }
}
