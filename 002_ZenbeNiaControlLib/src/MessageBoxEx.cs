/*
 * Shows a modal message dialog built on one shared form, in two modes: a two-button prompt that
 * returns Yes or No, and a one-button notice that returns OK. Each ShowDialog overload rewrites
 * the shared form's title, text, icon and button visibility, then shows it modally. Button clicks
 * and the Enter and Escape keys end the dialog by setting DialogResult. The form is reused, so it
 * keeps whatever state the previous call left, and each overload sets the button visibility
 * itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNia.ControlLib.BasicControl;


namespace ZenbeNia.ControlLib
{
    public class MessageBoxEx : Form
    {
        #region Singleton Pattern

        /// <summary>
        /// Built once when the class is first used, and every ShowDialog call configures and shows
        /// this same form.
        /// </summary>
        private static readonly MessageBoxEx instance = new MessageBoxEx();

        /// <summary>
        /// Get a singleton instance
        /// </summary>
        public static MessageBoxEx Instance
        {
            get
            {
                // The null branch returns a new form that is not stored, so it would not be shared
                // with later calls.
                lock (emObj)
                {
                    if (instance == null)
                    {
                        return new MessageBoxEx();
                    }
                    else
                    {
                        return instance;
                    }
                }
                
            }
        }
        static object emObj = new object();
        #endregion

        private IContainer components;
        private PictureBox picImg;
        private ButtonEx btnNo;
        private ButtonEx btnOK;
        private ButtonEx btnYES;
        private Label lblMsg;

        /// <summary>
        /// Constructor
        /// </summary>
        public MessageBoxEx()
        {
            InitializeComponent();
        }

        #region public methods
        /// <summary>
        /// Show message box with OK and Cancel buttons
        /// </summary>
        /// <param name="Title">Message title</param>
        /// <param name="Msg">Message content</param>
        /// <param name="Icon">Message icon</param>
        /// <param name="defaultButton">Default focus button</param>
        /// <returns>Result of user action</returns>
        public DialogResult ShowDialog(string Title, string Msg, MessageIcon Icon,
                                       MessageBoxDefaultButton defaultButton)
        {
            // Works on Instance, not this, so calling it on any MessageBoxEx configures and shows
            // the shared form.
            Instance.Text = Title;
            Instance.lblMsg.Text = Msg;
            Instance.picImg.Image = LoadIcon(Icon);
            // Two-button mode: btnOK answers Yes and btnNo answers No, while btnYES is hidden so
            // that Enter maps to btnOK.
            Instance.btnNo.Visible = Instance.btnOK.Visible = true;
            Instance.btnYES.Visible = false;

            // Button1 focuses btnOK and Button2 focuses btnNo. Any other value leaves
            // ActiveControl as the previous call left it.
            switch (defaultButton)
            {
                case MessageBoxDefaultButton.Button1:
                    Instance.ActiveControl = Instance.btnOK;
                    break;

                case MessageBoxDefaultButton.Button2:
                    Instance.ActiveControl = Instance.btnNo;
                    break;
            }

            return Instance.ShowDialog();
        }

        /// <summary>
        /// Show OK only message dialog
        /// </summary>
        /// <param name="Title">Message title</param>
        /// <param name="Msg">Message content</param>
        /// <param name="Icon">Message icon</param>
        /// <returns></returns>
        public DialogResult ShowDialog(string Title, string Msg, MessageIcon Icon)
        {
            Instance.Text = Title;
            Instance.lblMsg.Text = Msg;
            Instance.picImg.Image = LoadIcon(Icon);
            // One-button mode: only btnYES shows and it returns OK. Escape does nothing here
            // because btnNo is hidden.
            Instance.btnNo.Visible = Instance.btnOK.Visible = false;
            Instance.btnYES.Visible = true;

            Instance.btnYES.Focus();

            return Instance.ShowDialog();

        }

        /// <summary>
        /// Load icon image
        /// </summary>
        /// <param name="icon">Icon type</param>
        /// <returns>Corresponding icon image</returns>
        private Image LoadIcon(MessageIcon icon)
        {
            // Values not listed below return null, which leaves the picture box empty.
            Image img = null;
            switch (icon)
            {
                case MessageIcon.Infomation:
                    img = Properties.Resources.Info;
                    break;
                case MessageIcon.Warning:
                    img = Properties.Resources.Warning;
                    break;
                case MessageIcon.Error:
                    img = Properties.Resources.Error;
                    break;
                case MessageIcon.Question:
                    img = Properties.Resources.Question;
                    break;
                case MessageIcon.OK:
                    img = Properties.Resources.OK;
                    break;
            }

            return img;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // KeyPreview, set in InitializeComponent, lets the form see these keys before the
            // focused button does.
            switch (e.KeyValue)
            {
                //Enter key
                case 13:
                    // Button visibility tells which mode is showing, so Enter gives Yes in
                    // two-button mode and OK in one-button mode.
                    if (this.btnOK.Visible)
                    {
                        this.btnOK_Click(null, null);
                    }
                    else
                    {
                        this.btnYES_Click(null, null);
                    }

                    break;
                //Escape key
                case 27:
                    if (this.btnNo.Visible)
                    {
                        this.btnNo_Click(null, null);
                    }
                    break;
            }
        }

        #endregion

        private void btnNo_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and the value becomes what
            // ShowDialog returns.
            DialogResult = DialogResult.No;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK yields Yes, not OK, and OK comes only from btnYES.
            DialogResult = DialogResult.Yes;
        }

        private void btnYES_Click(object sender, EventArgs e)
        {
            // Reached by a click in one-button mode, or by Enter when btnOK is hidden.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and texts come from the form's resource file through ApplyResources.
        /// ControlBox false removes the title-bar buttons, and KeyPreview true is what lets
        /// OnKeyDown handle Enter and Escape.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageBoxEx));
            this.picImg = new PictureBox();
            this.btnYES = new ButtonEx();
            this.btnNo = new ButtonEx();
            this.btnOK = new ButtonEx();
            this.lblMsg = new Label();
            this.SuspendLayout();
            // 
            // picImg
            // 
            resources.ApplyResources(this.picImg, "picImg");
            this.picImg.Name = "picImg";
            // 
            // btnYES
            // 
            this.btnYES.BackColor = Color.Transparent;
            resources.ApplyResources(this.btnYES, "btnYES");
            this.btnYES.Name = "btnYES";
            this.btnYES.Click += new EventHandler(this.btnYES_Click);
            // 
            // btnNo
            // 
            this.btnNo.BackColor = Color.Transparent;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // MessageBoxEx
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnYES);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picImg);
            this.KeyPreview = true;
            this.Name = "MessageBoxEx";
            this.ResumeLayout(false);
        }
    }
}
