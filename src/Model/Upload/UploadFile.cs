/*
 * A stored file's location and name.
 */
using System;

namespace Model.Upload
{
    [Serializable]
    public class UploadFile
    {
        public string FileStoreUrl { get; set; }
        public string Name { get; set; }
    }
}
