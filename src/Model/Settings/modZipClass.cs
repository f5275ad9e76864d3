/*
 * Wraps the bytes of a zip file so they travel as one serializable object.
 */
using System;

namespace Model.Settings
{
    [Serializable]
    public class modZipClass
    {
        public byte[] ZipFileBytes { get; set; }
    }
}
