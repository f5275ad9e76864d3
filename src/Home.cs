/*
 * Holds process-wide static values: host name, user IP, FTP upload settings and a database
 * location. Any code in the application domain reads and writes these same values.
 */
namespace CYLEDOR.Web
{
    public static class Home
    {
        private static string _hostname;
        private static string _userIp;
        public static bool IsFTPUpload = false;
        public static string FTPPath = string.Empty;
        public static string FTPPassword = string.Empty;
        public static string FTPUserName = string.Empty;
        public static string DBLocation = string.Empty;

        /// <summary>
        /// The properties only wrap their private fields and do not validate anything.
        /// </summary>
        public static string HostName
        {
            get { return _hostname; }
            set { _hostname = value; }
        }

        public static string UserIp
        {
            get { return _userIp; }
            set { _userIp = value; }
        }

       

    }
}
