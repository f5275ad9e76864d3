// Stand-in for Windows logon (advapi32's LogonUser), which this host does not have: it hands back the
// current process's identity token, so that new WindowsIdentity(token).Impersonate() runs under Mono.
using System;
using System.Security.Principal;

namespace BusinessLogicLayer
{
    public partial class bllBase
    {
        public static bool LogonUser(string vUserName, string vDomain, string vPassword, int vLogonType, int vLogonProvider, ref IntPtr vToken)
        {
            vToken = WindowsIdentity.GetCurrent().Token;
            return true;
        }
    }
}
