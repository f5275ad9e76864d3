// Stand-in for Windows logon (advapi32's LogonUser) and kernel32's CloseHandle, which this host does not have: LogonUser hands
// back the current process's identity token, so that new WindowsIdentity(token).Impersonate() runs under Mono, and CloseHandle
// leaves that token, the process's own, open.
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

        public static bool CloseHandle(IntPtr vHandle)
        {
            return true;
        }
    }
}
