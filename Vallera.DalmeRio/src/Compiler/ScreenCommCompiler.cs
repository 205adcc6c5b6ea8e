/*
 * Works out which communication task indexes the whole project needs and which each screen needs,
 * and writes them both to a binary stream and to the dataset's ScreenCommTaskTabe table. Helper
 * methods collect variable IDs into an ArrayList. Project-wide tags come from alarms, screen
 * control, data sampling, schedules and global variables, and per-screen tags come from the
 * screen's component tree and its assist buttons. Output maps every ID through VarTable's
 * TaskIndexList column to task indexes, removes duplicates and sorts them. It writes them under
 * page 0 for the project-wide set, then under each screen's page code, logging counts to the
 * output pad.
 */
namespace Vallera.DalmeRio.Compiler {

	using Vallera.DalmeRio.Component;
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Project.F7000;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.UI;
	using System;
	using System.Collections;
	using System.CodeDom;
	using System.Windows.Forms;
	using System.IO;
	using System.Data;

	internal class ScreenCommCompiler {
		private ScreenCommCompiler() {
		}

		private static void FindTag_Global(IProject project, ArrayList output) {
			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
			Variable[] vars = varManager.GetVariables();
			foreach (Variable var in vars) {
				if (var.IsGlobal) {
					output.Add(var.ID);
				}
			}
		}

		private static void FindTag_Alarm(IProject project, ArrayList output) {
			IEnumerateTag enumTag = (IEnumerateTag)project.GetManager("AlarmManager");
			enumTag.EnumerateTag(EnumerateTagType.Read, output);
		}

		private static void FindTag_ScreenControl(IProject project, ArrayList output) {
			IEnumerateTag enumTag = (IEnumerateTag)project.GetManager("FrameControlManager");
			enumTag.EnumerateTag(EnumerateTagType.Read, output);
		}

		private static void FindTag_DataSampling(IProject project, ArrayList output) {
			IEnumerateTag enumTag = (IEnumerateTag)project.GetManager("DataSamplingManager");
			enumTag.EnumerateTag(EnumerateTagType.Read, output);
		}

		private static void FindTag_Schedule(IProject project, ArrayList output) {
			IEnumerateTag enumTag = (IEnumerateTag)project.GetManager("ScheduleManager");
			enumTag.EnumerateTag(EnumerateTagType.Read, output);
		}

		/// <summary>
		/// Depth-first walk: the component's own tags come first, then each child's in order; a
		/// null Components collection ends that branch.
		/// </summary>
		private static void FindTag_Component(BaseComponent component, ArrayList output) {
			IEnumerateTag enumTag = component as IEnumerateTag;
			if (enumTag != null) {
				enumTag.EnumerateTag(EnumerateTagType.Read, output);
			}
			if ( component.Components != null)
			{
				foreach (BaseComponent comp in component.Components) {
					FindTag_Component(comp, output);
				}
			}
		}

        /// <summary>
        /// An enabled local button adds its own read tags; a disabled one is replaced by the first
        /// global button with the same KeyCode, and adds nothing if none matches.
        /// </summary>
        private static void FindTag_AssistButton(IProject project, BaseScreen screen, ArrayList output)
        {
            AssistButtonManager assistButtonManager = (AssistButtonManager)project.GetManager("AssistButtonManager");

            AssistButton[] globalButton = assistButtonManager.GetGlobalButtons();
            AssistButton[] buttons = assistButtonManager.GetButtons(screen.PageCode);

            foreach (AssistButton button in buttons)
            {
                if( button.Enable == true )
                {
                    button.EnumerateTag(EnumerateTagType.Read, output);
                }
                else
                {
                    foreach( AssistButton gButton in globalButton )
                    {
                        if( gButton.KeyCode == button.KeyCode )
                        {
                            gButton.EnumerateTag(EnumerateTagType.Read, output);
                            break;
                        }
                    }
                }
            }
        }

