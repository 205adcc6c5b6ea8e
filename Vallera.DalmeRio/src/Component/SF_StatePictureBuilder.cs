/*
 * Links SF_StatePicture to its checker, compiler, uncompiler and toolbox bitmap, and prepares new
 * instances. CreateComponent copies each language's font into the component when a project is
 * open. InitialComponent adds two default states, for values 0 and 1, each showing a lamp image,
 * and registers those lamp bitmaps with the project's ImageManager when they are missing. None of
 * the factory methods here read classID.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Component
{
  /// <summary>
  /// 連結SF_StatePicture的BUILDER
  /// </summary>
  public class SF_StatePictureBuilder:ComponentBuilder
  {

    /// <summary>
    /// 初始化SF_StatePictureBuilder的新執體
    /// </summary>
    public SF_StatePictureBuilder()
    {
    }

    /// <summary>
    /// 指定的元件
    /// </summary>
    /// <param name="classID">元件的ClassID</param>
    /// <returns>BaseComponent</returns>
    public override BaseComponent CreateComponent(string classID)
    {
      SF_StatePicture c=new SF_StatePicture();

      #region 設定初始文字的字型
      
      // With no current project the component keeps its own default fonts.
      if(ProjectService.Projects.CurrentProject!=null)
      {
        LanguageManager lm=
          (LanguageManager)ProjectService.Projects.CurrentProject.GetManager(
          "LanguageManager");
        foreach(LngItem lng in lm.GetAllLngItem())
        {
          // Items whose LngID is 0 are skipped; for the others the font slot is chosen by lng.ID,
          // not by LngID.
          if(lng.LngID!=0)
            c.PropFonts.Fonts[lng.ID]=lng.LngFont;
        }
      }
      #endregion

      return c;
      
    }

    /// <summary>
    /// 檢驗物體屬性
    /// </summary>
    /// <param name="classID">元件的ClassID</param>
    /// <returns>BaseComponentChecked</returns>
    public override BaseComponentChecked CreateCheck(string classID)
    {
      return new SF_StatePictureChecked();
    }


    /// <summary>
    /// 物體編譯
    /// </summary>
    /// <param name="classID">元件的ClassID</param>
    /// <returns>BaseComponentCompiler</returns>
    public override BaseComponentCompiler CreateCompiler(string classID)
    {
      return new SF_StatePictureCompiler();
    }

    /// <summary>
    /// 指定圖像
    /// </summary>
    /// <param name="classID">元件的ClassID</param>
    /// <returns>Component圖示</returns>
    public override System.Drawing.Image CreateImage(string classID)
    {
      // The resource name must match the embedded bitmap's manifest name exactly, including
      // namespace and folder path.
      System.IO.Stream stm=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_StatePicture.StatePicture.bmp");

			return System.Drawing.Image.FromStream(stm);
    }

    /// <summary>
    /// 物體反編譯
    /// </summary>
    /// <param name="classID">元件的ClassID</param>
    /// <returns>BaseComponentUncompiler</returns>
    public override BaseComponentUncompiler CreateUncompiler(string classID)
    {
      return new SF_StatePictureUncompiler();
    }

    /// <summary>
    /// 初始化物件
    /// </summary>
    /// <param name="component">原始物件</param>
    /// <param name="project">Project的目前資訊.</param>
    public override void InitialComponent(BaseComponent component, IProject project)
    {
      // The cast comes before the base call, so a component of another type fails here with
      // InvalidCastException.
      SF_StatePicture theComponent=(SF_StatePicture)component;
      base.InitialComponent(component, project);

      //連通圖形
      ImageManager im=
        (ImageManager)project.GetManager(
                                            "ImageManager");
      LanguageManager lm=
        (LanguageManager)project.GetManager(
                                           "LanguageManager");

      // MinValue and MaxValue are both 0, so this state covers exactly the value 0.
      Vallera.DalmeRio.Property.Prop_StateItem_2 statespicture = new Vallera.DalmeRio.Property.Prop_StateItem_2();
      statespicture.MaxValue = 0;
      statespicture.MinValue = 0;
      // There is one ImageID slot per language index, and only valid languages get the lamp image.
      // Size mode and transparency are set to the same values on each valid pass, and stay at
      // their defaults if no language is valid.
      for (int i = 0; i < statespicture.Image.ImageID.Length; ++i)
      {
        if (lm.IsVaild(i))
        {
          statespicture.Image.ImageID[i] = "$defLamp1.bmp";
          statespicture.Image.SizeMode = Vallera.DalmeRio.Property.SizeModes.Stretch;
          statespicture.Image.UseTransparent = true;
          // Pixels of this magenta color are drawn transparent.
          statespicture.Image.TransparentColor =
            System.Drawing.Color.FromArgb(255, 0, 255);
        }
      }
      theComponent.PropState.States.Add(statespicture);

      // A new object is needed here, since changing the one already added would alter the first
      // state.
      statespicture = new Vallera.DalmeRio.Property.Prop_StateItem_2();

      // This state covers exactly the value 1.
      statespicture.MaxValue = 1;
      statespicture.MinValue = 1;
      for (int i = 0; i < statespicture.Image.ImageID.Length; ++i)
      {
        if (lm.IsVaild(i))
        {
          statespicture.Image.ImageID[i] = "$defLamp2.bmp";
          statespicture.Image.SizeMode = Vallera.DalmeRio.Property.SizeModes.Stretch;
          statespicture.Image.UseTransparent = true;
          statespicture.Image.TransparentColor =
            System.Drawing.Color.FromArgb(255, 0, 255);
        }
      }

      theComponent.PropState.States.Add(statespicture);

      // States refer to images only by name, so this makes "$defLamp1.bmp" resolvable. An image
      // already registered under that name is kept unchanged.
      if(!im.Exists("$defLamp1.bmp"))
      {
				System.IO.Stream stm=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_StatePicture.Lamp_0.bmp");
        System.Drawing.Image img=
          System.Drawing.Image.FromStream(stm);

        // The stream is handed to ImageItem together with the image instead of being closed, since
        // an Image made by FromStream needs its stream kept open.
        ImageItem item=new ImageItem("$defLamp1.bmp",img,stm,true);
        im.Add(item);
      }
      if(!im.Exists("$defLamp2.bmp"))
      {
        System.IO.Stream stm=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_StatePicture.Lamp_1.bmp");
        System.Drawing.Image img=
          System.Drawing.Image.FromStream(stm);

        ImageItem item=new ImageItem("$defLamp2.bmp",img,stm,true);
        im.Add(item);
      }
    }

  }
}
