/*
 * Carries a single company code.
 */
using System;

namespace Model.User
{
    [Serializable]
    public class modCompany
    {
        public string CCOMPANYCODE { get; set; }
    }
}
