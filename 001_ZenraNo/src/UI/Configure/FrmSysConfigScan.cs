/*
 * Lets the user view and edit scanner settings on a small tabbed form and save them one page at a
 * time. OnLoad copies values from the GlobalRunConfig singleton and ConfigLogic into the controls.
 * The change handlers then show, hide, enable or zero the inputs tied to each choice. KeyDownOK,
 * reached by the OK key or the toolbar button, saves only the selected tab: it validates, writes
 * the values back into GlobalRunConfig and the matching VerifyWay, LengthSet, BarSplitSet or
 * ConfigLogic store, and then persists. Combo indices are stored directly, with an offset, or
 * flipped with (index + 1) % 2, and OnLoad applies the inverse of each mapping.
 */
namespace ZenraNo.UI.Configure
{
	using ZenbeNia.ControlLib;
	using ZenbeNia.Utility;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using ZenraNo.Config;
	using ZenraNo.DataBusiness;
	using ZenraNo.DataUtility;
	
	/// <summary>
	/// Settings form built on BasicForm, whose key hooks (F1, F17, OK) are overridden below; the
	/// toolbar and title controls used in InitializeComponent come from that base.
	/// </summary>
	public class FrmSysConfigScan : BasicForm
	{
		/// <summary>
		/// Holds designer components so that Dispose can release them with the form.
		/// </summary>
		private IContainer components = null;
		
		private TabControl tabScanConfig;
		
		private TabPage tabPage1;
		
		private TabPage tabPage2;
		
		private TabPage tabPage3;
		
		private Label label4;
		
		private Label lbScanDis;
		
		private Label label2;
		
		private Label label1;
		
		private Label label7;
		
		private Label label6;
		
		private Label label5;
		
		private RadioButton rbHMSep;
		
		private RadioButton rbKSMSep;
		
		private RadioButton rbHMLen;
		
		private RadioButton rbUnhandle;
		
		private RadioButton rbKSMLen;
		
		private ComboBox cbQtyInput;
		
		private ComboBox cbScanDisplayWay;
		
		private ComboBox cbOnlyBar;
		
		private ComboBox cbVerifyWay;
		
		private ComboBox cblenResWay;
		
		private Label label9;
		
		private Label label8;
		
		private NumericUpDown nuSmall;
		
		private NumericUpDown nuBig;
		
		private NumericUpDown nuLen4;
		
		private NumericUpDown nuLen3;
		
		private NumericUpDown nuLen2;
		
		private NumericUpDown nuLen1;
		
		private Button btnHMSepCF;
		
		private Button btnKSMSepCF;
		
		private Button btnHMLenCF;
		
		private Button btnKSMLenCF;
		
		private ComboBox cbCutLen;
		
		private Label lbReCut;
		
		private Label lbInOut;
		
		private ComboBox cbOutIn;
		
		private NumericUpDown nuDisplayRows;
		
		private Label lbRows;
		
		private NumericUpDown nuLen5;
		
		private NumericUpDown nuLen6;
		
		private NumericUpDown nuCutLen;
		
		private Label lbCurLen;
		
		private TabPage tabPage4;
		
		private ComboBox cbDelManage;
		
		private ComboBox cbQueryManage;
		
		private Label label13;
		
		private Label label14;
		
		public FrmSysConfigScan()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Raises the shared F17 flag in both the global config and FrmLogin before closing, so
		/// that any parent form checking iIsF17 after its modal call can close in turn.
		/// </summary>
		protected override void KeyDownF17()
		{
			GlobalRunConfig.GetInstance().iIsF17 = 1;
			FrmLogin.iIsF17 = 1;
			base.Close();
			base.KeyDownF17();
		}

		/// <summary>
		/// Builds the key help text with "\r" between lines and shows it in a modal help dialog.
		/// </summary>
		protected override void HelpF1()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("按键说明：");
			stringBuilder.Append("\r");
			stringBuilder.Append("    【OK】：保存(只保存当前显示页面的配置);");
			stringBuilder.Append("\r");
			stringBuilder.Append("    【R】：返回;");
			stringBuilder.Append("\r");
			FrmHelp.GetInstance("参数配置系统帮助", stringBuilder.ToString()).ShowDialog();
		}
		

