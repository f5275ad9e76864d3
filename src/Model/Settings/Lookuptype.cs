namespace Model.Settings
{
    /// <summary>
    /// The kinds of codes the Lookup table holds, by their names there.
    /// </summary>
    public enum Lookuptype
    {
        Communication,
        ModeOfOperation,
        DISReason,
        LockIn,
        ClosureReason,
        NameChangeReason,
        KartaChangeReason,
        DispatchMode,
        Document,
        CourierStatus,
        TransferReason,
        PaymentMode,
        InstructionMode,
        ExchangeSegment
    }
}
