/*
 * Shows a progress window for an upload run by an UploadCtrlRobot. The constructor configures the
 * robot, subscribes to its OnStart and OnEnd events and starts the upload at once. OnStart events
 * go to DisplayBar, which moves to the UI thread and turns accumulated file sizes into a
 * percentage. OnEnd events go to Close_ProgressBar, which disposes the form on a (0,0) or (-1,-1)
 * signal and then runs the caller's callback. The upload_success, errorhappen and repeat_count
 * flags are shared between Close_ProgressBar and the retry loop in ForRobotWhile.
 */
using System;
using System.Windows.Forms;
using FtpClientUpload;
using Vallera.DalmeRio.Command;

namespace HmiGenerator.ActionCommand
{
    public partial class DownloadBar : System.Windows.Forms.Form
	{
		private Vallera.DalmeRio.Command.CallBack callBack;
        //若不成功，则进行重连
        bool upload_success = true;
        int repeat_count = 0;
        //是否有错误发生
        bool errorhappen=false;
        #region 变量定义
        /// <summary>
        /// real time variables
        /// </summary>
        private long _uploadedFileSize;
        private UploadCtrlRobot m_up_ctrl;
        private delegate void DelegateDisplayBar(object sender, CreatorProBarEventArgs e);
        private DelegateDisplayBar m_DisplayBar;
        #endregion

        #region 类构造函数

        /// <summary>
        /// 上载进度条类构造函数
        /// </summary>
        public DownloadBar(
            string ip_addr_s, bool DownloadProject,
            bool DownloadFont, bool DownloadRuntime,bool DownloadControlPanel, string RuntimePath, Vallera.DalmeRio.Command.CallBack callBackFunc
            )
		{
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Cached so DisplayBar can re-invoke itself through Invoke when an event arrives on
            // another thread.
            m_DisplayBar = new DelegateDisplayBar(DisplayBar);

            callBack = callBackFunc;

            // Uploaded files are taken from the Output folder under the application's startup
            // directory.
            m_up_ctrl = new UploadCtrlRobot(ip_addr_s, Application.StartupPath + @"\Output\");
            m_up_ctrl.OnStart += new CreatorProBarEventHandler(this.DisplayBar);
            m_up_ctrl.OnEnd += new CreatorProBarEventHandler(this.Close_ProgressBar);
            m_up_ctrl.SetUploadintOption(DownloadProject, DownloadFont, DownloadRuntime, RuntimePath);
            SofgrProBar.Maximum = 100;
            SofgrProBar.Minimum = 0;
            SofgrProBar.TabIndex = 0;
            SofgrProBar.Step = 1;
            SofgrProBar.Value = 0;
            // The handlers are subscribed before this call so the first progress events already
            // reach the form.
            m_up_ctrl.OnStartUpload();

		}
        /// <summary>
        /// 若未成功，则进行重连
        /// </summary>
        private void ForRobotWhile()
        {
            // Allows one restart at most: upload_success starts true, so the first pass waits two
            // seconds, restarts the upload and leaves with repeat_count at 1, unless errorhappen
            // was set first.
            while (!errorhappen && repeat_count < 1)
            {
                if (upload_success && (!errorhappen))
                {
                    System.Threading.Thread.Sleep(2000);
                    repeat_count++;
                    Console.WriteLine("repeat_count={0}", repeat_count);
                    upload_success = false;
                    m_up_ctrl.OnStartUpload();
                }
            }
            if (errorhappen)
            {
                Console.WriteLine("error happen repeat_count={0}", repeat_count);
            }
        }
        #endregion

        #region 实时显示进度
        /// <summary>
        /// 显示上载进度条的状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayBar(object sender, CreatorProBarEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The sender is passed as null; DisplayBar never reads it.
                this.Invoke(m_DisplayBar, new object[] { null, e });
                return;
            }
            // A new status text marks a new phase, so the byte count restarts at zero.
            if (ProgressStateLabel.Text != e.StatText)
            {
                ProgressStateLabel.Text = e.StatText;
                _uploadedFileSize = 0;
            }

            try
            {
                _uploadedFileSize += e.FileSize;
                // Example: three 256-byte chunks against a FullSize of 1024 give 768 / 1024 * 100
                // = 75. A result outside 0 to 100 makes the assignment throw, and the catch leaves
                // the bar value unchanged.
                SofgrProBar.Value=(int)(((float)_uploadedFileSize / (float)e.FullSize) * 100.0);
            }
            catch
            {
                SofgrProBar.Step = 1;
            }

        }

        private void Close_ProgressBar(object sender, CreatorProBarEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CreatorProBarEventHandler d = new CreatorProBarEventHandler(this.Close_ProgressBar);
                this.Invoke(d,new object[]{sender,e});
                return;
            }
            else
            {
                // (0,0) signals completion and sets upload_success; (-1,-1) signals failure and
                // sets errorhappen.
                if ((e.FileSize == 0) && (e.FullSize == 0))
                {
                    //重新初始化进度条
                    SofgrProBar.Value = 0;
                    upload_success = true;
                    this.Dispose(); 
                }
                if ((e.FileSize == -1) && (e.FullSize == -1))
                {
                    errorhappen = true;
                    this.Dispose(); 
                }
            }
            // Runs on the UI thread for every OnEnd event, even one that matches neither pair, and
            // after any Dispose above.
            callBack.Invoke();
        }

        #endregion

        private void SofgrProgressBar_Shown(object sender, EventArgs e)            //进度条
        {

        }
	}
}
