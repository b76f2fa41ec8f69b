/*
 * A borderless 240×320 base form that derived screens inherit. The constructor builds a delay
 * timer. OnLoad runs the InitInterface hook and starts the timer, and the timer's first tick turns
 * itself off and calls DelayLoad, so DelayLoad runs after loading has returned. Key presses reach
 * OnKeyDown, which dispatches them by key value to empty virtual hooks that derived forms
 * override. Shift switches the input method, and Escape goes through CloseForm, which asks the
 * user to confirm only when QuestBeforeClose is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.ControlLib.Win32;


namespace ZenbeNia.ControlLib
{
    #region BaseForm
    /// <summary>
	/// 基类窗体，需继承该类
	/// </summary>
	public class BaseForm:Form
	{
		#region 类构造函数 定义元素
		/// <summary>
		/// 构造函数，初始化窗体
		/// </summary>
		public BaseForm():base()
		{
			// Creates timerDelay and wires its Tick handler; OnLoad enables this timer later, so
			// it must exist before the form loads.
			this.InitializeComponent();
			// Full screen at the top left, as on the device (no window manager places it here).
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

		}

        #endregion
       
        #region 窗体初始化处理函数 InitializeComponent
        /// <summary>
        /// 窗体的初始化处理函数 InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.timerDelay = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // timerDelay
            // 
            this.timerDelay.Tick += new System.EventHandler(this.timerDelay_Tick);
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region QuestBeforeClose
        /// <summary>
        /// 获取或设置是否提醒用户操作
        /// </summary>
        public bool QuestBeforeClose
        {
            get
            {
                return this.bQuestBeforeClose;
            }
            set
            {
                this.bQuestBeforeClose = value;
            }

        }
        #endregion

        #region QuestionMsg

        /// <summary>
        /// 获取或设置关闭的问题提醒内容
        /// </summary>
        /// <remarks>默认为：是否关闭当前界面？</remarks>
        public string QuestionMsg
        {
            get
            {
                return this.qbQuestionMsg;
            }
            set
            {
                this.qbQuestionMsg = value;
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Read only by CloseForm, and only when bQuestBeforeClose is true.
        /// </summary>
        private string qbQuestionMsg = "是否关闭当前界面？";

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled in OnLoad and disabled on its first tick, so each load yields a single DelayLoad
        /// call.
        /// </summary>
        private System.Windows.Forms.Timer timerDelay;
        /// <summary>
        /// False by default, so Escape closes the form at once without a prompt.
        /// </summary>
        private bool bQuestBeforeClose = false;
        #endregion 

        #region OnResize override
        /// <summary>
		/// override的函数，当窗体的大小发生改变时的处理事件
		/// </summary>
		/// <param name="e">触发事件关联的数据</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		
			Size t = this.Size;
			// Any size wider than 250 or taller than 330 is replaced by 320×480. For example,
			// 240×320 is kept, while 480×640 becomes 320×480. Setting Width and Height here raises
			// OnResize again, but 320×480 still exceeds the limit and reassigns the same values.
			if(this.Size.Width>250||this.Size.Height>330)
			{
				this.Width=320;
				this.Height=480;
			}
			// Repaints the whole form at its new size.
			this.Invalidate();
		}
		#endregion

		#region  OnKeyDown override
		/// <summary>
		/// override的函数，按键按下时的处理事件
		/// </summary>
		/// <param name="e">触发事件关联的数据</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The base call runs first, so KeyDown subscribers see the key before any hook runs;
			// Handled is not set here.
			base.OnKeyDown (e);

			// Keys not listed get only the base handling.
			switch(e.KeyValue)
			{
				case (int)Keys.ShiftKey:	//Shift
					InputMethod.SwitchInput(this);
					break;
				case (int)Keys.F1:
					HelpF1();
					break;
                case (int)Keys.Escape:
					this.CloseForm();
					break;
				case (int)Keys.F2:
					this.KeyDownF2();
					break;
				case (int)Keys.F3:
					this.KeyDownF3();
					break;
				case (int)Keys.F4:
					this.KeyDownF4();
					break;
				// The F5 key stands for Home on this keypad and goes to the KeyDownHome hook.
				case (int)Keys.F5:	//Home
					this.KeyDownHome();
					break;
				case (int)Keys.Enter:	//Enter
					this.KeyDownOK();
					break;
				// The F20 key is routed to the Scan hook.
				case (int)Keys.F20:
					this.Scan();
					break;
				case (int)Keys.F17:	// 自定义ESC
					KeyDownF17();
					break;
			}
		}
		#endregion

        #region OnLoad override
        /// <summary>
		/// 当页面加载时处理的事件
		/// </summary>
		/// <param name="e">触发事件关联的数据</param>
		protected override void OnLoad(EventArgs e)
		{
			// The base call raises the Load event, so Load subscribers run before InitInterface.
			base.OnLoad (e);
			// Layout is suspended while InitInterface adds or moves controls, so the form lays out
			// once at ResumeLayout.
			this.SuspendLayout();
			InitInterface();
			// The Windows Forms timer ticks through the message loop, so DelayLoad cannot run
			// until OnLoad has returned.
			this.timerDelay.Enabled=true;

            // Sets the form borderless again after InitInterface, in case a derived form changed
            // the border style.
            FormBorderStyle = FormBorderStyle.None;	// 无标题栏
			this.ResumeLayout();
		}
		#endregion 

		#region Resolution
		/// <summary>
		/// 根据WinCE设备的分辨率自动调整显示控件的大小
		/// </summary>
		/// <param name="Con">要调整的控件集合</param>
		private void Resolution(Control.ControlCollection Con)
		{
			Rectangle Size=Screen.PrimaryScreen.Bounds;
		
			//设备初始分辨率 w=240 h=320
			for(int i=0;i<Con.Count;i++)
			{
				Con[i].Anchor=AnchorStyles.Top|AnchorStyles.Left;		

				String Type=Con[i].GetType().Name.ToUpper();
				if(Type.IndexOf("PANEL")==-1 && Type.IndexOf("PICTUREBOX")==-1 && Type.IndexOf("HSCROLLBAR")==-1)
				{
					Con[i].Font=new System.Drawing.Font(Con[i].Font.Name,Con[i].Font.Size*Size.Width/240,Con[i].Font.Style);
				}
				Con[i].Width=Con[i].Width*Size.Width/240;
				Con[i].Height=Con[i].Height*Size.Height/320;
				Con[i].Left=Con[i].Left*Size.Width/240;
				Con[i].Top=Con[i].Top*Size.Height/320;

				if(Con[i].Controls.Count>0)
					Resolution(Con[i].Controls);
			}
		}
		#endregion

		#region FormClosed
		/// <summary>
		/// 窗体关闭前的处理事件
		/// </summary>
		/// <param name="e">触发事件属性数据</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			
			base.OnClosing (e);
		}
		#endregion
	
		#region 内部定义的函数    CloseForm ，InitInterface,DelayLoad

		#region CloseForm
		/// <summary>
		/// 关闭窗体
		/// </summary>
		public void CloseForm()
		{
			if(QuestBeforeClose)
			{
				// The form closes only on a Yes answer; any other result leaves it open.
				if(DialogResult.Yes == MessageBoxEx.Instance.ShowDialog("系统提示", QuestionMsg, MessageIcon.Question, MessageBoxDefaultButton.Button2))
					this.Close();
			}
			else
				this.Close();
		}
		#endregion
        
        #region InitInterface
        /// <summary>
		/// 初始化窗体界面的处理函数，其派生类进行重载
		/// </summary>
		protected virtual void InitInterface()
		{
		}
		#endregion

		#region DelayLoad
		/// <summary>
		/// 该函数是在窗体显示之后做的一些处理，派生类可重载该函数
		/// </summary>
		protected virtual void DelayLoad()
		{
		}
		#endregion

		#region KeyDownF2
		/// <summary>
		/// 窗体中F2按键的处理函数
		/// </summary>
		protected virtual void KeyDownF2()
		{
			
		}
		#endregion

        #region KeyDownF17
        /// <summary>
        /// 窗体中F17按键的处理函数
        /// </summary>
        protected virtual void KeyDownF17()
        {
        }
        #endregion

        #region KeyDownF3
        /// <summary>
		/// 窗体中F3按键的处理函数
		/// </summary>
		protected virtual void KeyDownF3()
		{
			
		}
		#endregion

		#region KeyDownF4
		/// <summary>
		/// 窗体中F4按键的处理函数
		/// </summary>
		protected virtual void KeyDownF4()
		{
			
		}
		#endregion

		#region KeyDownOK
		/// <summary>
		/// 窗体中OK按键的处理函数
		/// </summary>
		protected virtual void KeyDownOK()
		{
			
		}
		#endregion

		#region KeyDownHome
		/// <summary>
		/// 窗Home键的处理函数
		/// </summary>
		protected virtual void KeyDownHome()
		{
		}
		#endregion
		
		#region ItemScan
		/// <summary>
		/// 扫描按键的处理函数
		/// </summary>
		protected  virtual void Scan()
		{
		}
		#endregion

		#region HelpF1
		/// <summary>
		/// 帮助按键的处理函数
		/// </summary>
		protected virtual void HelpF1()
		{

		}
		#endregion  

		#endregion



		#region timerDelay 控件触发事件
		/// <summary>
		/// 初始化的定时事件
		/// </summary>
		private void timerDelay_Tick(object sender, EventArgs e)
		{
			// The timer is disabled before calling DelayLoad, so the hook does not fire again on
			// later ticks.
			this.timerDelay.Enabled=false;
			this.DelayLoad();
		}

		
		#endregion
	}
	#endregion
}
