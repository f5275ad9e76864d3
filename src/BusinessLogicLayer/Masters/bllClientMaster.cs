using System;
using Model.Masters;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class bllClientMaster : bllBase
    {
        public bllClientMaster(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetClientMaster(int vcurrentRow, string vconditionField, string vconditionString, string vcondotionValue, bool viewSignature, bool vonlyBoid)
        {
            throw new NotImplementedException();
        }

        public modZipClass getExcel(string vclientBOID)
        {
            throw new NotImplementedException();
        }

        public string ConfigurationClientMaster(modClientMaster vclientMaster)
        {
            throw new NotImplementedException();
        }

        public modZipClass getSearchClient(string vConditionfield, string vConditionvalue)
        {
            throw new NotImplementedException();
        }

        public modZipClass getCBOComOperList()
        {
            throw new NotImplementedException();
        }
    }
}
