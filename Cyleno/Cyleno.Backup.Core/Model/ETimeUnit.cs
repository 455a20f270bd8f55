namespace Cyleno.Backup.Model
{
    /// <summary>
    /// Minute is 0, so an unset field defaults to Minute.
    /// </summary>
    public enum ETimeUnit
    {
        Minute = 0,
        Hour = 1,
        Day = 2
    }
}
