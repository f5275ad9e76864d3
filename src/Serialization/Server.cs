/*
 * Serialize writes an object graph with BinaryFormatter through a zlib stream and wraps the
 * compressed bytes in a modZipClass. Deserialize runs the same two layers in reverse, so it reads
 * only bytes in that zlib-wrapped BinaryFormatter form.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ionic.Zlib;
using Model.Settings;

namespace Serialization
{
    /// <summary>
    /// Turns an object into the compressed bytes that travel between the client and the services, and back.
    /// </summary>
    public static class Server
    {
        public static modZipClass Serialize(object vObject, CompressionLevel vLevel = CompressionLevel.Default)
        {
            using (MemoryStream oOutput = new MemoryStream())
            {
                // Disposing the ZlibStream before ToArray flushes the last compressed block into
                // oOutput; it also closes oOutput, but ToArray still works on a closed
                // MemoryStream.
                using (ZlibStream oZip = new ZlibStream(oOutput, CompressionMode.Compress, vLevel))
                    new BinaryFormatter().Serialize(oZip, vObject);
                return new modZipClass { ZipFileBytes = oOutput.ToArray() };
            }
        }

        public static object Deserialize(byte[] vZipFileBytes)
        {
            // A null byte array gives null instead of an exception.
            if (vZipFileBytes == null) return null;
            using (ZlibStream oZip = new ZlibStream(new MemoryStream(vZipFileBytes), CompressionMode.Decompress))
                return new BinaryFormatter().Deserialize(oZip);
        }
    }
}
