/*
 * Each value is numbered explicitly, 1 to 17 without gaps, so reordering members keeps every
 * number; default(InstructionType) is 0, which names no member.
 */
namespace Model
{
    /// <summary>
    /// The kinds of instruction, as Instruction.NINSTRUCTIONTYPE holds them.
    /// </summary>
    public enum InstructionType
    {
        OffMarket = 1,
        OnMarket = 2,
        InterDepository = 3,
        CMPoolTransfer = 4,
        PoolToPool = 5,
        PayIn = 6,
        PayOut = 7,
        InterSettlement = 8,
        Pledge = 9,
        Unpledge = 10,
        Invocation = 11,
        Demat = 12,
        Remat = 13,
        Freeze = 14,
        Unfreeze = 15,
        AccountClosure = 16,
        RePledge = 17
    }
}
