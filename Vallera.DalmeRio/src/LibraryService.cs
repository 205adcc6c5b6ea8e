/*
 * Keeps the list of open part libraries and passes their changes on to subscribers through three
 * events. A library joins through Add_Library, which links it back to this service, so its catalog
 * and part notifications reach the internal On... methods; each of these fills a
 * LibraryChangedArgs and raises the matching event. Removing a library, singly or all at once on
 * unload, unlinks it, raises the removal event, saves it to its source file unless it is locked,
 * and disposes it. Show_NewPartDialog renders the chosen components into one image and, once
 * confirmed, adds them as a part to the catalog picked in the form.
 */
namespace Vallera.DalmeRio
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;

    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Service;

    public class LibraryService : AbstractService
    {
        #region 事件宣告

        public delegate void LibraryChangedHandler(object send, LibraryChangedArgs e);
        /// <summary>
        /// Raised with Library and Catalog set; Part stays null.
        /// </summary>
        public event LibraryChangedHandler CatalogChanged;
        public event LibraryChangedHandler PartChanged;
        /// <summary>
        /// Raised with only ActionType and Library set.
        /// </summary>
        public event LibraryChangedHandler LibraryChanged;
        #endregion


        /// <summary>
        /// Holds each PartLibrary at most once, because Add_Library checks Contains before adding.
        /// </summary>
        private ArrayList _Library = new ArrayList();

		public LibraryService()
		{
		}

		public void Add_Library(PartLibrary lib)
		{
			// Adding the same instance again does nothing, so the insert event fires once per
			// library.
			if( _Library.Contains(lib) ) return;
			_Library.Add(lib);

            // Service is linked before the event fires, so catalog and part notifications raised
            // by the library from then on reach this service.
            lib.Service = this;
            OnInsertLibrary(lib);
		}

		public PartLibrary[] Get_Library()
		{
			// Returns a new array, so callers can change it without touching the internal list.
			return (PartLibrary[])_Library.ToArray(typeof(PartLibrary));
		}

        public override void UnloadService()
        {
            base.UnloadService();

            // Each Remove_Library call takes out the first entry, so the loop runs until the list
            // is empty; unlocked libraries are saved along the way.
            while (_Library.Count > 0)
            {
                Remove_Library((PartLibrary)_Library[0]);
            }
        }

        public void Remove_Library(PartLibrary lib)
        {
            if (_Library.Contains(lib))
            {
                // Once Service is null, notifications raised by the library no longer reach this
                // service; the removal event below is raised here directly.
                lib.Service = null;
                OnRemoveLibrary(lib);
                // The library is still in the list while LibraryChanged handlers run, because it
                // is removed only after the event.
                _Library.Remove(lib);                
                
                // A locked library is disposed without being written; any other library overwrites
                // its SourceFile.
                if (!lib.Lock )
                {
                    lib.SaveToSourceFile();
                }
                // Dispose frees the part thumbnails and clears the catalogs, so the instance
                // should not be used after removal.
                lib.Dispose();
            }
        }

        /// <summary>
        /// Needs at least one component, because list[0] seeds the bounds; the result is sized to
        /// the union of all their bounds.
        /// </summary>
        private System.Drawing.Image Build_Image(BaseComponent[] list, IProject project)
        {            
            
            //計算影像3的大小
            Rectangle bounds = list[0].Bounds;
            // Example: bounds (10,10,50,20) and (40,30,30,30) union to (10,10,60,50), which gives
            // a 60x50 bitmap.
            foreach (BaseComponent bc in list)
            {
                bounds = Rectangle.Union(bounds, bc.Bounds);
            }
            Image img;

            

            //繪出影像4
            img = new Bitmap(bounds.Width, bounds.Height);
            Graphics g = Graphics.FromImage(img);
            // Antialiasing is off, scaling uses nearest neighbour and text is drawn one bit per
            // pixel, so the output has hard pixel edges.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            g.Clear(Color.White);
            
            foreach (BaseComponent bc in list)
            {
                DrawingEventArgs args = new DrawingEventArgs(g, Size.Empty, false, Rectangle.Empty, Vallera.DalmeRio.Component.DrawMode.Design, project);                
                // Shifts the origin by the union's top-left, so a component at (10,10) draws at
                // pixel (0,0); the opposite shift after painting restores the transform for the
                // next component.
                g.TranslateTransform(-bounds.Left, -bounds.Top, System.Drawing.Drawing2D.MatrixOrder.Append);                                
                bc.PaintWindow(args);
                g.TranslateTransform(bounds.Left, bounds.Top, System.Drawing.Drawing2D.MatrixOrder.Append);                
                
            }
            g.Dispose();

            

            MemoryStream output = new MemoryStream();
            // The bitmap goes through a BMP stream, and the image reloaded from it is returned;
            // the stream stays referenced because GDI+ needs it for the image's lifetime.
            img.Save(output, ImageFormat.Bmp);
            img.Dispose();

            // Rewinds the stream, so FromStream reads from the first byte.
            output.Position = 0;
            img = Image.FromStream(output);

            return img;
            
        }
        
        public void Show_NewPartDialog(IWin32Window owner, IProject project, BaseComponent[] list)
		{

            // The same image is handed to the form and, on OK, stored with the part.
            Image img = Build_Image(list, project);
            

			NewPartForm npf = new NewPartForm(this,img);

            if (npf.ShowDialog(owner) != DialogResult.OK)
			{
                 return;
			}

            // The target catalog and the part name both come from the user's choices in the form.
            npf.Catalog.Add_Part(project, npf.PartName, img, list);

		}


        #region Event

        /// <summary>
        /// Reached through PartLibrary.OnInsertPart, only while the library's Service points here.
        /// </summary>
        internal void OnInsertPart(PartLibrary lib, LibraryCatalog catalog, Part part)
        {
            LibraryChangedArgs args = new LibraryChangedArgs();
            args.ActionType = LibraryActionType.Add;
            args.Library = lib;
            args.Catalog = catalog;
            args.Part = part;
            
            // Handlers run at once on the calling thread; with no subscribers nothing happens.
            if (this.PartChanged != null) this.PartChanged(this, args);
        }

        internal void OnRemovePart(PartLibrary lib, LibraryCatalog catalog, Part part)
        {
            
            LibraryChangedArgs args = new LibraryChangedArgs();
            args.ActionType = LibraryActionType.Remove;
            args.Library = lib;
            args.Catalog = catalog;
            args.Part = part;

            if (this.PartChanged != null) this.PartChanged(this, args);
        }
        #endregion

        #region LibraryEvent

        //內部使用的函數
        internal void OnRemoveLibrary(PartLibrary lib)
        {
            LibraryChangedArgs args = new LibraryChangedArgs();
            args.ActionType = LibraryActionType.Remove;
            args.Library = lib;            
            
            if (this.LibraryChanged != null) this.LibraryChanged(this, args);
        }

        internal void OnInsertLibrary(PartLibrary lib)
        {
            LibraryChangedArgs args = new LibraryChangedArgs();
            args.ActionType = LibraryActionType.Add;
            args.Library = lib;
            
            if (this.LibraryChanged != null) this.LibraryChanged(this, args);
        }

        #endregion


        #region CatalogEvent

        //內部使用 function
        internal void OnInsertCatalog(PartLibrary lib, LibraryCatalog catalog)
        {
            LibraryChangedArgs args = new LibraryChangedArgs();
            args.ActionType = LibraryActionType.Add;
            args.Library = lib;
            args.Catalog = catalog;
            
            if (this.CatalogChanged != null) this.CatalogChanged(this, args);
        }

        //內部使用 function
        internal void OnRemoveCatalog(PartLibrary lib, LibraryCatalog catalog)
        {
            LibraryChangedArgs args = new LibraryChangedArgs();
            args.ActionType = LibraryActionType.Remove;
            args.Library = lib;
            args.Catalog = catalog;
            
            if (this.CatalogChanged != null) this.CatalogChanged(this, args);
        }
        #endregion
    }

    #region LibraryChangedArgs

    /// <summary>
    /// None of the methods here raise Update.
    /// </summary>
    public enum LibraryActionType
    {
        Add,
        Remove,
        Update,
    }

    /// <summary>
    /// Fields that do not apply to an event stay null, e.g. Part for catalog and library events.
    /// </summary>
    public class LibraryChangedArgs : EventArgs
    {
        public LibraryActionType ActionType;
        public PartLibrary Library;
        public LibraryCatalog Catalog;
        public Part Part;
    }
    #endregion
}
