/*
 * Dialog that shows how many units of one barcode have been counted for a given check number and
 * position. The caller sets strCheckID and strPositionID before showing it, and Load copies them
 * into labels whose captions come from ExportStr. A barcode can be typed and confirmed with Enter
 * or the OK link, or scanned with F20. Each path ends in KeyDownOK, which resolves the barcode
 * according to the configuration, asks CheckDetail.GetGoodsQty for the count and displays it.
 * Escape or the R link cancels the dialog, and F17 sets the shared end flags and closes it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using DBEntity = ZenraNo.DataBusiness;
using DBAccess = ZenraNo.DBAccess;
using ZenbeNia.Device;
using ZenbeNia.Device.Scan;
using ZenbeNia.Utility;
using ZenraNo.Config;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using CustomEnum = ZenraNo.CustomEnum;

namespace ZenraNo.UI.Scan
{
	/// <summary>
	/// FrmQueryGoods 的摘要说明。
	/// </summary>
	public class FrmQueryGoods : System.Windows.Forms.Form
	{

		#region Declaration
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Must be set before the form loads, because Load copies it into lbCheckID and KeyDownOK
		/// passes it to the query.
		/// </summary>
		public string strCheckID=String.Empty;      //盘点单号
		public string strPositionID=String.Empty;   //货位

		private System.Windows.Forms.LinkLabel lbCancel;
		private System.Windows.Forms.LinkLabel lbOK;
		private System.Windows.Forms.TextBox tbBarcode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbPositionID;
		private System.Windows.Forms.Label lbCheckID;
		private System.Windows.Forms.Label lbPosition;
		private System.Windows.Forms.Label lbCheckNO;
		private System.Windows.Forms.Label lbQty;
		private System.Windows.Forms.Label lbGoodsQty;
		private System.Windows.Forms.Label lbBar;

		/// <summary>
		/// Holds the last barcode queried, exactly as entered rather than after internal or
		/// external mapping.
		/// </summary>
		public string strBar=String.Empty;
		#endregion

		#region Method
		public FrmQueryGoods()
		{
			InitializeComponent();
		}


	
		private void HelpF1()
		{
			StringBuilder strTemp =new StringBuilder();
			strTemp.Append("按键说明：");
			strTemp.Append("\r");

			strTemp.Append("    【OK】：确定输入的条码;");
			strTemp.Append("\r");


			strTemp.Append("    【R】：返回;");
			strTemp.Append("\r");

			FrmHelp help = FrmHelp.GetInstance("单个商品查询系统帮助",strTemp.ToString()); 
			help.ShowDialog();
		}




		private void KeyDownF17()
		{
			GlobalRunConfig.GetInstance().iIsF17 = 1;
			FrmLogin.iIsF17=1;
			this.Close();
		}





		private void lbCancel_Click(object sender, EventArgs e)
		{
		
			// Setting DialogResult on a form shown modally closes it with Cancel.
			this.DialogResult = DialogResult.Cancel;
		}

		private void FrmQueryGoods_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // KeyPreview is true, so these keys reach the form even while the barcode box has
            // focus.
            switch (e.KeyValue)
            {
                case (int)Keys.Escape:
                    {
                        this.lbCancel_Click(null, null);
                    }
                    break;
                case (int)Keys.Enter:
                    {
                        // Whitespace-only input is rejected here. Scanned input is filtered
                        // separately in Scan.
                        if (this.tbBarcode.Text.Trim().Length < 1)
                        {
                             MessageDialog.Instance.ShowErrorsDialog("提示", "条码输入不能为空");
                             return;
                        }
                        this.KeyDownOK();
                    }
                    break;
                 case (int)Keys.F20:
                    {
                        this.Scan();
                    }break;
                case (int)Keys.F1:
			        {
				        HelpF1();
				
			        }
			        break;
                case (int)Keys.F17:
			        {
				        KeyDownF17();
			        }
			    break;
                default:
			        break;
            }  
	
	
		}


		private void KeyDownOK()
		{
			int iQty=0;
		
			DBEntity.CheckDetail check = new ZenraNo.DataBusiness.CheckDetail();
			
			check.ent.strShopID = ConfigLogic.Instance.Param.ShopID;
			check.ent.strCheckID = this.strCheckID;
			check.ent.strPositionID = this.strPositionID;
			//条码验证
			if (GlobalRunConfig.GetInstance().iBarVerifyWay==(int)CustomEnum.BarVerify.doubleBar)
			{
				DBEntity.GdInfo goods = new ZenraNo.DataBusiness.GdInfo();
				goods.ent.strGdCode = this.tbBarcode.Text;
				int rowCount=0;
				goods.GetDateByBar(ref rowCount);
				// No matching goods row ends the query, and the text stays in the box for
				// correction.
				if (rowCount < 1)
				{
					MessageDialog.Instance.ShowInfoDialog("警告", "无此条码!");
                    lbBar.Text=string.Format("条码：",strBar );
					return;
				}

				// For example, in InternalBar mode a record with a non-empty code supplies that
				// code. If the field for the configured mode is empty, the typed text is used
				// instead.
				if ( GlobalRunConfig.GetInstance().iBarOutIn == (int)CustomEnum.BarOutIn.InternalBar && goods.ent.strGdCode.Length > 0)    //使用内部条码
				{
					check.ent.strGdBar = goods.ent.strGdCode;
				}
				else if ( GlobalRunConfig.GetInstance().iBarOutIn == (int)CustomEnum.BarOutIn.OutBar && goods.ent.strGdBarcode.Length > 0)
				{
					check.ent.strGdBar = goods.ent.strGdBarcode;
				}
				else
				{
					check.ent.strGdBar = this.tbBarcode.Text;
				}
			}
			else
			{
				check.ent.strGdBar = this.tbBarcode.Text;
			}

			// strBar keeps the typed text, not the mapped value. The box is cleared before the
			// query so the next entry starts empty.
			strBar=this.tbBarcode.Text;
			this.lbBar.Text=string.Format ("条码：{0}",strBar );

			this.tbBarcode.Text = string.Empty;
			// The count is looked up using the shop, check, position and bar values set on
			// check.ent above.
			check.GetGoodsQty(ref iQty);
			this.lbGoodsQty.Text  = iQty.ToString ();
		}

		/// <summary>
		/// 扫描的功能实现
		/// </summary>
		private void Scan()
		{	
			//扫描数据
			string strBarcode;
			strBarcode = Scanner.StartScan();
			// An empty or whitespace-only scan returns quietly, with no sound and no query.
			if (strBarcode.Trim().Length < 1)
				return;

            //成功扫描发声提示
			if( ConfigLogic.Instance.Param.PDAVersion.Equals("27"))
			{
				SoundPlay.SpScanReminder( 0);
			}
			else if(ConfigLogic.Instance.Param.ScanSoundType.Equals("0") || ConfigLogic.Instance.Param.ScanSoundType.Equals("-1") )
			{
				if(ConfigLogic.Instance.Param.ScanSound.Equals("标准系统声音"))
				{
					SoundPlay.Play(ZenbeNia.Device.SoundType.ScanSucceed);
				}
				else
				{
					string strPath =Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
					strPath =strPath + @"\声音文件\" + ConfigLogic.Instance.Param.ScanSound ;
					SoundPlay.Play(strPath);
				}
                
			}
			else
			{
				SoundPlay.SpScanReminder( 0);
			}

			// The scan is normalized before querying, so " ab12 " becomes "AB12".
			this.tbBarcode.Text = strBarcode.Trim().ToUpper();
			KeyDownOK();


		}
		#endregion

		#region Events
		private void FrmQueryGoods_Load(object sender, EventArgs e)
		{
			// Centers the dialog in the working area. For example, a working area 240 wide and a
			// form 218 wide give x = (240-218)/2 = 11.
			this.Location = new Point((SystemInformation.WorkingArea.Width - this.Width) / 2,
				(SystemInformation.WorkingArea.Height - this.Height) / 2);

			// ExportStr needs at least three comma-separated parts, or indexing throws. For
			// example, "a,No,Pos" gives the captions "No:" and "Pos:".
			this.lbCheckNO.Text = ConfigLogic.Instance.Param.ExportStr.Split(new char[]{','})[1] + ":" ;
			this.lbPosition.Text  =ConfigLogic.Instance.Param.ExportStr.Split(new char[]{','})[2]  + ":" ;
		
			this.lbCheckID.Text=this.strCheckID;
			this.lbPositionID.Text=this.strPositionID ;
		}

		private void lbOK_Click(object sender, System.EventArgs e)
		{
			// Same empty-input check as the Enter key path, so both confirmations reject blank
			// text the same way.
			if (this.tbBarcode.Text.Trim().Length < 1)
			{
				MessageDialog.Instance.ShowErrorsDialog("提示", "条码输入不能为空");
				return;
			}
			this.KeyDownOK();
		}
		#endregion 

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbCancel = new System.Windows.Forms.LinkLabel();
            this.lbOK = new System.Windows.Forms.LinkLabel();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbPositionID = new System.Windows.Forms.Label();
            this.lbCheckID = new System.Windows.Forms.Label();
            this.lbPosition = new System.Windows.Forms.Label();
            this.lbCheckNO = new System.Windows.Forms.Label();
            this.lbQty = new System.Windows.Forms.Label();
            this.lbGoodsQty = new System.Windows.Forms.Label();
            this.lbBar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbCancel
            // 
            this.lbCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbCancel.ForeColor = System.Drawing.Color.White;
            this.lbCancel.Location = new System.Drawing.Point(146, 116);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(57, 24);
            this.lbCancel.TabIndex = 5;
            this.lbCancel.Text = "R取消";
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lbOK
            // 
            this.lbOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(24, 117);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(70, 24);
            this.lbOK.TabIndex = 4;
            this.lbOK.Text = "OK确定";
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(38, 32);
            this.tbBarcode.MaxLength = 36;
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(170, 23);
            this.tbBarcode.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(5, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 18);
            this.label3.Text = "条码：";
            // 
            // lbPositionID
            // 
            this.lbPositionID.ForeColor = System.Drawing.Color.White;
            this.lbPositionID.Location = new System.Drawing.Point(136, 11);
            this.lbPositionID.Name = "lbPositionID";
            this.lbPositionID.Size = new System.Drawing.Size(80, 13);
            // 
            // lbCheckID
            // 
            this.lbCheckID.ForeColor = System.Drawing.Color.White;
            this.lbCheckID.Location = new System.Drawing.Point(38, 11);
            this.lbCheckID.Name = "lbCheckID";
            this.lbCheckID.Size = new System.Drawing.Size(78, 13);
            // 
            // lbPosition
            // 
            this.lbPosition.ForeColor = System.Drawing.Color.White;
            this.lbPosition.Location = new System.Drawing.Point(104, 11);
            this.lbPosition.Name = "lbPosition";
            this.lbPosition.Size = new System.Drawing.Size(39, 19);
            this.lbPosition.Text = "货位:";
            // 
            // lbCheckNO
            // 
            this.lbCheckNO.ForeColor = System.Drawing.Color.White;
            this.lbCheckNO.Location = new System.Drawing.Point(5, 11);
            this.lbCheckNO.Name = "lbCheckNO";
            this.lbCheckNO.Size = new System.Drawing.Size(49, 19);
            this.lbCheckNO.Text = "编号:";
            // 
            // lbQty
            // 
            this.lbQty.ForeColor = System.Drawing.Color.DarkOrange;
            this.lbQty.Location = new System.Drawing.Point(5, 87);
            this.lbQty.Name = "lbQty";
            this.lbQty.Size = new System.Drawing.Size(85, 19);
            this.lbQty.Text = "已盘数量：";
            // 
            // lbGoodsQty
            // 
            this.lbGoodsQty.ForeColor = System.Drawing.Color.DarkOrange;
            this.lbGoodsQty.Location = new System.Drawing.Point(72, 87);
            this.lbGoodsQty.Name = "lbGoodsQty";
            this.lbGoodsQty.Size = new System.Drawing.Size(129, 14);
            // 
            // lbBar
            // 
            this.lbBar.ForeColor = System.Drawing.Color.White;
            this.lbBar.Location = new System.Drawing.Point(5, 63);
            this.lbBar.Name = "lbBar";
            this.lbBar.Size = new System.Drawing.Size(194, 20);
            this.lbBar.Text = "条码：";
            // 
            // FrmQueryGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(100, 100, 156);
            this.ClientSize = new System.Drawing.Size(218, 141);
            this.ControlBox = false;
            this.Controls.Add(this.lbGoodsQty);
            this.Controls.Add(this.lbPositionID);
            this.Controls.Add(this.lbBar);
            this.Controls.Add(this.tbBarcode);
            this.Controls.Add(this.lbPosition);
            this.Controls.Add(this.lbCheckID);
            this.Controls.Add(this.lbQty);
            this.Controls.Add(this.lbCheckNO);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbCancel);
            this.Controls.Add(this.lbOK);
            this.KeyPreview = true;
            this.Name = "FrmQueryGoods";
            this.Text = "单个商品查询";
            this.Load += new System.EventHandler(this.FrmQueryGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryGoods_KeyDown);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
