/*
 * Declares the macro editor's connect, parameter-format and parameter-type enums, plus event
 * handlers that pass changed parameter data or the macro's syntax text.
 */
namespace Vallera.DalmeRio.MacroEditor
{
    public enum ConnectMode : int
    {
        Internal = 0,
        External = 1,
        Complex = 2,
    }

    public delegate void DataChangedEventHandler(object sender, ParamStructure ParamData);

    public delegate void MacroChangedEventHandler(object sender, string SyntaxText);

    public enum ParamFormat : int
    {
        Integer = 0,
        Variable = 1,
        Complex = 2,
    }

    public enum ParamType : int
    {
        Integer = 0,
        Variable = 1,
    }
}
