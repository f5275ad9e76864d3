/*
 * Serializable wrapper around one ScanImages byte array.
 */
using System;

namespace Model.Helper
{
    [Serializable]
    public class modScanImages
    {
        public byte[] ScanImages { get; set; }
    }
}