		/// <summary>
		/// Saves only the tab that is currently selected, after a Yes confirmation. Each VerifyWay
		/// entry is found by the tens digit of its iItem, which encodes both the setting and its
		/// value. For example, iItem / 10 == 1 matches 10 through 19, so cbVerifyWay index 2 is
		/// stored as 12 and is found again on the next save.
		/// </summary>
		protected override void KeyDownOK()
		{
			DialogResult dialogResult;
			if (this.tabScanConfig.SelectedIndex == 0)
			{
				dialogResult = MessageDialog.Instance.ShowQuentionDialog("提示", "确定要保存当前页的扫描设置吗？");
				if (dialogResult == DialogResult.Yes)
				{
					try
					{
						int displayRows = (int)this.nuDisplayRows.Value;
						if (displayRows < 1)
						{
							MessageDialog.Instance.ShowErrorsDialog("警告", "显示行数不能小于1,请确认检查。");
							return;
						}
						else
						{
							// Verify way is stored as the raw combo index (0 to 2), with no flip.
							GlobalRunConfig.GetInstance().iBarVerifyWay = this.cbVerifyWay.SelectedIndex;
							VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 10 == 1).iItem = 10 + this.cbVerifyWay.SelectedIndex;
							// (index + 1) % 2 swaps 0 and 1: the first item "启用" (index 0) becomes
							// 1 and index 1 becomes 0. OnLoad applies the same formula to map the
							// value back.
							GlobalRunConfig.GetInstance().iSingleBarVerify = (this.cbOnlyBar.SelectedIndex + 1) % 2;
							VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 20 == 1).iItem = 20 + (this.cbOnlyBar.SelectedIndex + 1) % 2;
							GlobalRunConfig.GetInstance().iScanDisplayWay = (this.cbScanDisplayWay.SelectedIndex + 1) % 2;
							GlobalRunConfig.GetInstance().iDisplayRows = (int)this.nuDisplayRows.Value;
							VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 30 == 1).iItem = 30 + (this.cbScanDisplayWay.SelectedIndex + 1) % 2;
							// The row count is kept as text on the same 30-range entry that holds
							// the display way.
							VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 30 == 1).strValue = this.nuDisplayRows.Value.ToString();
							GlobalRunConfig.GetInstance().iScanInputQty = (this.cbQtyInput.SelectedIndex + 1) % 2;
							VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 40 == 1).iItem = 40 + (this.cbQtyInput.SelectedIndex + 1) % 2;
							GlobalRunConfig.GetInstance().iBarOutIn = (this.cbOutIn.SelectedIndex + 1) % 2;
							VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 60 == 1).iItem = 60 + (this.cbOutIn.SelectedIndex + 1) % 2;
							int updateResult = 0;
							// UpdateInUsage gets the tab index (0 here); the success message
							// appears only when it returns 1, and any other value is silent.
							updateResult = VerifyWay.GetInstance().UpdateInUsage(this.tabScanConfig.SelectedIndex);
							if (updateResult == 1)
							{
								MessageDialog.Instance.ShowInfoDialog("提示", "保存该页配置成功。");
							}
						}
					}
					catch (Exception exception)
					{
						// Any exception in this page's save is only written to the log; the user
						// sees no message.
						Log.WriteLog("FrmSysConfigScan KeyDownOK", exception.Message);
					}
				}
			}
			else if (this.tabScanConfig.SelectedIndex == 1)
			{
				if (MessageDialog.Instance.ShowQuentionDialog("提示", "确定要保存当前页的扫描设置吗？") != DialogResult.No)
				{
					// Trim way is the raw cbCutLen index: 0 means no trimming, 1 and 2 cut digits,
					// 3 and 4 keep digits.
					GlobalRunConfig.GetInstance().iCurTailWay = this.cbCutLen.SelectedIndex;
					GlobalRunConfig.GetInstance().iCurTailLen = (int)this.nuCutLen.Value;
					// Any trim choice other than 0 is rejected when the length is 0.
					if (GlobalRunConfig.GetInstance().iCurTailWay != 0 && GlobalRunConfig.GetInstance().iCurTailLen < 1)
					{
						MessageDialog.Instance.ShowErrorsDialog("警告", "选择了截取长度，截取长度必须大于0,请确认检查。");
						return;
					}
					else
					{
						// Trim way is encoded as 50 + index, and the digit count goes into
						// strValue of the same entry.
						VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 50 == 1).iItem = 50 + this.cbCutLen.SelectedIndex;
						VerifyWay.GetInstance().listVeri.Find((VerifyWayEntity en) => en.iItem / 50 == 1).strValue = ((int)this.nuCutLen.Value).ToString();
						VerifyWay.GetInstance().UpdateInUsage(this.tabScanConfig.SelectedIndex);
						LengthSet lengthSet = new LengthSet();
						// Chained assignment writes the mode to both the global entity and the new
						// LengthSet entity. cblenResWay index 0, 1, 2 becomes iItem 1, 2, 3.
						GlobalRunConfig.GetInstance().lengthSetEngtity.iItem = lengthSet.ent.iItem = this.cblenResWay.SelectedIndex + 1;
						if (this.cblenResWay.SelectedIndex == 1)
						{
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1 = lengthSet.ent.iLen1 = (int)this.nuLen1.Value;
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2 = lengthSet.ent.iLen2 = (int)this.nuLen2.Value;
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3 = lengthSet.ent.iLen3 = (int)this.nuLen3.Value;
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4 = lengthSet.ent.iLen4 = (int)this.nuLen4.Value;
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5 = lengthSet.ent.iLen5 = (int)this.nuLen5.Value;
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6 = lengthSet.ent.iLen6 = (int)this.nuLen6.Value;
							// Each length control is limited to 0 through 42, so a sum below 1
							// means all six are zero. For example, 0, 0, 8, 0, 0, 0 passes.
							if (((((GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1 + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2) + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3) + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4) + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5) + GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6 < 1)
							{
								MessageDialog.Instance.ShowErrorsDialog("警告", "所有长度不能同时都为零，这样会无法进行扫描,请确认检查。");
								return;
							}
						}
						else if (this.cblenResWay.SelectedIndex == 2)
						{
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin = lengthSet.ent.iLenMin = (int)this.nuSmall.Value;
							GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax = lengthSet.ent.iLenMax = (int)this.nuBig.Value;
							// Range mode rejects a minimum above the maximum, for example 10 and
							// 6. Equal values pass unless both are 0.
							if (GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin > GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax)
							{
								MessageDialog.Instance.ShowErrorsDialog("警告", "小值不能大于大值，这样会无法进行扫描,请确认检查。");
								return;
							}
							if (GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin == GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax && GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin == 0)
							{
								MessageDialog.Instance.ShowErrorsDialog("警告", "小值和大值不能同时为0，这样会无法进行扫描,请确认检查。");
								return;
							}
						}
						int updateResult = 0;
						// LengthSet persistence decides the success message. Index 0 saves only
						// the mode, without any length values.
						updateResult = lengthSet.UpdateInUsage();
						if (updateResult == 1)
						{
							MessageDialog.Instance.ShowInfoDialog("提示", "保存该页配置成功。");
						}
					}
				}
				else
				{
					return;
				}
			}
			else if (this.tabScanConfig.SelectedIndex == 2)
			{
				if (MessageDialog.Instance.ShowQuentionDialog("提示", "确定要保存当前页的扫描设置吗？") != DialogResult.No)
				{
					// Stays 0 unless the update below runs and returns 1, so it also decides
					// whether the success message appears.
					int splitResult = 0;
					BarSplitSet barSplitSet = new BarSplitSet();
					if (this.rbUnhandle.Checked)
					{
						// Value 5 matches the "no split" case that OnLoad maps back to rbUnhandle.
						GlobalRunConfig.GetInstance().barSplitSet.iItem = barSplitSet.entLen.iItem = 5;
						splitResult = barSplitSet.UpdateInUsage();
					}
					if (splitResult == 1)
					{
						MessageDialog.Instance.ShowInfoDialog("提示", "保存该页配置成功。");
					}
				}
				else
				{
					return;
				}
			}
			else if (this.tabScanConfig.SelectedIndex == 3)
			{
				// Export and delete choices are saved as index strings. OnLoad parses them back
				// with Convert.ToInt32 to select the same item.
				ConfigLogic.Instance.Param.ExportType = this.cbQueryManage.SelectedIndex.ToString();
				ConfigLogic.Instance.Param.DeleteType = this.cbDelManage.SelectedIndex.ToString();
				ConfigLogic.Instance.SaveConfig();
				MessageDialog.Instance.ShowInfoDialog("提示", "配置保存成功。");
			}
			// Reached after a save attempt, and also after the user declines on the first page.
			// The validation failures and the explicit returns in the later branches skip it.
			base.KeyDownOK();
		}

		/// <summary>
		/// Fills the export and delete combos from the comma-separated ExportStr, using only fields
		/// 1 and 2. ExportStr needs at least three fields, or the indexing throws. With "x,y,z",
		/// the items are "按y导出" and "按y,z导出", and the delete combo gets the same two forms. The
		/// item order must match the indices stored in ExportType and DeleteType.
		/// </summary>
		private void InitCombos()
		{
			this.cbQueryManage.Items.Add(string.Format("按{0}导出", ConfigLogic.Instance.Param.ExportStr.Split(new char[]
			{
				','
			})[1]));
			ComboBox.ObjectCollection items = this.cbQueryManage.Items;
			string format = "按{0},{1}导出";
			string[] exportParts = ConfigLogic.Instance.Param.ExportStr.Split(new char[]
			{
				','
			});
			items.Add(string.Format(format, exportParts[1], ConfigLogic.Instance.Param.ExportStr.Split(new char[]
			{
				','
			})[2]));
			this.cbDelManage.Items.Add(string.Format("按{0}删除", ConfigLogic.Instance.Param.ExportStr.Split(new char[]
			{
				','
			})[1]));
			ComboBox.ObjectCollection items2 = this.cbDelManage.Items;
			string format2 = "按{0},{1}删除";
			string[] deleteParts = ConfigLogic.Instance.Param.ExportStr.Split(new char[]
			{
				','
			});
			items2.Add(string.Format(format2, deleteParts[1], ConfigLogic.Instance.Param.ExportStr.Split(new char[]
			{
				','
			})[2]));
		}

		protected override void OnLoad(EventArgs e)
		{
			// Removes the fourth page from the tab strip before the base load runs; its combos are
			// still filled and selected below.
			this.tabScanConfig.TabPages.RemoveAt(3);
			base.OnLoad(e);
			// Must run before cbQueryManage and cbDelManage get their SelectedIndex, since an
			// index beyond the item count throws.
			this.InitCombos();
			base.SuspendLayout();
			AutoResolution.Resolution(base.Controls);
			base.ResumeLayout();
			this.tabScanConfig.SelectedIndex = 0;
			Cursor.Current = Cursors.WaitCursor;
			// Setting SelectedIndex on cbCutLen and cblenResWay fires their change handlers, which
			// already adjust visibility and load values. The explicit branches below repeat that
			// work for the stored values.
			this.cbVerifyWay.SelectedIndex = GlobalRunConfig.GetInstance().iBarVerifyWay;
			this.cbOnlyBar.SelectedIndex = (GlobalRunConfig.GetInstance().iSingleBarVerify + 1) % 2;
			this.cbQtyInput.SelectedIndex = (GlobalRunConfig.GetInstance().iScanInputQty + 1) % 2;
			this.cbScanDisplayWay.SelectedIndex = (GlobalRunConfig.GetInstance().iScanDisplayWay + 1) % 2;
			this.cbOutIn.SelectedIndex = (GlobalRunConfig.GetInstance().iBarOutIn + 1) % 2;
			this.cbCutLen.SelectedIndex = GlobalRunConfig.GetInstance().iCurTailWay;
			// A NumericUpDown throws when given a value outside its Minimum to Maximum range: 0 to
			// 42 for the lengths and 5 to 10000 for the row count. Stored values outside those
			// ranges therefore fail here.
			this.nuCutLen.Value = (decimal)GlobalRunConfig.GetInstance().iCurTailLen;
			this.nuDisplayRows.Value = GlobalRunConfig.GetInstance().iDisplayRows;
			this.cbQueryManage.SelectedIndex = Convert.ToInt32(ConfigLogic.Instance.Param.ExportType);
			this.cbDelManage.SelectedIndex = Convert.ToInt32(ConfigLogic.Instance.Param.DeleteType);
			if (GlobalRunConfig.GetInstance().iCurTailWay == 0)
			{
				// With no trimming, the field is zeroed and hidden, so a later save of this page
				// stores length 0.
				this.nuCutLen.Value = 0m;
				this.nuCutLen.Enabled = false;
				this.nuCutLen.Visible = false;
				this.lbCurLen.Enabled = false;
				this.lbCurLen.Visible = false;
			}
			else if (GlobalRunConfig.GetInstance().iCurTailWay == 1 || GlobalRunConfig.GetInstance().iCurTailWay == 2)
			{
				this.nuCutLen.Value = GlobalRunConfig.GetInstance().iCurTailLen;
				this.nuCutLen.Enabled = true;
				this.nuCutLen.Visible = true;
				this.lbCurLen.Enabled = true;
				this.lbCurLen.Visible = true;
				this.lbCurLen.Text = "截取位数";
			}
			else if (GlobalRunConfig.GetInstance().iCurTailWay == 3 || GlobalRunConfig.GetInstance().iCurTailWay == 4)
			{
				this.nuCutLen.Value = GlobalRunConfig.GetInstance().iCurTailLen;
				this.nuCutLen.Enabled = true;
				this.nuCutLen.Visible = true;
				this.lbCurLen.Enabled = true;
				this.lbCurLen.Visible = true;
				this.lbCurLen.Text = "保留位数";
			}
			// Stored mode 1 to 3 maps back to combo index 0 to 2, the inverse of the +1 applied on
			// save.
			this.cblenResWay.SelectedIndex = GlobalRunConfig.GetInstance().lengthSetEngtity.iItem - 1;
			if (GlobalRunConfig.GetInstance().lengthSetEngtity.iItem - 1 == 1)
			{
				this.nuLen1.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1;
				this.nuLen2.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2;
				this.nuLen3.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3;
				this.nuLen4.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4;
				this.nuLen5.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5;
				this.nuLen6.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6;
			}
			else if (GlobalRunConfig.GetInstance().lengthSetEngtity.iItem - 1 == 2)
			{
				this.nuSmall.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin;
				this.nuBig.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax;
			}
			// Stored split modes 1 to 5 each select one radio button and enable only its own "..."
			// button. Any other value leaves no button checked, and the buttons keep their
			// designer state.
			if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 1)
			{
				this.rbKSMLen.Checked = true;
				this.btnKSMLenCF.Enabled = true;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = false;
			}
			else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 2)
			{
				this.rbHMLen.Checked = true;
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = true;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = false;
			}
			else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 3)
			{
				this.rbKSMSep.Checked = true;
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = true;
				this.btnHMSepCF.Enabled = false;
			}
			else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 4)
			{
				this.rbHMSep.Checked = true;
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = true;
			}
			else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 5)
			{
				this.rbUnhandle.Checked = true;
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = false;
			}
			// Rank 0 loses the split page and the code-type and row-count inputs. The hidden
			// controls still hold their loaded values, so saving the first page writes those
			// values back unchanged.
			if (GlobalRunConfig.GetInstance().iRightLevel == 0)
			{
				this.tabScanConfig.TabPages.RemoveAt(2);
				this.lbInOut.Visible = false;
				this.lbRows.Visible = false;
				this.cbOutIn.Visible = false;
				this.nuDisplayRows.Visible = false;
				this.lbReCut.Visible = true;
				this.cbCutLen.Visible = true;
			}
			Cursor.Current = Cursors.Default;
			// Reset after the page removals so that the first remaining page is shown.
			this.tabScanConfig.SelectedIndex = 0;
		}

		/// <summary>
		/// Adds nothing beyond the base delayed-load behaviour.
		/// </summary>
		protected override void DelayLoad()
		{
			base.DelayLoad();
		}

		/// <summary>
		/// Opens the length-split dialog with iIndex 0 and waits for it. If F17 was pressed
		/// meanwhile, the shared flag closes this form too.
		/// </summary>
		private void btnKSMLenCF_Click(object sender, EventArgs e)
		{
			new FrmSysConfigBarSplitLen
			{
				iIndex = 0
			}.ShowDialog();
			if (GlobalRunConfig.GetInstance().iIsF17 == 1)
			{
				base.Close();
			}
		}

		/// <summary>
		/// Same as the handler above but with iIndex 1; it is wired to btnHMLenCF in
		/// InitializeComponent.
		/// </summary>
		private void btnHCLenCF_Click(object sender, EventArgs e)
		{
			new FrmSysConfigBarSplitLen
			{
				iIndex = 1
			}.ShowDialog();
			if (GlobalRunConfig.GetInstance().iIsF17 == 1)
			{
				base.Close();
			}
		}

		/// <summary>
		/// Opens the separator-split dialog with iIndex 0 and closes this form if the F17 flag was
		/// raised while it was open.
		/// </summary>
		private void btnKSMSepCF_Click(object sender, EventArgs e)
		{
			new FrmSysConfigBarSplitSep
			{
				iIndex = 0
			}.ShowDialog();
			if (GlobalRunConfig.GetInstance().iIsF17 == 1)
			{
				base.Close();
			}
		}

		/// <summary>
		/// Separator-split dialog with iIndex 1, followed by the same F17 check.
		/// </summary>
		private void btnHMSepCF_Click(object sender, EventArgs e)
		{
			new FrmSysConfigBarSplitSep
			{
				iIndex = 1
			}.ShowDialog();
			if (GlobalRunConfig.GetInstance().iIsF17 == 1)
			{
				base.Close();
			}
		}

		/// <summary>
		/// Hides the length input for index 0. Indices 1 and 2 label it as a count to cut, and
		/// indices 3 and 4 as a count to keep, matching the item texts. Hiding does not clear the
		/// value.
		/// </summary>
		private void cbCutLen_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbCutLen.SelectedIndex == 0)
			{
				this.nuCutLen.Enabled = false;
				this.nuCutLen.Visible = false;
				this.lbCurLen.Enabled = false;
				this.lbCurLen.Visible = false;
				return;
			}
			if (this.cbCutLen.SelectedIndex == 1 || this.cbCutLen.SelectedIndex == 2)
			{
				this.nuCutLen.Enabled = true;
				this.nuCutLen.Visible = true;
				this.lbCurLen.Enabled = true;
				this.lbCurLen.Visible = true;
				this.lbCurLen.Text = "截取位数";
				return;
			}
			if (this.cbCutLen.SelectedIndex == 3 || this.cbCutLen.SelectedIndex == 4)
			{
				this.nuCutLen.Enabled = true;
				this.nuCutLen.Visible = true;
				this.lbCurLen.Enabled = true;
				this.lbCurLen.Visible = true;
				this.lbCurLen.Text = "保留位数";
			}
		}

		/// <summary>
		/// Enables only the inputs of the chosen mode and zeroes the others, so each saved mode
		/// carries values for its own fields only. Switching into a mode reloads its fields from
		/// the global entity, which discards unsaved edits.
		/// </summary>
		private void cblenResWay_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cblenResWay.SelectedIndex == 0)
			{
				this.nuLen1.Enabled = false;
				this.nuLen2.Enabled = false;
				this.nuLen3.Enabled = false;
				this.nuLen4.Enabled = false;
				this.nuLen5.Enabled = false;
				this.nuLen6.Enabled = false;
				this.nuSmall.Enabled = false;
				this.nuBig.Enabled = false;
				this.nuSmall.Value = 0m;
				this.nuBig.Value = 0m;
				this.nuLen1.Value = 0m;
				this.nuLen2.Value = 0m;
				this.nuLen3.Value = 0m;
				this.nuLen4.Value = 0m;
				this.nuLen5.Value = 0m;
				this.nuLen6.Value = 0m;
				return;
			}
			if (this.cblenResWay.SelectedIndex == 1)
			{
				this.nuLen1.Enabled = true;
				this.nuLen2.Enabled = true;
				this.nuLen3.Enabled = true;
				this.nuLen4.Enabled = true;
				this.nuLen5.Enabled = true;
				this.nuLen6.Enabled = true;
				this.nuSmall.Enabled = false;
				this.nuBig.Enabled = false;
				this.nuSmall.Value = 0m;
				this.nuBig.Value = 0m;
				this.nuLen1.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen1;
				this.nuLen2.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen2;
				this.nuLen3.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen3;
				this.nuLen4.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen4;
				this.nuLen5.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen5;
				this.nuLen6.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLen6;
				return;
			}
			if (this.cblenResWay.SelectedIndex == 2)
			{
				this.nuLen1.Enabled = false;
				this.nuLen2.Enabled = false;
				this.nuLen3.Enabled = false;
				this.nuLen4.Enabled = false;
				this.nuLen5.Enabled = false;
				this.nuLen6.Enabled = false;
				this.nuSmall.Enabled = true;
				this.nuBig.Enabled = true;
				this.nuLen1.Value = 0m;
				this.nuLen2.Value = 0m;
				this.nuLen3.Value = 0m;
				this.nuLen4.Value = 0m;
				this.nuLen5.Value = 0m;
				this.nuLen6.Value = 0m;
				this.nuSmall.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMin;
				this.nuBig.Value = (decimal)GlobalRunConfig.GetInstance().lengthSetEngtity.iLenMax;
			}
		}

		/// <summary>
		/// Each radio handler acts only when its button becomes checked. The unchecking event of
		/// the previous button is ignored, so exactly one state is applied.
		/// </summary>
		private void rbUnhandle_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rbUnhandle.Checked)
			{
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = false;
			}
		}

		private void rbKSMLen_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rbKSMLen.Checked)
			{
				this.btnKSMLenCF.Enabled = true;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = false;
			}
		}

		private void rbHMLen_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rbHMLen.Checked)
			{
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = true;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = false;
			}
		}

		private void rbKSMSep_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rbKSMSep.Checked)
			{
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = true;
				this.btnHMSepCF.Enabled = false;
			}
		}

		private void rbHMSep_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rbHMSep.Checked)
			{
				this.btnKSMLenCF.Enabled = false;
				this.btnHMLenCF.Enabled = false;
				this.btnKSMSepCF.Enabled = false;
				this.btnHMSepCF.Enabled = true;
			}
		}

		/// <summary>
		/// Sends the toolbar OK button through the same save path as the OK key.
		/// </summary>
		private void tspOK_Click(object sender, EventArgs e)
		{
			this.KeyDownOK();
		}

		/// <summary>
		/// Releases the designer container when disposing, then defers to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout. It adds the four tab pages, fills the fixed combo item lists whose
		/// order defines the stored indices, sets the 0 to 42 limits on the length inputs and 5 to
		/// 10000 on rows, and wires the change and click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabScanConfig = new TabControl();
			this.tabPage1 = new TabPage();
			this.nuDisplayRows = new NumericUpDown();
			this.lbRows = new Label();
			this.cbOutIn = new ComboBox();
			this.lbInOut = new Label();
			this.cbQtyInput = new ComboBox();
			this.cbScanDisplayWay = new ComboBox();
			this.cbOnlyBar = new ComboBox();
			this.cbVerifyWay = new ComboBox();
			this.label4 = new Label();
			this.lbScanDis = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.tabPage2 = new TabPage();
			this.nuCutLen = new NumericUpDown();
			this.nuLen5 = new NumericUpDown();
			this.nuLen6 = new NumericUpDown();
			this.cbCutLen = new ComboBox();
			this.lbCurLen = new Label();
			this.lbReCut = new Label();
			this.nuSmall = new NumericUpDown();
			this.nuBig = new NumericUpDown();
			this.nuLen4 = new NumericUpDown();
			this.nuLen3 = new NumericUpDown();
			this.nuLen2 = new NumericUpDown();
			this.nuLen1 = new NumericUpDown();
			this.label9 = new Label();
			this.label8 = new Label();
			this.cblenResWay = new ComboBox();
			this.label7 = new Label();
			this.label6 = new Label();
			this.label5 = new Label();
			this.tabPage3 = new TabPage();
			this.btnHMSepCF = new Button();
			this.btnKSMSepCF = new Button();
			this.btnHMLenCF = new Button();
			this.btnKSMLenCF = new Button();
			this.rbHMSep = new RadioButton();
			this.rbKSMSep = new RadioButton();
			this.rbHMLen = new RadioButton();
			this.rbUnhandle = new RadioButton();
			this.rbKSMLen = new RadioButton();
			this.tabPage4 = new TabPage();
			this.cbDelManage = new ComboBox();
			this.cbQueryManage = new ComboBox();
			this.label13 = new Label();
			this.label14 = new Label();
			this.tspBottom.SuspendLayout();
			this.tspContent.SuspendLayout();
			this.tspTop.SuspendLayout();
			this.tabScanConfig.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			base.SuspendLayout();
			this.lblTopTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			this.lblTopTitle.Text = "参数配置";
			this.tspOK.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			this.tspOK.Text = "OK保存";
			this.tspOK.Click += new EventHandler(this.tspOK_Click);
			this.tspExit.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			this.tspContent.Controls.Add(this.tabScanConfig);
			this.picSignal.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			this.picBattery.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			this.topTime.Font = new Font("Arial", 9f, FontStyle.Bold);
			this.topTime.Text = "17:21";
			this.tabScanConfig.Controls.Add(this.tabPage1);
			this.tabScanConfig.Controls.Add(this.tabPage2);
			this.tabScanConfig.Controls.Add(this.tabPage3);
			this.tabScanConfig.Controls.Add(this.tabPage4);
			this.tabScanConfig.Font = new Font("新宋体", 10f, FontStyle.Regular);
			this.tabScanConfig.Location = new Point(0, 0);
			this.tabScanConfig.Name = "tabScanConfig";
			this.tabScanConfig.SelectedIndex = 0;
			this.tabScanConfig.Size = new Size(242, 270);
			this.tabScanConfig.TabIndex = 0;
			this.tabPage1.Controls.Add(this.nuDisplayRows);
			this.tabPage1.Controls.Add(this.lbRows);
			this.tabPage1.Controls.Add(this.cbOutIn);
			this.tabPage1.Controls.Add(this.lbInOut);
			this.tabPage1.Controls.Add(this.cbQtyInput);
			this.tabPage1.Controls.Add(this.cbScanDisplayWay);
			this.tabPage1.Controls.Add(this.cbOnlyBar);
			this.tabPage1.Controls.Add(this.cbVerifyWay);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.lbScanDis);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new Size(234, 244);
			this.tabPage1.Text = "扫描设置";
			this.nuDisplayRows.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.nuDisplayRows.Location = new Point(114, 132);
			this.nuDisplayRows.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.nuDisplayRows.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
			this.nuDisplayRows.Name = "nuDisplayRows";
			this.nuDisplayRows.Size = new Size(106, 24);
			this.nuDisplayRows.TabIndex = 20;
			this.nuDisplayRows.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.lbRows.Location = new Point(5, 135);
			this.lbRows.Name = "lbRows";
			this.lbRows.Size = new Size(125, 21);
			this.lbRows.Text = "扫描显示行数：";
			this.cbOutIn.Items.Add("内部码");
			this.cbOutIn.Items.Add("外部码");
			this.cbOutIn.Location = new Point(114, 108);
			this.cbOutIn.Name = "cbOutIn";
			this.cbOutIn.Size = new Size(106, 23);
			this.cbOutIn.TabIndex = 13;
			this.lbInOut.Location = new Point(5, 112);
			this.lbInOut.Name = "lbInOut";
			this.lbInOut.Size = new Size(125, 16);
			this.lbInOut.Text = "内部或外部码：";
			this.cbQtyInput.Items.Add("输入");
			this.cbQtyInput.Items.Add("不输入");
			this.cbQtyInput.Location = new Point(114, 60);
			this.cbQtyInput.Name = "cbQtyInput";
			this.cbQtyInput.Size = new Size(106, 23);
			this.cbQtyInput.TabIndex = 7;
			this.cbScanDisplayWay.Items.Add("累加显示");
			this.cbScanDisplayWay.Items.Add("逐行显示");
			this.cbScanDisplayWay.Location = new Point(114, 84);
			this.cbScanDisplayWay.Name = "cbScanDisplayWay";
			this.cbScanDisplayWay.Size = new Size(106, 23);
			this.cbScanDisplayWay.TabIndex = 6;
			this.cbOnlyBar.Items.Add("启用");
			this.cbOnlyBar.Items.Add("不启用");
			this.cbOnlyBar.Location = new Point(114, 36);
			this.cbOnlyBar.Name = "cbOnlyBar";
			this.cbOnlyBar.Size = new Size(106, 23);
			this.cbOnlyBar.TabIndex = 5;
			this.cbVerifyWay.Items.Add("不验证");
			this.cbVerifyWay.Items.Add("验证");
			this.cbVerifyWay.Items.Add("提示");
			this.cbVerifyWay.Location = new Point(114, 13);
			this.cbVerifyWay.Name = "cbVerifyWay";
			this.cbVerifyWay.Size = new Size(106, 23);
			this.cbVerifyWay.TabIndex = 4;
			this.label4.Location = new Point(5, 64);
			this.label4.Name = "label4";
			this.label4.Size = new Size(127, 19);
			this.label4.Text = "是否输入数量：";
			this.lbScanDis.Location = new Point(5, 87);
			this.lbScanDis.Name = "lbScanDis";
			this.lbScanDis.Size = new Size(127, 17);
			this.lbScanDis.Text = "扫描显示方式：";
			this.label2.Location = new Point(5, 39);
			this.label2.Name = "label2";
			this.label2.Size = new Size(127, 16);
			this.label2.Text = "启用唯一条码：";
			this.label1.Location = new Point(5, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(125, 18);
			this.label1.Text = "条码验证方式：";
			this.tabPage2.Controls.Add(this.nuCutLen);
			this.tabPage2.Controls.Add(this.nuLen5);
			this.tabPage2.Controls.Add(this.nuLen6);
			this.tabPage2.Controls.Add(this.cbCutLen);
			this.tabPage2.Controls.Add(this.lbCurLen);
			this.tabPage2.Controls.Add(this.lbReCut);
			this.tabPage2.Controls.Add(this.nuSmall);
			this.tabPage2.Controls.Add(this.nuBig);
			this.tabPage2.Controls.Add(this.nuLen4);
			this.tabPage2.Controls.Add(this.nuLen3);
			this.tabPage2.Controls.Add(this.nuLen2);
			this.tabPage2.Controls.Add(this.nuLen1);
			this.tabPage2.Controls.Add(this.label9);
			this.tabPage2.Controls.Add(this.label8);
			this.tabPage2.Controls.Add(this.cblenResWay);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Location = new Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new Size(234, 244);
			this.tabPage2.Text = "长度设置";
			this.nuCutLen.Location = new Point(97, 201);
			this.nuCutLen.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuCutLen.Name = "nuCutLen";
			this.nuCutLen.Size = new Size(131, 24);
			this.nuCutLen.TabIndex = 32;
			this.nuLen5.Location = new Point(93, 77);
			this.nuLen5.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuLen5.Name = "nuLen5";
			this.nuLen5.Size = new Size(58, 24);
			this.nuLen5.TabIndex = 25;
			this.nuLen6.Location = new Point(162, 77);
			this.nuLen6.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuLen6.Name = "nuLen6";
			this.nuLen6.Size = new Size(55, 24);
			this.nuLen6.TabIndex = 25;
			this.cbCutLen.Items.Add("不处理");
			this.cbCutLen.Items.Add("截去条码后面位数");
			this.cbCutLen.Items.Add("截去条码前面位数");
			this.cbCutLen.Items.Add("保留条码后面位数");
			this.cbCutLen.Items.Add("保留条码前面位数");
			this.cbCutLen.Location = new Point(97, 177);
			this.cbCutLen.Name = "cbCutLen";
			this.cbCutLen.Size = new Size(131, 23);
			this.cbCutLen.TabIndex = 17;
			this.cbCutLen.SelectedIndexChanged += new EventHandler(this.cbCutLen_SelectedIndexChanged);
			this.lbCurLen.Location = new Point(3, 204);
			this.lbCurLen.Name = "lbCurLen";
			this.lbCurLen.Size = new Size(76, 21);
			this.lbCurLen.Text = "截取长度";
			this.lbReCut.Location = new Point(2, 179);
			this.lbReCut.Name = "lbReCut";
			this.lbReCut.Size = new Size(117, 21);
			this.lbReCut.Text = "截取或保留条码";
			this.nuSmall.Location = new Point(108, 112);
			this.nuSmall.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuSmall.Name = "nuSmall";
			this.nuSmall.Size = new Size(105, 24);
			this.nuSmall.TabIndex = 10;
			this.nuBig.Location = new Point(108, 138);
			this.nuBig.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuBig.Name = "nuBig";
			this.nuBig.Size = new Size(105, 24);
			this.nuBig.TabIndex = 10;
			this.nuLen4.Location = new Point(22, 77);
			this.nuLen4.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuLen4.Name = "nuLen4";
			this.nuLen4.Size = new Size(61, 24);
			this.nuLen4.TabIndex = 9;
			this.nuLen3.Location = new Point(162, 52);
			this.nuLen3.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuLen3.Name = "nuLen3";
			this.nuLen3.Size = new Size(55, 24);
			this.nuLen3.TabIndex = 9;
			this.nuLen2.Location = new Point(93, 52);
			this.nuLen2.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuLen2.Name = "nuLen2";
			this.nuLen2.Size = new Size(58, 24);
			this.nuLen2.TabIndex = 9;
			this.nuLen1.Location = new Point(22, 52);
			this.nuLen1.Maximum = new decimal(new int[] { 42, 0, 0, 0 });
			this.nuLen1.Name = "nuLen1";
			this.nuLen1.Size = new Size(61, 24);
			this.nuLen1.TabIndex = 9;
			this.label9.Location = new Point(69, 144);
			this.label9.Name = "label9";
			this.label9.Size = new Size(43, 18);
			this.label9.Text = "大值";
			this.label8.Location = new Point(69, 117);
			this.label8.Name = "label8";
			this.label8.Size = new Size(44, 19);
			this.label8.Text = "小值";
			this.cblenResWay.Items.Add("不限制长度");
			this.cblenResWay.Items.Add("等于限制");
			this.cblenResWay.Items.Add("范围限制");
			this.cblenResWay.Location = new Point(109, 7);
			this.cblenResWay.Name = "cblenResWay";
			this.cblenResWay.Size = new Size(112, 23);
			this.cblenResWay.TabIndex = 3;
			this.cblenResWay.SelectedIndexChanged += new EventHandler(this.cblenResWay_SelectedIndexChanged);
			this.label7.Location = new Point(18, 33);
			this.label7.Name = "label7";
			this.label7.Size = new Size(200, 19);
			this.label7.Text = "等于限制(为0表示不设置该项)：";
			this.label6.Location = new Point(20, 103);
			this.label6.Name = "label6";
			this.label6.Size = new Size(70, 19);
			this.label6.Text = "范围限制：";
			this.label5.Location = new Point(6, 8);
			this.label5.Name = "label5";
			this.label5.Size = new Size(117, 19);
			this.label5.Text = "长度限制方式：";
			this.tabPage3.Controls.Add(this.btnHMSepCF);
			this.tabPage3.Controls.Add(this.btnKSMSepCF);
			this.tabPage3.Controls.Add(this.btnHMLenCF);
			this.tabPage3.Controls.Add(this.btnKSMLenCF);
			this.tabPage3.Controls.Add(this.rbHMSep);
			this.tabPage3.Controls.Add(this.rbKSMSep);
			this.tabPage3.Controls.Add(this.rbHMLen);
			this.tabPage3.Controls.Add(this.rbUnhandle);
			this.tabPage3.Controls.Add(this.rbKSMLen);
			this.tabPage3.Location = new Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new Size(234, 244);
			this.tabPage3.Text = "条码拆分";
			this.btnHMSepCF.Location = new Point(166, 135);
			this.btnHMSepCF.Name = "btnHMSepCF";
			this.btnHMSepCF.Size = new Size(56, 21);
			this.btnHMSepCF.TabIndex = 9;
			this.btnHMSepCF.Text = "...";
			this.btnHMSepCF.Click += new EventHandler(this.btnHMSepCF_Click);
			this.btnKSMSepCF.Location = new Point(166, 108);
			this.btnKSMSepCF.Name = "btnKSMSepCF";
			this.btnKSMSepCF.Size = new Size(56, 21);
			this.btnKSMSepCF.TabIndex = 8;
			this.btnKSMSepCF.Text = "...";
			this.btnKSMSepCF.Click += new EventHandler(this.btnKSMSepCF_Click);
			this.btnHMLenCF.Location = new Point(166, 78);
			this.btnHMLenCF.Name = "btnHMLenCF";
			this.btnHMLenCF.Size = new Size(56, 21);
			this.btnHMLenCF.TabIndex = 7;
			this.btnHMLenCF.Text = "...";
			this.btnHMLenCF.Click += new EventHandler(this.btnHCLenCF_Click);
			this.btnKSMLenCF.Location = new Point(166, 48);
			this.btnKSMLenCF.Name = "btnKSMLenCF";
			this.btnKSMLenCF.Size = new Size(56, 21);
			this.btnKSMLenCF.TabIndex = 6;
			this.btnKSMLenCF.Text = "...";
			this.btnKSMLenCF.Click += new EventHandler(this.btnKSMLenCF_Click);
			this.rbHMSep.Location = new Point(2, 135);
			this.rbHMSep.Name = "rbHMSep";
			this.rbHMSep.Size = new Size(180, 23);
			this.rbHMSep.TabIndex = 4;
			this.rbHMSep.Text = "货号、尺码分隔符拆分";
			this.rbHMSep.CheckedChanged += new EventHandler(this.rbHMSep_CheckedChanged);
			this.rbKSMSep.Location = new Point(2, 106);
			this.rbKSMSep.Name = "rbKSMSep";
			this.rbKSMSep.Size = new Size(180, 23);
			this.rbKSMSep.TabIndex = 3;
			this.rbKSMSep.Text = "款、色、码分隔符拆分";
			this.rbKSMSep.CheckedChanged += new EventHandler(this.rbKSMSep_CheckedChanged);
			this.rbHMLen.Location = new Point(2, 77);
			this.rbHMLen.Name = "rbHMLen";
			this.rbHMLen.Size = new Size(168, 23);
			this.rbHMLen.TabIndex = 2;
			this.rbHMLen.Text = "货号、尺码位长拆分";
			this.rbHMLen.CheckedChanged += new EventHandler(this.rbHMLen_CheckedChanged);
			this.rbUnhandle.Location = new Point(2, 19);
			this.rbUnhandle.Name = "rbUnhandle";
			this.rbUnhandle.Size = new Size(168, 23);
			this.rbUnhandle.TabIndex = 0;
			this.rbUnhandle.Text = "不处理";
			this.rbUnhandle.CheckedChanged += new EventHandler(this.rbUnhandle_CheckedChanged);
			this.rbKSMLen.Location = new Point(2, 48);
			this.rbKSMLen.Name = "rbKSMLen";
			this.rbKSMLen.Size = new Size(168, 23);
			this.rbKSMLen.TabIndex = 1;
			this.rbKSMLen.Text = "款、色、码位长拆分";
			this.rbKSMLen.CheckedChanged += new EventHandler(this.rbKSMLen_CheckedChanged);
			this.tabPage4.Controls.Add(this.cbDelManage);
			this.tabPage4.Controls.Add(this.cbQueryManage);
			this.tabPage4.Controls.Add(this.label13);
			this.tabPage4.Controls.Add(this.label14);
			this.tabPage4.Location = new Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new Size(234, 244);
			this.tabPage4.Text = "其他";
			this.cbDelManage.Location = new Point(117, 40);
			this.cbDelManage.Name = "cbDelManage";
			this.cbDelManage.Size = new Size(112, 23);
			this.cbDelManage.TabIndex = 14;
			this.cbQueryManage.Location = new Point(117, 13);
			this.cbQueryManage.Name = "cbQueryManage";
			this.cbQueryManage.Size = new Size(112, 23);
			this.cbQueryManage.TabIndex = 13;
			this.label13.ForeColor = Color.Black;
			this.label13.Location = new Point(16, 44);
			this.label13.Name = "label13";
			this.label13.Size = new Size(104, 19);
			this.label13.Text = "删除管理单位：";
			this.label14.ForeColor = Color.Black;
			this.label14.Location = new Point(16, 19);
			this.label14.Name = "label14";
			this.label14.Size = new Size(104, 19);
			this.label14.Text = "导出管理单位：";
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.ClientSize = new Size(240, 320);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "FrmSysConfigScan";
			this.tspBottom.ResumeLayout(false);
			this.tspContent.ResumeLayout(false);
			this.tspTop.ResumeLayout(false);
			this.tabScanConfig.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		#endregion
	}
}
