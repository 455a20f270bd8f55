namespace Cyleno.Backup.Model
{
    /// <summary>What a daily backup does when the computer is off or asleep at the scheduled time.</summary>
    public enum ECompMode
    {
        Optimal = 0,
        Shutdown = 1,
        Hibernate = 2,
        Sleep = 3,
        DoNothing = 4
    }
}
