/*
 * A package number and size, both plain integers that default to zero.
 */
using System;

namespace Model
{
    [Serializable]
    public class Package
    {
        public int NPACKAGENO { get; set; }
        public int NPACKAGESIZE { get; set; }
    }
}
