namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Sheet type written first in a compiled function sheet.
    /// </summary>
    public enum FunctionSheetEnum : int
    {
        FrameControl = 10,
    }
}
