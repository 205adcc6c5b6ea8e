namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Keys of the main window's texts in the Resource.&lt;language&gt; string tables.
	/// </summary>
	public enum ResourceEnum
	{
		MainForm,
		File,
		OpenFile,
		SaveFile,
		AnotherSave,
		Colse,
		FormLang,
		Tool,
		DownLoad,
		UpLoad,
		Connection
	}
}
