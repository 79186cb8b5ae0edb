namespace Fensanix.Sbo.Logex.Lorronex
{
    /// <summary>
    /// Marks the assembly and namespace that hold the Lorronex scripts, embedded under Scripts.
    /// </summary>
    public static class SboCommands
    {
    }
}
