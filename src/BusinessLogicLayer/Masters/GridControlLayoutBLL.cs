using System;
using Model;
using Model.Settings;
using Model.User;

namespace BusinessLogicLayer.Masters
{
    public class GridControlLayoutBLL : bllBase
    {
        public GridControlLayoutBLL(modUsers vUser)
            : base(vUser)
        {
        }

        public modZipClass GetUserAllLayoutConfig(string vKey, modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public string OperateLayoutConfig(GridControlLayoutSC vGridControlLayout, string vUact, modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public byte[] GetUserLayoutConfig(GridControlLayoutSC vGridControlLayout, modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public byte[] LoadDefaultLayout(string vKey, modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }

        public void ClearAllDefaultLayoutConfig(string vKey, modUsers vCurrentUser)
        {
            throw new NotImplementedException();
        }
    }
}
