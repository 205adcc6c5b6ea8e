namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// How a sampling table takes its records (SamplingStructure.Mode): by its timer, or when
    /// its trigger tag fires.
    /// </summary>
    public enum DataSamplingModes : int
    {
        Timer = 0,
        Extern = 1,
    }
}
