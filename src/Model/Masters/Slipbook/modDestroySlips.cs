/*
 * Adds nothing to modStopCheckBook; every member comes from that base.
 */
using System;

namespace Model.Masters.Slipbook
{
    [Serializable]
    public class modDestroySlips : modStopCheckBook
    {
    }
}
