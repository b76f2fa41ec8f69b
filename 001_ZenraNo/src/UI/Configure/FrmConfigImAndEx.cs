/*
 * Edits the import column layout, export column layout, scan-screen display columns and ERP
 * choice, one tab each, and saves them. The constructor fills the import and export pickers from
 * the ConfigLogic field lists and the first rows of the ImportSetInfo and ExportSetInfo tables.
 * OnLoad then fills the display list, the decoration combos and the ERP radios. The add, remove
 * and move buttons keep each pair of index arrays in step with what the destination list box
 * shows. OK and the OK key save only the tab that is selected, writing to ConfigLogic or to the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;



using ZenbeNia.Device;
using ZenbeNia.Utility;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.Config;

namespace ZenraNo.UI.Configure
{
    public partial class FrmConfigImAndEx : ZenbeNia.ControlLib.BasicForm
    {
        /// <summary>
        /// Import mapping indexed by source field (0..12, in ImportStr order). Each value is that
        /// field's 1-based position in listBoxDest, or 0 when the field is not chosen.
        /// </summary>
        public int[] iOriIndex = new int[13];
        /// <summary>
        /// Reverse import mapping: entry k holds the source field index of the item at 0-based
        /// position k in listBoxDest. Only the first listBoxDest.Items.Count entries are
        /// meaningful.
        /// </summary>
        public int[] iDestIndex = new int[13];

        /// <summary>
        /// Export counterpart of iOriIndex with 17 slots. Slots 0..15 match the first sixteen
        /// ExportStr entries, and slot 16 is the field saved as IScanDate.
        /// </summary>
        public int[] iExOriIndex = new int[17];
        /// <summary>
        /// Export counterpart of iDestIndex, giving the source slot for each position in
        /// listBoxExDest.
        /// </summary>
        public int[] iExDestIndex = new int[17];

        /// <summary>
        /// Known column separators joined by '('. It is split on '(' to fill both separator combos,
        /// and a new separator is appended to it when saved.
        /// </summary>
        string strSeparator = string.Empty;

        public FrmConfigImAndEx()
        {
            InitializeComponent();
            for (int i = 0; i < 13; i++)
            {
                iOriIndex[i] = 0;
                iDestIndex[i] = 0;
            }
            for (int j = 0; j < 17; j++)
            {
                iExOriIndex[j] = 0;
                iExDestIndex[j] = 0;
            }
            // Must be read before the two Init calls, because both split this string to fill their
            // separator combos.
            strSeparator = ConfigLogic.Instance.Param.SeparatorStr;
            InitImportSetting();
            InitExportSetting();
        }
        protected override void DelayLoad()
        {
            base.DelayLoad();
        }
        //屏幕自动适应
        private void Resolution(Control.ControlCollection Con)
        {
            // Scales against a 240x320 baseline. On a 480-wide screen a control at Left 10 and
            // Width 78 becomes Left 20 and Width 156, and its font size doubles.
            Rectangle rRat = Screen.PrimaryScreen.Bounds;
            for (int i = 0; i < Con.Count; i++)
            {
                Con[i].Anchor = AnchorStyles.Left | AnchorStyles.Top;
                Con[i].Font = new Font("Arial", Con[i].Font.Size * rRat.Width / 240.0f, Con[i].Font.Style);
                // Multiplies before dividing so integer division rounds only once. 78*480/240
                // gives exactly 156.
                Con[i].Width = Con[i].Width * rRat.Width / 240;
                Con[i].Height = Con[i].Height * rRat.Height / 320;
                Con[i].Left = Con[i].Left * rRat.Width / 240;
                Con[i].Top = Con[i].Top * rRat.Height / 320;
                if (Con[i].Controls.Count > 0)
                {
                    // Recurses so that controls nested in containers such as tab pages are scaled
                    // as well.
                    Resolution(Con[i].Controls);
                }
            }
        }
        protected override void HelpF1()
        {
            // "\r" separates the lines of the help text passed to FrmHelp.
            StringBuilder strMessage = new StringBuilder();
            strMessage.Append("按键说明：");
            strMessage.Append("\r");
            strMessage.Append("    【OK】：保存;");
            strMessage.Append("\r");
            strMessage.Append("    【R】：返回");
            strMessage.Append("\r");
            Form frm = FrmHelp.GetInstance("导入导出配置系统帮助", strMessage.ToString()) as Form;
            // Shown modally, so the form waits until help is closed.
            frm.ShowDialog();
        }
        //加载界面
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //处理屏幕自动变更
            SuspendLayout();
            // Scales the layout to the actual screen before the column widths below are computed
            // from the screen width.
            AutoResolution.Resolution(this.Controls);
            ResumeLayout();

            try
            {
                //界面初始化
                listView.Columns.Add("序号", Screen.PrimaryScreen.Bounds.Width / 5, HorizontalAlignment.Left);
                // On a 240-wide screen the columns are 48 and 192 - 26 = 166 pixels wide.
                listView.Columns.Add("显示选项", Screen.PrimaryScreen.Bounds.Width / 5 * 4 - 26, HorizontalAlignment.Center);
                listView.FullRowSelect = true;
                int i = 0;
                string[] strImports = ZenraNo.Config.ConfigLogic.Instance.Param.ImportStr.Split(',');
                string[] strItems = ZenraNo.Config.ConfigLogic.Instance.Param.DisplayItems.Split(',');
                // The first two ImportStr entries are not offered as display options. Row numbers
                // start at 1 (i - 1), and DisplayItems uses the same offset of two.
                i = 2;
                // Stops at the shorter of the two lists, so a DisplayItems string with fewer
                // entries simply yields fewer rows.
                for (; i < strImports.Length && i < strItems.Length; i++)
                {
                    ListViewItem item = new ListViewItem((i - 1).ToString());
                    item.SubItems.Add(strImports[i]);
                    // Only the exact text "1" marks a row as checked. Any other value leaves it
                    // unchecked.
                    if (strItems[i].Equals("1"))
                    {
                        item.Checked = true;
                    }
                    listView.Items.Add(item);
                }

                string[] des = ZenraNo.Config.ConfigLogic.Instance.Param.ImportDecaration.Split(',');
                string co = string.Empty;
                foreach (string Deco in des)
                {
                    co = Deco;
                    // The stored list holds words for the quote marks, and the combo shows the
                    // actual quote character instead. Any other entry, for example the "无" option
                    // checked in cbExportDeca_SelectedIndexChanged, is added unchanged.
                    if (Deco.Equals("双引号"))
                    {
                        co = "\"";
                    }
                    else if (Deco.Equals("单引号"))
                    {
                        co = "'";
                    }
                    cbImportDeca.Items.Add(co);
                }

                {
                    string[] expdes = ZenraNo.Config.ConfigLogic.Instance.Param.ExportDecaration.Split(',');
                    foreach (string Deco in expdes)
                    {
                        co = Deco;
                        if (Deco.Equals("双引号"))
                        {
                            co = "\"";
                        }
                        else if (Deco.Equals("单引号"))
                        {
                            co = "'";
                        }
                        cbExportDeca.Items.Add(co);
                    }
                    // Restores the saved selection only when the index is within the item count. A
                    // saved "-1" also passes and leaves nothing selected.
                    if (cbImportDeca.Items.Count > Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ImportDecaIndex))
                    {
                        cbImportDeca.SelectedIndex = Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ImportDecaIndex);
                    }

                    if (cbImportTopTitle.Items.Count > Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ImportTopTitle))
                    {
                        cbImportTopTitle.SelectedIndex = Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ImportTopTitle);
                    }
                    // ExportDecaIndex is stored as "decoration index,include-qty flag", for
                    // example "2,1".
                    if (cbExportDeca.Items.Count > Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ExportDecaIndex.Split(',')[0]))
                    {
                        // Setting SelectedIndex fires cbExportDeca_SelectedIndexChanged, which
                        // forces the quantity checkbox. The lines below then override it with the
                        // stored flag, so this order must stay.
                        cbExportDeca.SelectedIndex = Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ExportDecaIndex.Split(',')[0]);
                    }
                    if (Convert.ToInt32(ZenraNo.Config.ConfigLogic.Instance.Param.ExportDecaIndex.Split(',')[1]) == 1)
                    {
                        cbkIncludeQty.Checked = true;
                    }
                    else
                    {
                        cbkIncludeQty.Checked = false;
                    }

                    

                    // Only "Xuner" and "Grasp" check a radio. Any other value leaves the default
                    // "不设置" radio checked.
                    switch (ZenraNo.Config.ConfigLogic.Instance.Param.ERP)
                    { 
                        case "Xuner":
                               {
                                   RadioXunErERP.Checked = true;
                               }break;
                        case "Grasp":
                               {
                                   RadioGraspERP.Checked = true;
                               }break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //T9_返回按钮

        protected override void KeyDownF17()
        {
            // Raises the flag in both GlobalRunConfig and FrmLogin before closing, so the code
            // that reads them after the form closes sees it.
            ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }
        //T9_OK按钮
        protected override void KeyDownOK()
        {
            // Reuses the OK-button handler. It reads neither argument, so passing nulls is fine.
            tspOK_Click(null, null);
            base.KeyDownOK();
        }
        //对导入导出配置的把配置保存操作处理
        private void tspOK_Click(object sender, EventArgs e)
        {
            // Moves focus to the OK button before reading the controls.
            tspOK.Focus();
            // Saves only the settings of the selected tab. Index 0 is import, 1 export, 2 scan
            // display and 3 ERP.
            if (ImAndExTabPage.SelectedIndex == 0)
            {
                // Runs before SaveImportSetting, so the decoration and header choices are stored
                // even if the column-count check there returns early.
                SaveImportDecaration();
                //导入也保存
                SaveImportSetting();
            }
            if (ImAndExTabPage.SelectedIndex == 1)
            {
                // The export decoration below is saved even when SaveExportSetting rejects the
                // column count.
                SaveExportSetting();
                //导出也保存
                SaveExportDecaration();
            }
            else if (ImAndExTabPage.SelectedIndex == 2)
            {
                SaveScanDisplayItems();
            }
            else if (ImAndExTabPage.SelectedIndex == 3)
            {

                SaveERPConfig();
            }

        }

        private void SaveImportDecaration()
        { 
            // Stored as string indexes, and -1 when nothing is selected. OnLoad reads them back
            // with Convert.ToInt32.
            ZenraNo.Config.ConfigLogic.Instance.Param.ImportDecaIndex = cbImportDeca.SelectedIndex.ToString();
            ZenraNo.Config.ConfigLogic.Instance.Param.ImportTopTitle = cbImportTopTitle.SelectedIndex.ToString();
            ZenraNo.Config.ConfigLogic.Instance.SaveConfig();
        }

        private void SaveExportDecaration()
        {
            string strEx = string.Empty;
            // For example, a "none" decoration at index 0 with the checkbox cleared gives "0,0".
            strEx = cbExportDeca.SelectedIndex.ToString() + "," + (cbkIncludeQty.Checked ? "1" : "0");

            ConfigLogic.Instance.Param.ExportDecaIndex = strEx;
            ConfigLogic.Instance.SaveConfig();
        }
        /// <summary>
        /// 对ERP设置保存按钮的处理
        /// </summary>
        private void SaveERPConfig()
        {
            // The radios are exclusive, so only one of these branches sets ERP.
            if (RadioGraspERP.Checked)
            {
                ZenraNo.Config.ConfigLogic.Instance.Param.ERP = "Grasp";
            }
            if (RadioXunErERP.Checked)
            {
                ZenraNo.Config.ConfigLogic.Instance.Param.ERP = "Xuner";
            }
            if (RadioGernalERP.Checked)
            {
                // Choosing "不设置" also resets the Xuner and Grasp detail settings to these fixed
                // defaults.
                ZenraNo.Config.ConfigLogic.Instance.Param.ERP = "000000";
                ZenraNo.Config.ConfigLogic.Instance.Param.XunerInfo = "5,30,5,8";
                ZenraNo.Config.ConfigLogic.Instance.Param.GraspInfo = "000000,示例公司";
            }
            ZenraNo.Config.ConfigLogic.Instance.SaveConfig();
            MessageDialog.Instance.ShowInfoDialog("提示", "ERP设置保存成功");

        }

        private void SaveScanDisplayItems()
        {
            int num = 0;
            int checkNum = 0;
            // tag1 and tag2 record whether the first and second rows are checked. Those two may
            // not be selected together.
            int tag1 = 0;
            int tag2 = 0;
            foreach(ListViewItem item in listView.Items)
            {
                if (item.Checked)
                {
                    num++;
                    if (checkNum == 0)
                    {
                        tag1 = 1;
                    }
                    else if (checkNum == 1)
                    {
                        tag2 = 1;
                    }
                }
                // Counts every row, checked or not, so checkNum is the row index of the next item.
                checkNum++;
            }

            // Enforces the limit shown on the tab's label. Nothing is saved when more than five
            // rows are checked.
            if (num > 5)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示", "只能配置至多五项的扫描时显示项,请重新配置.");
                return;
            }
            if (tag1 == 1 && tag2 == 1)
            {
                // The message names the two conflicting options using the text in each row's
                // second column.
                MessageDialog.Instance.ShowErrorsDialog("提示", string.Format("不能同时选{0}和{1},请重新配置.", listView.Items[0].SubItems[1].Text, listView.Items[1].SubItems[1].Text));
                return;
            }
            string[] strImports = ZenraNo.Config.ConfigLogic.Instance.Param.ImportStr.Split(',');
            string strDisplyItems = string.Empty;
            // The "0,0" prefix stands for the first two ImportStr entries that OnLoad skipped. One
            // flag follows per row, so ImportStr "a,b,c,d,e" with only row 2 checked gives
            // "0,0,0,1,0".
            strDisplyItems = "0,0";
            num = 2;
            for (; num < strImports.Length && num - 2 < listView.Items.Count; num++)
            {
                ListViewItem item = listView.Items[num - 2];
                if (item.Checked)
                {
                    strDisplyItems += ",1";
                }
                else
                {
                    strDisplyItems += ",0";
                }
            }
            ZenraNo.Config.ConfigLogic.Instance.Param.DisplayItems = strDisplyItems;
            ZenraNo.Config.ConfigLogic.Instance.SaveConfig();
            MessageDialog.Instance.ShowInfoDialog("提示", "保存配置成功.");
        }

        /// <summary>
        /// Fills listBoxOri with every ImportStr field, then rebuilds listBoxDest and the index
        /// arrays from the first row of ImportSetInfo. Any exception is logged, and the loading
        /// after the failing point is skipped.
        /// </summary>
        public void InitImportSetting()
        {
            List<string> listSet = new List<string>();
            List<STROrder> listOrder = new List<STROrder>();
            DataTable dtResult = new DataTable();
            try
            {
                //listBoxOri
                string strImportStr = ConfigLogic.Instance.Param.ImportStr;
                foreach (string strOri in strImportStr.Split(','))
                {
                    listBoxOri.Items.Add(strOri);
                    listSet.Add(strOri);
                }

                // Columns 0..12 of this row hold each field's position (0 = not used), column 13
                // the column count and column 14 the separator.
                dtResult = DBAccess.DBAccess.DALDir.ExecuteTable("select * from ImportSetInfo");
                if (dtResult.Rows.Count == 0)
                {
                    listSet.Clear();
                    // With no saved row, listBoxDest stays empty and the separator combo gets no
                    // items, because the return comes before they are added.
                    return;
                }
                for (int i = 0; i < 13; i++)
                {
                    // listSet[i] needs ImportStr to have at least 13 entries. If it has fewer, the
                    // exception is logged and loading stops here.
                    iOriIndex[i] = Convert.ToInt32(dtResult.Rows[0][i]);
                    if (iOriIndex[i] > 0)
                    {
                        STROrder order = new STROrder(iOriIndex[i], listSet[i], i);
                        listOrder.Add(order);
                    }
                }
                // Sorted with STROrder's own comparison. The sorted order fills listBoxDest, and
                // each entry's iDestIndex is copied into the same slot of iDestIndex.
                listOrder.Sort();
                for (int i = 0; i < listOrder.Count; i++)
                {
                    listBoxDest.Items.Add(listOrder[i].strOriName);
                    iDestIndex[i] = listOrder[i].iDestIndex;
                }
                // Throws if the stored count is outside the control's 1..13 range, which leaves
                // the rest of the loading undone.
                NUDColumnNum.Value = Convert.ToInt32(dtResult.Rows[0][13]);
                CBSeparator.Text = dtResult.Rows[0][14].ToString();

                // Splits the '('-joined list. For example ",(;(|" gives the three items ",", ";"
                // and "|".
                string[] strSeparator_ = this.strSeparator.Split('(');
                foreach (string strSep in strSeparator_)
                {
                    CBSeparator.Items.Add(strSep);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx InitImportSetting Error:", ex.Message);
            }
            finally
            {
                listSet.Clear();
                listOrder.Clear();
            }
        }

        /// <summary>
        /// Appends the selected source field to the end of listBoxDest. Both arrays are updated so
        /// that position and source point at each other.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxOri.SelectedIndex == -1)
                {
                    return;
                }
                string strItem = string.Empty;
                strItem = listBoxOri.Items[listBoxOri.SelectedIndex].ToString();
                // Skips a field whose text is already in the destination list, so each field
                // appears at most once.
                for (int i = 0; i < listBoxDest.Items.Count; i++)
                {
                    if (strItem.Equals(listBoxDest.Items[i].ToString()))
                    {
                        return;
                    }
                }
                // For example, with two items already chosen and source 5 selected: iDestIndex[2]
                // = 5, and after the add iOriIndex[5] = 3, its 1-based position.
                iDestIndex[listBoxDest.Items.Count] = listBoxOri.SelectedIndex;
                listBoxDest.Items.Add(strItem);
                listBoxDest.SelectedIndex = listBoxDest.Items.Count - 1;
                iOriIndex[listBoxOri.SelectedIndex] = listBoxDest.Items.Count;
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnAdd_Click Error:", ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected destination item and renumbers the positions that follow it.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxDest.SelectedIndex == -1)
                {
                    return;
                }
                for (int i = 0; i < 13; i++)
                {
                    // The selected 0-based index s corresponds to 1-based position s + 1, so this
                    // lowers every position at s + 1 or above, including the removed field's own,
                    // which is zeroed next. Example: sources 3, 7, 1 at positions 1, 2, 3;
                    // removing index 1 turns 7's 2 into 1 and 1's 3 into 2.
                    if (iOriIndex[i] > listBoxDest.SelectedIndex)
                    {
                        iOriIndex[i]--;
                    }
                }
                // Must use iDestIndex before the shift below overwrites the removed slot.
                iOriIndex[iDestIndex[listBoxDest.SelectedIndex]] = 0;
                // Closes the gap in the reverse mapping. In the example above, iDestIndex goes
                // from [3,7,1] to [3,1].
                for (int i = listBoxDest.SelectedIndex; i < listBoxDest.Items.Count - 1; i++)
                {
                    iDestIndex[i] = iDestIndex[i + 1];
                }
                int iIndex = listBoxDest.SelectedIndex;
                // Selection moves to the item above the removed one. When the first item was
                // removed, it moves to index 0.
                if (listBoxDest.Items.Count > 1 && iIndex != 0)
                {
                    listBoxDest.Items.RemoveAt(iIndex);
                    listBoxDest.SelectedIndex = iIndex - 1;
                }
                else
                {
                    listBoxDest.Items.RemoveAt(iIndex);
                    listBoxDest.SelectedIndex = 0;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnDel_Click Error:", ex.Message);
            }
        }

        /// <summary>
        /// Moves the selected destination item up one place and swaps its index entries with those
        /// of its neighbour.
        /// </summary>
        private void btnISUp_Click(object sender, EventArgs e)
        {
            try
            {
            if (listBoxDest.SelectedIndex == -1 || listBoxDest.SelectedIndex == 0)
            {
                return;
            }
            int iIndex = listBoxDest.SelectedIndex;
            // Inserting above shifts the original down by one, so it is then removed at iIndex +
            // 1.
            listBoxDest.Items.Insert(iIndex-1, listBoxDest.Items[iIndex]);
            listBoxDest.Items.RemoveAt(iIndex + 1);
            listBoxDest.SelectedItem = listBoxDest.Items[iIndex-1];
            int iTemp = iDestIndex[iIndex];
            iDestIndex[iIndex] = iDestIndex[iIndex - 1];
            iDestIndex[iIndex - 1] = iTemp;
            // Rewrites both 1-based positions. For example, moving the item at index 2 up gives it
            // position 2 and gives the displaced item position 3.
            iOriIndex[iDestIndex[iIndex-1]] = iIndex;
            iOriIndex[iDestIndex[iIndex]] = iIndex+1;
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnISUp_Click Error:", ex.Message);
            }
        }

        private void btnISDown_Click(object sender, EventArgs e)
        {
            try
            {
                // The last item cannot move down, and a missing selection is ignored.
                if (listBoxDest.SelectedIndex == -1 || listBoxDest.SelectedIndex == listBoxDest.Items.Count - 1)
                {
                    return;
                }
                int iIndex = listBoxDest.SelectedIndex;
                // The copy goes in at iIndex + 2 so that, once the original at iIndex is removed,
                // it sits at iIndex + 1.
                listBoxDest.Items.Insert(iIndex + 2, listBoxDest.Items[iIndex]);
                listBoxDest.Items.RemoveAt(iIndex);
                listBoxDest.SelectedItem = listBoxDest.Items[iIndex + 1];
                int iTemp = iDestIndex[iIndex];
                iDestIndex[iIndex] = iDestIndex[iIndex + 1];
                iDestIndex[iIndex + 1] = iTemp;
                // The item now at iIndex gets position iIndex + 1, and the moved item gets iIndex
                // + 2.
                iOriIndex[iDestIndex[iIndex]] = iIndex + 1;
                iOriIndex[iDestIndex[iIndex + 1]] = iIndex + 2;
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnISDown_Click Error:", ex.Message);
            }
        }


        public void SaveImportSetting()
        {
            try
            {
                // The chosen column count must match the number of destination fields exactly, or
                // nothing is saved.
                if (Convert.ToInt32(NUDColumnNum.Value) != listBoxDest.Items.Count)
                {
                    MessageDialog.Instance.ShowErrorsDialog("警告", "导入配置项的列数不对，请检查");
                    return;
                }

                ImportSetEntity ise = new ImportSetEntity();
                // Entities take the 1-based positions in ImportStr order, from slot 0 to slot 12.
                ise.iBarcode = iOriIndex[0]; ise.iCode = iOriIndex[1]; ise.iArtNO = iOriIndex[2]; ise.iStyle = iOriIndex[3];
                ise.iName = iOriIndex[4]; ise.iColorID = iOriIndex[5]; ise.iColorName = iOriIndex[6]; ise.iSizeID = iOriIndex[7];
                ise.iSizeName = iOriIndex[8]; ise.iBig = iOriIndex[9]; ise.iSmall = iOriIndex[10]; ise.iStock = iOriIndex[11]; ise.iPrice = iOriIndex[12];
                ise.iColumnNum = Convert.ToInt32(NUDColumnNum.Value);
                ise.strListSeparator = CBSeparator.Text;
                ise.sql_insert();
                int i = 0;
                // Looks for the typed separator among the combo items, whether typed or picked,
                // since the combo allows free text.
                for (i = 0; i < CBSeparator.Items.Count; i++)
                {
                    if (CBSeparator.Text == CBSeparator.Items[i].ToString())
                    {
                        break;
                    }
                }
                // Unknown separators are remembered. With strSeparator ",(;" and new text "|", it
                // becomes ",(;(|".
                if (i == CBSeparator.Items.Count)
                {
                    CBSeparator.Items.Add(CBSeparator.Text);
                    strSeparator = string.Format("{0}({1}", strSeparator, CBSeparator.Text);
                    ZenraNo.Config.ConfigLogic.Instance.Param.SeparatorStr = this.strSeparator;
                    ZenraNo.Config.ConfigLogic.Instance.SaveConfig();
                }
                MessageDialog.Instance.ShowInfoDialog("提示", "导入设置保存成功");
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx SaveImportSetting Error:", ex.Message);
            }
        }

        /// <summary>
        /// Export version of InitImportSetting, reading ExportStr and the first row of
        /// ExportSetInfo into listBoxExOri, listBoxExDest and the export arrays.
        /// </summary>
        public void InitExportSetting()
        {
            List<string> listSet = new List<string>();
            List<STROrder> listOrder = new List<STROrder>();
            DataTable dtResult = new DataTable();
            try
            {
                string strExportStr = ConfigLogic.Instance.Param.ExportStr;
                foreach (string strEx in strExportStr.Split(','))
                {
                    listBoxExOri.Items.Add(strEx);
                    listSet.Add(strEx);
                }

                dtResult = DBAccess.DBAccess.DALDir.ExecuteTable("select * from ExportSetInfo");
                if (dtResult.Rows.Count == 0)
                {
                    listSet.Clear();
                    return;
                }
                // Columns 0..15 hold the positions of the first sixteen export fields. Columns
                // 16..18 hold other settings, read below.
                for (int i = 0; i < 16; i++)
                {
                    iExOriIndex[i] = Convert.ToInt32(dtResult.Rows[0][i]);
                    if (iExOriIndex[i] > 0)
                    {
                        STROrder order = new STROrder(iExOriIndex[i], listSet[i], i);
                        listOrder.Add(order);
                    }
                }
                // The seventeenth field's position is stored in column 19, after the count,
                // separator and header columns. It needs ExportStr to have at least 17 entries.
                iExOriIndex[16] = Convert.ToInt32(dtResult.Rows[0][19]);
                if (iExOriIndex[16] > 0)
                {
                    const int strCount = 16;
                    STROrder order = new STROrder(iExOriIndex[16], listSet[strCount], strCount);
                    listOrder.Add(order);
                }
                listOrder.Sort();
                for (int i = 0; i < listOrder.Count; i++)
                {
                    listBoxExDest.Items.Add(listOrder[i].strOriName);
                    iExDestIndex[i] = listOrder[i].iDestIndex;
                }
                // Column 16 is the column count, 17 the separator and 18 the cbHead index (0 = no
                // header row, 1 = header row).
                NUDExColumnNum.Value = Convert.ToInt32(dtResult.Rows[0][16]);
                cbExSeparator.Text = dtResult.Rows[0][17].ToString();
                cbHead.SelectedIndex = Convert.ToInt32(dtResult.Rows[0][18]);
                string[] strSeparator_ = this.strSeparator.Split('(');
                foreach (string strSep in strSeparator_)
                {
                    cbExSeparator.Items.Add(strSep);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx InitExportSetting Error:", ex.Message);
            }
            finally
            {
                listSet.Clear();
                listOrder.Clear();
                // Unlike the import loader, this also clears the table's rows once loading ends.
                dtResult.Clear();
            }
        }

        /// <summary>
        /// Same append logic as btnAdd_Click, working on the export lists and 17-slot arrays.
        /// </summary>
        private void btnExAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxExOri.SelectedIndex == -1)
                {
                    return;
                }
                string strItem = string.Empty;
                strItem = listBoxExOri.Items[listBoxExOri.SelectedIndex].ToString();
                for (int i = 0; i < listBoxExDest.Items.Count; i++)
                {
                    if (strItem.Equals(listBoxExDest.Items[i].ToString()))
                    {
                        return;
                    }
                }
                iExDestIndex[listBoxExDest.Items.Count] = listBoxExOri.SelectedIndex;
                listBoxExDest.Items.Add(strItem);
                listBoxExDest.SelectedIndex = listBoxExDest.Items.Count - 1;
                iExOriIndex[listBoxExOri.SelectedIndex] = listBoxExDest.Items.Count;
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnExAdd_Click Error:", ex.Message);
            }
        }

        private void btnExDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxExDest.SelectedIndex == -1)
                {
                    return;
                }
                // Covers all 17 export slots, including slot 16 for the scan-date field.
                for (int i = 0; i < 17; i++)
                {
                    if (iExOriIndex[i] > listBoxExDest.SelectedIndex)
                    {
                        iExOriIndex[i]--;
                    }
                }
                // Clears the removed field's position before its iExDestIndex slot is overwritten
                // by the shift.
                iExOriIndex[iExDestIndex[listBoxExDest.SelectedIndex]] = 0;
                for (int i = listBoxExDest.SelectedIndex; i < listBoxExDest.Items.Count - 1; i++)
                {
                    iExDestIndex[i] = iExDestIndex[i + 1];
                }

                int iIndex = listBoxExDest.SelectedIndex;
                // Selection moves up by one after removal, or to 0 when the first item was
                // removed.
                if (listBoxExDest.Items.Count > 1 && iIndex != 0)
                {
                    listBoxExDest.Items.RemoveAt(iIndex);
                    listBoxExDest.SelectedIndex = iIndex - 1;
                }
                else
                {
                    listBoxExDest.Items.RemoveAt(iIndex);
                    listBoxExDest.SelectedIndex = 0;
                }              
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnExDel_Click Error:", ex.Message);
            }
        }

        /// <summary>
        /// Export version of btnISUp_Click: same list moves and position rewrites.
        /// </summary>
        private void btnExUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxExDest.SelectedIndex == -1 || listBoxExDest.SelectedIndex == 0)
                {
                    return;
                }
                int iIndex = listBoxExDest.SelectedIndex;
                // The insert above pushes the original to iIndex + 1, which is the index removed
                // next.
                listBoxExDest.Items.Insert(iIndex - 1, listBoxExDest.Items[iIndex]);
                listBoxExDest.Items.RemoveAt(iIndex + 1);
                listBoxExDest.SelectedItem = listBoxExDest.Items[iIndex - 1];
                int iTemp = iExDestIndex[iIndex];
                iExDestIndex[iIndex] = iExDestIndex[iIndex - 1];
                iExDestIndex[iIndex - 1] = iTemp;
                // Assigns the 1-based positions iIndex and iIndex + 1 to the two swapped sources.
                iExOriIndex[iExDestIndex[iIndex - 1]] = iIndex;
                iExOriIndex[iExDestIndex[iIndex]] = iIndex + 1;
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnExUp_Click Error:", ex.Message);
            }
        }

        /// <summary>
        /// Export version of btnISDown_Click.
        /// </summary>
        private void btnExDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxExDest.SelectedIndex == -1 || listBoxExDest.SelectedIndex == listBoxExDest.Items.Count - 1)
                {
                    return;
                }
                int iIndex = listBoxExDest.SelectedIndex;
                // Inserting at iIndex + 2 and then removing iIndex leaves the moved item at iIndex
                // + 1.
                listBoxExDest.Items.Insert(iIndex + 2, listBoxExDest.Items[iIndex]);
                listBoxExDest.Items.RemoveAt(iIndex);
                listBoxExDest.SelectedItem = listBoxExDest.Items[iIndex + 1];
                int iTemp = iExDestIndex[iIndex];
                iExDestIndex[iIndex] = iExDestIndex[iIndex + 1];
                iExDestIndex[iIndex + 1] = iTemp;
                // Assigns positions iIndex + 1 and iIndex + 2 to the two swapped sources.
                iExOriIndex[iExDestIndex[iIndex]] = iIndex + 1;
                iExOriIndex[iExDestIndex[iIndex + 1]] = iIndex + 2;
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx btnExDown_Click Error:", ex.Message);
            }
        }

        public void SaveExportSetting()
        {
            try
            {
                // With Xuner chosen as the saved ERP, export must have exactly 4 columns. This is
                // checked against the stored setting, not the radio on the ERP tab.
                if (ZenraNo.Config.ConfigLogic.Instance.Param.ERP.Equals("Xuner"))
                {
                    if (Convert.ToInt32(NUDExColumnNum.Value) != 4)
                    {
                        MessageDialog.Instance.ShowErrorsDialog("警告", "迅尔ERP导出列数必须为4列，请检查");
                        return;
                    }
                }

                if (Convert.ToInt32(NUDExColumnNum.Value) != listBoxExDest.Items.Count)
                {
                    MessageDialog.Instance.ShowErrorsDialog("警告", "导出配置项的列数不对，请检查");
                    return;
                }
                ExportSetEntity ese = new ExportSetEntity();
                // Slots 0..15 go into the entity in ExportStr order. Slot 16 goes into IScanDate
                // below.
                ese.iShopID = iExOriIndex[0]; ese.iCheckID = iExOriIndex[1]; ese.iPositionID = iExOriIndex[2];
                ese.iBar = iExOriIndex[3]; ese.iArtNO = iExOriIndex[4]; ese.iStyle = iExOriIndex[5]; ese.iName = iExOriIndex[6];
                ese.iColorID = iExOriIndex[7]; ese.iColorName = iExOriIndex[8]; ese.iSizeID = iExOriIndex[9]; ese.iSizeName = iExOriIndex[10];
                ese.iBig = iExOriIndex[11]; ese.iSmall = iExOriIndex[12]; ese.iStock = iExOriIndex[13]; ese.iPrice = iExOriIndex[14]; ese.iQty = iExOriIndex[15];
                ese.iColumnNum = Convert.ToInt32(NUDExColumnNum.Value);
                ese.strListSeparator = cbExSeparator.Text;
                // 0 means no header row in the export and 1 means a header row, following the
                // cbHead items.
                ese.iHead = cbHead.SelectedIndex;
                ese.IScanDate = iExOriIndex[16];
                ese.sql_insert();

                int i = 0;
                for (i = 0; i < cbExSeparator.Items.Count; i++)
                {
                    if (cbExSeparator.Text == cbExSeparator.Items[i].ToString())
                    {
                        break;
                    }
                }
                // Same separator bookkeeping as SaveImportSetting, and both combos share the
                // strSeparator string.
                if (i == cbExSeparator.Items.Count)
                {
                    cbExSeparator.Items.Add(cbExSeparator.Text);
                    strSeparator = string.Format("{0}({1}", strSeparator, cbExSeparator.Text);
                    ZenraNo.Config.ConfigLogic.Instance.Param.SeparatorStr = this.strSeparator;
                    ZenraNo.Config.ConfigLogic.Instance.SaveConfig();
                }
                MessageDialog.Instance.ShowInfoDialog("提示", "导出设置保存成功");
               
            }
            catch (Exception ex)
            {
                Log.WriteLog("FrmConfigImAndEx SaveExportSetting Error:", ex.Message);
            }
        }
       
        /// <summary>
        /// Works as a one-shot button. Checking it clears every row, then it unchecks itself. That
        /// second change fires this handler again, but with Checked false it only resets the box.
        /// </summary>
        private void cbAllCancel_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbAllCancel.Checked)
            {
                foreach (ListViewItem item in listView.Items)
                {
                    item.Checked = false;
                }
            }
            cbAllCancel.Checked = false;
        }
        private void cbExportDeca_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no decoration ("无"), the quantity option is cleared and locked. Any other
            // decoration checks and enables it.
            if ((cbExportDeca.Text).Equals("无"))
            {
                cbkIncludeQty.Checked = false;
                cbkIncludeQty.Enabled = false;
            }
            else
            {
                cbkIncludeQty.Checked = true;
                cbkIncludeQty.Enabled = true;
            }
        }

        /// <summary>
        /// Neither detail button is available when no ERP is chosen.
        /// </summary>
        private void RadioGernalERP_CheckedChanged(object sender, EventArgs e)
        {
            btnXunerConfig.Enabled = false;
            btnGraspConfig.Enabled = false;
        }

        /// <summary>
        /// Fires on both check and uncheck, so the button follows the radio's state.
        /// </summary>
        private void RadioXunErERP_CheckedChanged(object sender, EventArgs e)
        {
            btnXunerConfig.Enabled = RadioXunErERP.Checked ? true : false;
        }

        private void RadioGraspERP_CheckedChanged(object sender, EventArgs e)
        {
            btnGraspConfig.Enabled = RadioGraspERP.Checked ? true : false;
        }

        private void btnXunerConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the Xuner detail settings modally. That form saves them itself, and
                // SaveERPConfig here stores only the ERP choice.
                FrmXunerConfig frmXunerConfig = new FrmXunerConfig();
                frmXunerConfig.ShowDialog();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private void btnGraspConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the Grasp detail settings modally, just as btnXunerConfig_Click does for
                // Xuner.
                FrmGraspConfig frmGraspConfig = new FrmGraspConfig();
                frmGraspConfig.ShowDialog();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wired to the exit button's Click event, but does nothing. Leaving the form happens in
        /// KeyDownF17.
        /// </summary>
        private void tspExit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to tab changes, but does nothing. The selected tab is read only when OK is
        /// pressed.
        /// </summary>
        private void ImAndExTabPage_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the form's KeyDown event, but does nothing. Keys are handled by the KeyDownOK
        /// and KeyDownF17 overrides.
        /// </summary>
        private void FrmConfigImAndEx_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
