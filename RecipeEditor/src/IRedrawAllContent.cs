/*
 * Declares a language-based redraw contract and a delegate for raising error messages.
 */
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
    public interface IRedrawAllContent
    {
        void RedrawAllContent(string Language);
    }

    public delegate void ErrorMessageActive(object sender, ErrorStructure error);
}
