/*
 * A logged-in user's context: login name, password and time, a branch-login flag, DP id, domain,
 * output folder, FTP path, credentials and upload flag, and database server and file settings.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modUsers
    {
        public string CDOMAINNAME { get; set; }
        public string COUTPUTFOLDERPATH { get; set; }
        public string CFTPPATH { get; set; }
        public string CFTPPWD { get; set; }
        public string CFTPUSERID { get; set; }
        public string DataString { get; set; }
        public string DBFileDirectory { get; set; }
        public string DBServerPassword { get; set; }
        public string DBServerUserName { get; set; }
        public string DPID { get; set; }
        public bool IsBranchLogin { get; set; }
        public bool isFTPUpload { get; set; }
        public string LoginName { get; set; }
        /// <summary>
        /// Not nullable, so when unset it is DateTime.MinValue.
        /// </summary>
        public DateTime LoginTime { get; set; }
        public string Password { get; set; }
    }
}
