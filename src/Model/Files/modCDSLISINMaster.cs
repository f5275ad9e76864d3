/*
 * Adds nothing to modISINMaster; every member comes from that base.
 */
using System;

namespace Model.Files
{
    [Serializable]
    public class modCDSLISINMaster : Masters.ViewDetails.modISINMaster
    {
    }
}
