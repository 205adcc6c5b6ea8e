/*
 * Declares download-target and HMI-connection enums; each uses -1 for NONE and numbers its other
 * members from 0.
 */
namespace Vallera.DalmeRio.Project
{
    public enum DownloadTarget : int
    {
        NONE = -1,
        USB = 0,
        HMI = 1,
    }

    public enum HmiConnectionType : int
    {
        NONE = -1,
        USB = 0,
        ETH = 1,
    }
}
