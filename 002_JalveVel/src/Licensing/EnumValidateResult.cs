namespace JalveVel.Licensing
{
    /// <summary>
    /// The outcome of activating a serial key.
    /// </summary>
    public enum EnumValidateResult
    {
        valid,
        invalid,
        invalidBase32,
        maxExceed
    }
}
