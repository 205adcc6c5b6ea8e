/*
 * Hosts a DesignView beside two scroll bars, resizes the selected components, and moves components
 * through the clipboard. IncreaseSizeCommand changes every selected component by fixed width and
 * height amounts, but only when all of them stay positive and inside their parents.
 * DesignEditor.Copy serializes the selection into an ObjectStorage on the clipboard. Paste reads
 * it back, registers any images the project lacks, adds the components to the owner and shifts
 * them. Cut copies and then deletes, and Delete frees resources and runs a delete command. The
 * Offset field is shared: Copy resets it, and each Paste grows it, so repeated pastes cascade.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Design
{
	public class DesignSurfaceEx : System.Windows.Forms.UserControl
	{
		private DesignView designView1;
		private DevExpress.XtraEditors.VScrollBar vScrollBar1;
		private DevExpress.XtraEditors.HScrollBar hScrollBar1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DesignSurfaceEx()
		{
			// 该调用是 Windows.Forms 设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.designView1 = new DesignView();
			this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar();
			this.vScrollBar1 = new DevExpress.XtraEditors.VScrollBar();
			this.SuspendLayout();
            // 
            // designView1
            // 
            this.designView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this.designView1.Location = new System.Drawing.Point(0, 0);
			this.designView1.Name = "designView1";
			this.designView1.Size = new System.Drawing.Size(228, 204);
			this.designView1.TabIndex = 0;
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Location = new System.Drawing.Point(0, 204);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(228, 17);
			this.hScrollBar1.TabIndex = 1;
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Location = new System.Drawing.Point(228, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 204);
			this.vScrollBar1.TabIndex = 0;
			// 
			// DesignSurfaceEx
			// 
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.designView1);
			this.Name = "DesignSurfaceEx";
			this.Size = new System.Drawing.Size(244, 220);
			this.ResumeLayout(false);

		}
		#endregion
	}

	#region ComponentCommand
	public class IncreaseSizeCommand:IDesignSurfaceCommand
	{
		/// <summary>
		/// Amounts added on each run; negative values shrink the components.
		/// </summary>
		int _inc_w;
		int _inc_h;

		public IncreaseSizeCommand(int inc_w,int inc_h)
		{
			_inc_w=inc_w;
			_inc_h=inc_h;
		}

        /// <summary>
        /// All-or-nothing check: one failing component blocks the whole change, and an empty list
        /// passes. Example: width 10 with inc_w -10 gives 0 and is rejected. Right and Bottom are
        /// compared with the parent's Width and Height, so positions are parent-relative.
        /// </summary>
        private bool CheckIncreaseSize(BaseComponent[] list, int inc_w, int inc_h)
        {
            foreach (var item in list)
            {
                if (item.Width + inc_w <= 0) return false;
                if (item.Right + inc_w > item.Parent.Width) return false;
                if (item.Height + inc_h <= 0) return false;
                if (item.Bottom + inc_h > item.Parent.Height) return false;
            }
            return true;
        }

		public void Run(DesignSurface ds)
		{
			BaseComponent[] list = ds.Selections.ToArray();
            // Validation comes before any change, so either every selected component is resized or
            // none is.
            if (!CheckIncreaseSize(list, _inc_w, _inc_h))
                return;
			foreach(BaseComponent o in list)
			{
				o.Width+=_inc_w;
				o.Height+=_inc_h;
				// Recalculated after each size change, before the single redraw at the end.
				o.CalculateVectorSize();
			}
			ds.RedrawContent(true);
		}
	}
	#endregion

	#region DesignEditor
	public class DesignEditor
	{
		/// <summary>
		/// Shift applied to pasted components, kept between pastes. Copy sets it to 0,0, so the
		/// first paste after a copy lands 8,8 away. Before any Copy on this instance, the starting
		/// 8,8 makes the first paste land 16,16 away.
		/// </summary>
		private Point Offset = new Point(8, 8);

		public DesignEditor()
		{
		}

		/// <summary>
		/// 查看粘贴板内有无页面组件
		/// </summary>
		/// <returns>返回真假值</returns>
		public bool IsPaste()
		{
            // Any exception while reading the clipboard, including one from a null data object, is
            // reported as false.
            try
            {
                if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(Vallera.DalmeRio.ObjectStorage)))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
		}

		/// <summary>
		/// Raises PageCode until no screen in the manager uses it. Example: with codes 3 and 4
		/// taken, a screen coded 3 becomes 5.
		/// </summary>
		private void PageNumberProcess(Project.ScreenCollection manager,BaseScreen screen)
		{
			int pageid=screen.PageCode;
			while(manager.GetScreen(pageid)!=null)
				pageid+=1;
			screen.PageCode=pageid;
		}

		/// <summary>
		/// Walks the components and their children recursively into caller-owned lists. Every Guid
		/// is appended, with no duplicate check, while image IDs are added only once.
		/// </summary>
		private void ResourceGather(BaseComponent[] list, System.Collections.ArrayList guidList, System.Collections.ArrayList imageList)
		{
			foreach (BaseComponent item in list)
			{
				System.Collections.ArrayList imageFiles = new System.Collections.ArrayList();
				guidList.Add(item.Guid);
				item.GetRefImageID(imageFiles);
				foreach (string file in imageFiles)
				{
					if (!imageList.Contains(file))
					{
						imageList.Add(file);
					}
				}
				if (item.Components != null)
				{
					ResourceGather(item.Components.ToArray(typeof(BaseComponent)) as BaseComponent[], guidList, imageList);
				}
			}
		}

		/// <summary>
		/// Saves the selection as Unicode with the Copy action and wraps the stream in an
		/// ObjectStorage whose argument is 1. Passing true keeps the data on the clipboard after
		/// the application exits.
		/// </summary>
		public void Copy(DesignSurface source,SelectionCollection list)
		{
			System.IO.MemoryStream stream=new System.IO.MemoryStream();
			ComponentPersistentArgs parg=new ComponentPersistentArgs(PersistentAction.Copy,source.DesignerHost);
			PersistentHelper helper=new PersistentHelper();
			PersistentWriter writer=new PersistentWriter(stream,System.Text.Encoding.Unicode);
			helper.SaveToStream(list.ToArray(),writer,parg);

            ObjectStorage myData = new ObjectStorage(1, stream);

			Clipboard.SetDataObject(new DataObject(myData),true);
			Offset=new Point(0,0);
		}

		public Command.ICommandEx Paste(DesignSurface source,Project.ScreenCollection manager,BaseComponent owner,out BaseComponent[] objArray)
		{
			objArray=null;
			IDataObject cilpboardData = Clipboard.GetDataObject();
			// With nothing pasteable, this returns null and leaves objArray null.
			if(!IsPaste() || cilpboardData==null)
				return null;
			
			ObjectStorage myData=(ObjectStorage)cilpboardData.GetData(typeof(ObjectStorage));
            ComponentPersistentArgs parg = new ComponentPersistentArgs(PersistentAction.Paster,
                source.DesignerHost);
			PersistentHelper helper=new PersistentHelper();
            PersistentReader reader = new PersistentReader(myData.DataStream, System.Text.Encoding.Unicode);
			// The stream sits at its end after being written, so it is rewound before
			// LoadFromStream reads it.
			myData.DataStream.Position=0;
			objArray=helper.LoadFromStream(reader,parg) as BaseComponent[];

			// Images carried with the pasted data are added to the project's ImageManager only if
			// their guid is not already there.
			if(parg.ImagePersistent.HaveData)
			{
				Project.ImageManager imagemanager=(Project.ImageManager)(source.Project.GetManager("ImageManager"));
				String[] files=parg.ImagePersistent.GetItems();
				foreach(String guid in files)
				{
					if(!imagemanager.Exists(guid))
					{
						String format="";
						Image image=null;
						System.IO.Stream stream=null;
						parg.ImagePersistent.GetItem(guid,ref image,ref stream,ref format);
						Project.ImageItem item=new Project.ImageItem(guid,image,stream,format);
						imagemanager.Add(item);
					}
				}
			}

			// The components are added to the owner before being positioned; rc then becomes the
			// union of all their bounds.
			source.DesignerHost.Add(owner,objArray);
			Rectangle rc=objArray[0].Bounds;
			foreach(BaseComponent obj in objArray)
			{
				rc=Rectangle.Union(rc,obj.Bounds);
			}
			// Each paste shifts 8 more pixels; near the owner's edge the offset is set so the
			// group's edge lands on the owner's. Example: owner Right 200, group Right 195,
			// offset 0 gives 195+0+8 >= 200, so offset becomes 5.
			if(rc.Right+Offset.X+8>=owner.Right)
				Offset.X=owner.Right-rc.Right;
			else
				Offset.X+=8;
			// The vertical offset follows the same rule as the horizontal one, using the owner's
			// Bottom.
			if(rc.Bottom+Offset.Y+8>=owner.Bottom)
				Offset.Y=owner.Bottom-rc.Bottom;
			else
				Offset.Y+=8;
			foreach(BaseComponent obj in objArray)
			{
				rc=obj.Bounds;
				rc.X+=Offset.X;
				rc.Y+=Offset.Y;
				// Adding the difference between the shifted and current positions moves each
				// component by exactly Offset.
				obj.Left+=rc.Left-obj.Left;
				obj.Top+=rc.Top-obj.Top;
				obj.Refresh();
			}
			// The returned command wraps components that are already added; unlike Delete, this
			// method does not call Execute on it.
			source.StateUpdate();
			Command.Cmd_PasteComponent command=new Command.Cmd_PasteComponent(objArray,source.DesignerHost);
			myData.DataStream.Close();
			return command;
		}

		public Command.ICommandEx Cut(DesignSurface source,Project.ScreenCollection manager,SelectionCollection list)
		{
			Copy(source,list);
			// Copy runs first so the data reaches the clipboard before the components are removed.
			return Delete(source,manager,list);
		}

		public Command.ICommandEx Delete(DesignSurface source,Project.ScreenCollection manager,SelectionCollection list)
		{
			// Each component releases its resources before the delete command runs; Delete
			// executes that command itself and then returns it.
			foreach(BaseComponent obj in list)
			{
				obj.FreeResource();
			}
			Command.Cmd_DeleteComponent command=new Command.Cmd_DeleteComponent(list.ToArray(),source.DesignerHost);
			command.Execute();
			return command;
		}
	}
	#endregion
}
