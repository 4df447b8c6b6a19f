namespace CalvaNo
{
    /// <summary>
    /// The state of the licence on this machine.
    /// </summary>
    public enum LicenseStatus
    {
        Registered,
        Trial,
        Expired
    }
}
