/*
 * Delegates for file and folder change notifications; the data-changed forms also pass the
 * FolderManager as the sender.
 */
namespace Vallera.DalmeRio
{
    public delegate void FileChangedHandler(FileItem item);

    public delegate void FileDataChangedHandler(FolderManager sender, FileItem file);
    public delegate void FolderChangedHandler(FolderItem folder);
    public delegate void FolderDataChangedHandler(FolderManager sender, FolderItem item);
    
}
