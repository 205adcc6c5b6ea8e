/*
 * Defines three service contracts. The first is a lifecycle with initialize and unload calls, a
 * matching event for each, and an initialized check. The second is a key-value property store
 * whose reads fall back to a caller-supplied default and which saves to and loads from a stream.
 * The third is a resource service that holds a root namespace and a language, raises an event when
 * the language changes, loads modules, and supplies resource managers and manifest streams by
 * path.
 */
using System;
using System.ComponentModel;

namespace Vallera.DalmeRio.Service
{
    public delegate void InsertMessageEventHandler(IOutputMessage message);
    public delegate void InsertProjectEventHandler(object sender, Vallera.DalmeRio.Project.IProject project);
    public delegate void RemoveProjectEventHandler(object sender, Vallera.DalmeRio.Project.IProject project);

    #region 介面

    public interface IService
    {
        bool IsInitialized();
        void InitializService();
        void UnloadService();        
        event EventHandler Initialize;
        event EventHandler Unload;
    }

    public interface IPropertyService
    {
        /// <summary>
        /// Although it is named PropertyChanged, this event uses the framework's
        /// PropertyChangingEventHandler type, so handlers receive PropertyChangingEventArgs.
        /// </summary>
        event PropertyChangingEventHandler PropertyChanged;
        void SetProperty(string key, object value);
        object GetProperty(string key, object defaultValue);

        void SaveToStream(System.IO.Stream stream);
        void LoadFromStream(System.IO.Stream stream);
    }

    public interface IResourceService
    {
        string RootNamespace { get; set; }
        string Language { get; set; }
        event EventHandler LanguageChanged;
        void LoadModule(string path);
        void LoadModulePath(string path);
        System.Resources.ResourceManager CreateResourceManager(string path);
        System.IO.Stream GetManifestResourceStream(string path);
    }

    #endregion
}
