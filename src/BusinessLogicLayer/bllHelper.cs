using System;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer
{
    public class bllHelper : bllBase
    {
        /// <summary>
        /// The user of the running call, set by each service.
        /// </summary>
        public static modUsers _User;

        public bllHelper(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetSignature(string vClientBOID, string vInstructionID)
        {
            throw new NotImplementedException();
        }

        public modZipClass FillClientPanCard(string vPanCard, string vBOID)
        {
            throw new NotImplementedException();
        }

        public modZipClass CheckRoleOfUser(string vOptionName)
        {
            throw new NotImplementedException();
        }
    }
}
