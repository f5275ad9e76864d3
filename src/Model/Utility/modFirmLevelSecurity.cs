/*
 * Serializable holder of a single firm number, with no logic.
 */
using System;

namespace Model.Utility
{
    [Serializable]
    public class modFirmLevelSecurity
    {
        public string CFIRMNUMBER { get; set; }
    }
}
