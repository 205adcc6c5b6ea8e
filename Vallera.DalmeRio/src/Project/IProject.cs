/*
 * Declares what a project object exposes: screens, folders, symbols, command history, device
 * settings, file and password settings, and events that report changes to them. Callers use the
 * same object to load and save, to get new screens and group containers from factory methods, and
 * to compile, simulate and search. The delegate types above the interface set the event argument
 * shapes: old and new page codes, a BaseScreen, or an ImageChangeEventArgs object.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Command;


namespace Vallera.DalmeRio.Project
{
    /// <summary>
    /// Passes both the previous code and the new code so handlers can compare them.
    /// </summary>
    public delegate void PageCodeChangedEventHandler(object sender, int oldCode, int newCode);
    public delegate void InsertScreenEventHandler(object sender, BaseScreen screen);
    public delegate void RemoveScreenEventHandler(object sender, BaseScreen screen);    
    public delegate void ImageChangeEventHandler(object sender, ImageChangeEventArgs e);
    public delegate void ScreenChangedEventHandler(object sender, BaseScreen screen);

    public interface IProject
    {
        event EventHandler TitleChanged;        
        event EventHandler HmiChanged;
        event EventHandler Closed;
        event EventHandler LanguageChanged;
        event PageCodeChangedEventHandler PageCodeChanged;
        event InsertScreenEventHandler InsertScreenEvent;
        event RemoveScreenEventHandler RemoveScreenEvent;
        event ScreenChangedEventHandler ScreenChanged;
        event EventHandler FileNameChanged;

        DataSet GetDataSet();
        
        ScreenCollection Screens { get; }
        FolderManager Folders { get; }
        SymbolManager SymbolManager { get; }

        CommandHistoryList CommandHistory { get; }

        string Title { get; set; }
        int LangIndex { get; set;  }
        string ProgramFile { get; }
        string CompilerFile { get; set; }
        string ProjectFileName { get; set; }
        DesignerHost DesignerHost { get; }
        long SourceVersion { get; set; }

        bool ProjectSaved { get; set; }
        
        bool EntryCompilerMode { get; }
        bool EntrySimulateMode { get; }
       
        HmiDevice HmiDevice { get; set; }
        bool UseOpenPassword { get; set; }
        string OpenPassword { get; set; }
        
        IManager GetManager(string key);

        /// <summary>
        /// Loading and saving each take an explicit file name and report the outcome only as a
        /// bool.
        /// </summary>
        bool LoadFromFile(string filename);
        bool SaveToFile(string filename);
        Stream GetProjectTree();
        
        bool CloseProject();        
        
        BaseScreen CreateScreenInstance(ScreenTypes type);
        GroupContainer CreateGroupContainer();
        bool Compiler();
        bool Simulate(bool mode);

        void Search(SearchArgument e);
        
    }
}