		public static void Output(DataSet dataset, IProject project, Stream stream) {
			DataTable varTable = dataset.Tables["VarTable"];
			DataTable screenCommTaskTab = dataset.Tables["ScreenCommTaskTabe"];
			ScreenCollection screens = project.Screens;
			ArrayList varGuids = new ArrayList();
			ArrayList screenGuids = new ArrayList();
			ArrayList commTasks = new ArrayList();
			WorkbenchService workbench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			int dispComTaskCount = dataset.Tables["CommTaskTable"].Rows.Count;
			int max = 0;
			string str;
			IOutputPad outputPad = (IOutputPad)workbench.PadViewManager.FindViewByID("OutputPad");
			outputPad.Message("===== Communication =====");
			str = string.Format("Communication Total Count:{0}", dispComTaskCount);
			outputPad.Message(str);
			if (dispComTaskCount == 0) {
				dispComTaskCount = 1;
			}
			///出力
			BinaryWriter writer = new BinaryWriter(stream);
			int version = 1000;
			writer.Write(version);
			// Stream layout: version, screen count, the page-0 block of task count and indexes,
			// then for each screen its page code, task count and indexes.
			writer.Write(screens.Count);

			FindTag_Alarm(project, varGuids);
			FindTag_ScreenControl(project, varGuids);
			FindTag_DataSampling(project, varGuids);
			FindTag_Schedule(project, varGuids);
			FindTag_Global(project, varGuids);

			// Every collected entry is cast to Guid; IDs with no VarTable row are skipped, and
			// duplicate IDs only repeat work because indexes are deduplicated below.
			foreach (Guid guid in varGuids) {
				DataRow[] rows = varTable.Select("Guid='" + guid.ToString() + "'");
				if (rows.Length != 0) {
					// TaskIndexList is space-separated; empty pieces from repeated or trailing
					// spaces are skipped, so "3 7 " yields 3 and 7.
					string[] indexs = ((string)rows[0]["TaskIndexList"]).Split(' ');
					foreach (string indexText in indexs) {
						if (indexText != "") {
							int index = Convert.ToInt32(indexText);
							if (!commTasks.Contains(index)) {
								commTasks.Add(index);
							}
						}
					}
				}
			}
			{
				DataRow newRow = screenCommTaskTab.NewRow();
				newRow["Page"] = 0;
				newRow["Count"] = commTasks.Count;
				newRow["Index"] = "";
				// max is the size of the project-wide set, the base from which every screen's
				// communication rate starts.
				max = commTasks.Count;
				writer.Write(commTasks.Count);
				commTasks.Sort();
				foreach (int i in commTasks) {
					writer.Write(i);
					newRow["Index"] = newRow["Index"] + i.ToString() + " ";
				}
				screenCommTaskTab.Rows.Add(newRow);
				foreach (BaseScreen screen in screens) {
					int dispTaskCount = max;
					// Both lists are reused across screens, so they are emptied first; screenGuids
					// holds task indexes, not GUIDs.
					varGuids.Clear();
					screenGuids.Clear();
					FindTag_Component(screen, varGuids);
                    FindTag_AssistButton(project, screen, varGuids);
					foreach (Guid guid in varGuids) {
						DataRow[] rows = varTable.Select("Guid='" + guid.ToString() + "'");
						if (rows.Length != 0) {
							string[] indexs = ((string)rows[0]["TaskIndexList"]).Split(' ');
							foreach (string indexText in indexs) {
								if (indexText != "") {
									int index = Convert.ToInt32(indexText);
									if (!screenGuids.Contains(index)) {
										screenGuids.Add(index);
										// The rate counts project-wide tasks plus screen tasks not
										// already in that set: with project tasks {1, 2} and
										// screen tasks {2, 5} it is 3.
										if ( !commTasks.Contains(index) )
										{
											dispTaskCount++;
										}
									}
								}
							}
						}
					}
					str = string.Format("Screen No:{0}   Communication Rate:{1}", screen.PageCode, dispTaskCount);
					outputPad.Message(str);
					newRow = screenCommTaskTab.NewRow();
					newRow["Page"] = screen.PageCode;
					// The written count covers only the screen's own tasks, not the rate logged
					// above.
					newRow["Count"] = screenGuids.Count;
					newRow["Index"] = "";
					writer.Write(screen.PageCode);
					writer.Write(screenGuids.Count);
					screenGuids.Sort();
					foreach (int i in screenGuids) {
						writer.Write(i);
						newRow["Index"] = newRow["Index"] + i.ToString() + " ";
					}
					screenCommTaskTab.Rows.Add(newRow);
				}
			}
		}
	}
}
