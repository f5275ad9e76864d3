using System;
using System.Collections.Generic;
using Model.Settings;
using Model.User;
using Model.Utility;

namespace BusinessLogicLayer.Utility
{
    public class bllClientSpicePOAVerification : bllBase
    {
        public bllClientSpicePOAVerification(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass getClientSpicePOAVerification(ClientSpicePOAVerificationParam vClientSpicePOAVerificationParam)
        {
            throw new NotImplementedException();
        }

        public string setClientSpicePOAVerification(List<modClientSpicePOAVerification> vlstClientSpicePOAVerification)
        {
            throw new NotImplementedException();
        }
    }
}
