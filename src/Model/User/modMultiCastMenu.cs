/*
 * A list of login names and nothing else.
 */
using System;
using System.Collections.Generic;

namespace Model.User
{
    [Serializable]
    public class modMultiCastMenu
    {
        public List<string> LOGINNAMES { get; set; }
    }
}
