namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Sheet type written first in a compiled function sheet; screen control is step 10 of the
    /// compile.
    /// </summary>
    public enum FunctionSheetEnum : int
    {
        FrameControl = 10,
    }
}
