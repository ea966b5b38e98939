namespace HyperSync.Methods
{
    /// <summary>
    /// Membership level answered by the HyperBase sign-in.
    /// </summary>
    public enum MemberShipType
    {
        None,
        Gold,
        Platinum,
        Banned
    }
}
