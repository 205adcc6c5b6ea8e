namespace Vallera.DalmeRio {
	public class ProjectNode	{
		// Extra properties are stored in the Data object.
		public string Name;
		public string FileName;
		public string ClassType;
		/// <summary>
		/// Holds any extra properties of the node.
		/// </summary>
		public object Data;
		public ProjectNode() {
			
		}
	}
}
