/*
 * Imports product master data from a delimited text file into the GdInfo table, driven by a single
 * row of ImportSetInfo. That row maps each of the 13 GdInfo fields to a file column, and also
 * gives the column count and the separator. ImportProduct runs on the UI thread until the file is
 * chosen, including the optional drop-and-recreate of GdInfo. It then builds a SELECT list, a
 * DELETE template and an INSERT template from the mapping and hands the row loop to
 * AsyncExecuteForm. The overwrite mode streams rows through BulkCopy; the two incremental modes
 * run one INSERT per row, and one of them first DELETEs by key. The shared iRet and iCurrent then
 * choose the final dialog.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

using ZenbeNia.ControlLib;
using ZenbeNia.Utility;
using ZenbeNia.PD.Data;

using ZenraNo.DBAccess;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.Config;

namespace ZenraNo.UI.Import
{
    public partial class FrmImport : BasicForm
    {
        /// <summary>
        /// Designer-created controls: the caption label, the button that starts ImportProduct, and
        /// the dialog used to pick the source file.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnProduct;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
 
        public FrmImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The only entry point to the import from this form; tspOK is hidden in OnLoad, so this
        /// button is the sole trigger.
        /// </summary>
        private void btnProduct_Click(object sender, EventArgs e)
        {
		    ImportProduct();
        }

		/// <summary>
		/// Runs the base load first, then rescales all child controls through AutoResolution inside
		/// a Suspend/ResumeLayout pair so they are laid out once.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.SuspendLayout(); 
			 ZenraNo.DataBusiness.AutoResolution.Resolution(this.Controls);
			this.ResumeLayout();
			// Hidden because the import is started from btnProduct, not from the toolbar OK item.
			tspOK.Visible = false;
		}
		/// <summary>
		/// 按下F1(查看帮助文档)帮助
		/// </summary>
		protected override void HelpF1()
		{
			// Builds the F1 help text; "\r" separates lines in the FrmHelp dialog.
			StringBuilder strHelp = new StringBuilder();				
			
			strHelp.Append("按键说明：");
			strHelp.Append("\r");
   
			strHelp.Append("    【R】：返回;");
		 
			FrmHelp.GetInstance("资料导入系统帮助", strHelp.ToString()).ShowDialog();                           
		}

        #region 导入商品
        /// <summary>
        /// Asks for confirmation, checks ImportSetInfo, picks the import mode and file, then parses
        /// and writes rows. The first row of ImportSetInfo is read by column position: 0–12 are the
        /// file column numbers for the 13 fields (0 means not imported), 13 is the expected field
        /// count per line, and 14 is the separator. iRet carries the outcome out of the async
        /// lambda: 1 success, 0 general failure, -1 short line, -2 duplicate key.
        /// </summary>
        public void ImportProduct()
        {
            string strFolderPath, strTmp;
            int iTag;

            if (MessageDialog.Instance.ShowQuentionDialog("提示", "是否要导入基础资料?") == DialogResult.No)
            {
                return;
            }

            DataTable dt = new DataTable();
            // Only Rows[0] is used below; every later index into dt assumes at least 15 columns in
            // this table.
            dt = DBAccess.DBAccess.DALDir.ExecuteTable("select * from ImportSetInfo");
            if (dt.Rows.Count < 1)
            {
                MessageDialog.Instance.ShowInfoDialog("提示", "请先配置导入项");
                return;
            }

            strFolderPath = string.Empty;
            // Directory holding the running assembly, taken from its CodeBase URI.
            strTmp = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            // The import folder sits beside the program folder, not inside it. For example,
            // "\Program Files\App" is cut at the last backslash to "\Program Files" and becomes
            // "\Program Files\导入文件". With no backslash, the folder is created under the program
            // directory itself.
            iTag = strTmp.LastIndexOf('\\');

            if (iTag == -1)
            {
                strFolderPath = strTmp;
                strFolderPath += "\\导入文件";
            }
            else
            {
                strFolderPath = strTmp.Substring(0, iTag);
                strFolderPath += "\\导入文件";
            }

            if (!Directory.Exists(strFolderPath))
            {               
                Directory.CreateDirectory(strFolderPath);
            }

            // These index names are reused in the catch at the end: a failure message that
            // contains either name (case-insensitive) is reported as a duplicate record.
            string strIndexBarcode = "Index1GdInfo0000111987";
            string strIndexcode = "Index2GdInfo1111222876";

            // When the mode prompt is enabled, the choice is persisted in LastImportWay before the
            // file dialog. If the prompt is off, the previously saved LastImportWay decides the
            // mode. Cancelling here ends the import with no change to the database.
            if (ConfigLogic.Instance.Param.AddImportIncreWay.Equals("1"))
            {
                FrmImportWay frmImportWay = new FrmImportWay();
                if (frmImportWay.ShowDialog() == DialogResult.OK)
                {
                    ConfigLogic.Instance.Param.LastImportWay = frmImportWay.m_iType.ToString();
                    ConfigLogic.Instance.SaveConfig();
                }
                else
                {
                    return;
                }
                // Mode 1 (delete-then-insert per row) gets an extra confirmation because each line
                // costs two statements.
                if (frmImportWay.m_iType == 1)
                {
                    DialogResult drsult = MessageBox.Show("请注意：增量导入比较耗时。\r\n\r\n当增量导入数据量较大时，请考虑采用全部数据，覆盖导入的方式。\r\n\r\n是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (drsult == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            
            openFileDialog.InitialDirectory = strFolderPath;
            openFileDialog.FileName = "fileName";
                                
            openFileDialog.Filter = "文本文件|*.*";           

            // Cancelling the file dialog returns before GdInfo is touched, so the overwrite drop
            // below happens only once a file has been chosen.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //覆盖导入
                if (ConfigLogic.Instance.Param.LastImportWay.Equals("0"))
                {
                    // Overwrite mode ("0") rebuilds GdInfo empty, then BulkCopy fills it later.
                    // The schema here must stay in step with the 13 names in lsImpportDestField
                    // and with the numeric positions 11 (GdStock) and 12 (GdPrice).
                    string deleteTable = "Drop table GdInfo";
                    DBAccess.DBAccess.DALDir.ExecuteNonQuery(deleteTable);

                    String CreateTable = @"CREATE TABLE GdInfo (
                                              GdBarCode nvarchar(48) NULL,
                                              GdCode nvarchar(48) NULL,
                                              GdArtNO nvarchar(36) NULL,
                                              GdStyle nvarchar(36),
                                              GdName nvarchar(128),
                                              GdColorID nvarchar(24),
                                              GdColorName nvarchar(24),
                                              GdSizeID nvarchar(24),
                                              GdSizeName nvarchar(24),
                                              Property1	nvarchar(48),
                                              Property2 nvarchar(48),
                                              GdStock int DEFAULT 0,
                                              GdPrice numeric(12,2) DEFAULT 0
                                            );";
                    DBAccess.DBAccess.DALDir.ExecuteNonQuery(CreateTable);

                    string createIndexBarcode;
                    // The unique index goes on the key column chosen by iBarOutIn. With iBarOutIn
                    // 1, GdCode is unique and GdBarCode is not; otherwise GdBarCode is unique. The
                    // incremental DELETE below uses the same key, so a re-imported item replaces
                    // its old row instead of hitting the unique index.
                    if (GlobalRunConfig.GetInstance().iBarOutIn == 1)
                    {
                        createIndexBarcode = " CREATE INDEX Index1GdInfo0000111987 ON GdInfo ( GdBarCode );";
                    }
                    else
                    {
                        createIndexBarcode = string.Format("CREATE UNIQUE INDEX {0} ON GdInfo ( GdBarCode );", strIndexBarcode);
                    }
                    DBAccess.DBAccess.DALDir.ExecuteNonQuery(createIndexBarcode);

                    string createIndexcode;
                    if (GlobalRunConfig.GetInstance().iBarOutIn == 1)
                        createIndexcode = string.Format("CREATE UNIQUE INDEX {0} ON GdInfo ( GdCode );", strIndexcode);
                    else
                        createIndexcode = " CREATE INDEX Index2GdInfo1111222876 ON GdInfo ( GdCode );";

                    DBAccess.DBAccess.DALDir.ExecuteNonQuery(createIndexcode);

                    DBAccess.DBAccess.DALDir.Save();                
                }                
            }
            else
            {
                return;
            }

            //准备数据
            List<string> lsImpportDestField;//目标字段
            // Destination field names in ImportSetInfo column order; position i here matches
            // dt.Rows[0][i] and becomes STROrder.iDestIndex.
            lsImpportDestField = new List<string>();

            lsImpportDestField.Add("GdBarCode");
            lsImpportDestField.Add("GdCode");
            lsImpportDestField.Add("GdArtNO");
            lsImpportDestField.Add("GdStyle");
            lsImpportDestField.Add("GdName");
            lsImpportDestField.Add("GdColorID");
            lsImpportDestField.Add("GdColorName");
            lsImpportDestField.Add("GdSizeID");
            lsImpportDestField.Add("GdSizeName"); 
            lsImpportDestField.Add("Property1"); 
            lsImpportDestField.Add("Property2"); 
            lsImpportDestField.Add("GdStock"); 
            lsImpportDestField.Add("GdPrice");

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select ");

            List<STROrder> lsDestField = new List<STROrder>();

            int i = 0;
            int iTmpIndex = 0;
            // Keeps only fields with a positive column number, pairing that number with the field
            // name and its destination position, then sorts the list. From here on, list position
            // k is both the k-th column of the SELECT and the {k} placeholder of the INSERT, and
            // it is filled from aryArgs[k] of a file line.
            for (i = 0; i < 13; i++)
            {
                if (Convert.ToInt32(dt.Rows[0][i]) > 0)
                {
                    STROrder obj  = new STROrder(Convert.ToInt32(dt.Rows[0][i]), lsImpportDestField[i], i);
                    lsDestField.Add(obj);
                }
            }
            lsDestField.Sort();

            string strSql, strDeleteSql, strInsertSql = "";

            strSql = string.Empty;
            // Key-based DELETE template for mode 1. It targets GdBarcode when iBarOutIn is 0 and
            // GdCode otherwise, matching the unique index chosen above.
            strDeleteSql = "Delete from GdInfo where ";
            if (GlobalRunConfig.GetInstance().iBarOutIn == 0)
            {
                strDeleteSql += "GdBarcode='{0}'";
            }
            else
            {
                strDeleteSql += "GdCode='{0}'";
            }
            strInsertSql = "Insert Into GdInfo(";

            iTmpIndex = 0;
            for (iTmpIndex = 0; iTmpIndex < lsDestField.Count; iTmpIndex++)
            {
                sbSql.Append(lsDestField[iTmpIndex].strOriName);
                sbSql.Append(",");

                strInsertSql = strInsertSql + lsDestField[iTmpIndex].strOriName + ",";
            }

            // Drops the trailing comma; if no field was mapped this removes the last character of
            // "select " instead.
            sbSql.Remove(sbSql.Length - 1, 1);

            if (strInsertSql.Length > 0)
            {
                strInsertSql = strInsertSql.Substring(0, strInsertSql.Length - 1);
            }

            strInsertSql += ") Values(";

            // lsNumIndex records list positions of GdStock/GdPrice so those values are left
            // unquoted and normalised by ToSqlNumber.
            List<int> lsNumIndex = new List<int>();

            iTmpIndex = 0;
            // "{{{0}}}" formats to a bare placeholder such as {2}, and "'{{{0}}}'" to a quoted one
            // such as '{0}'. For example, with GdBarCode, GdName, GdPrice in that sorted order,
            // the result is Insert Into GdInfo(GdBarCode,GdName,GdPrice) Values('{0}','{1}',{2});
            // and lsNumIndex is [2].
            for (iTmpIndex = 0; iTmpIndex < lsDestField.Count; iTmpIndex++)
            {
                if (lsDestField[iTmpIndex].iDestIndex == 11 || lsDestField[iTmpIndex].iDestIndex == 12)
                {
                    lsNumIndex.Add(iTmpIndex);
                    strInsertSql += string.Format("{{{0}}},", iTmpIndex);
                }
                else
                {
                    strInsertSql += string.Format("'{{{0}}}',", iTmpIndex);
                }
            }

            if (strInsertSql.Length > 0)
            {
                strInsertSql = strInsertSql.Substring(0, strInsertSql.Length - 1);
            }
            
            strInsertSql += ");";

            sbSql.Append(" from GdInfo");

            // Converts each field's stored column number to a zero-based index into a split line,
            // e.g. column 3 becomes aryArgs[2]. A value of -1 means the field is not imported. The
            // key tags are read only in mode 1 and the stock/price tags in every mode.
            int iPriceTag = -1;
            int iStockTag = -1;
            int iInnerBarTag = -1;
            int iOutBarTag = -1;
            foreach (STROrder stro in lsDestField)
            {
                if (stro.iDestIndex == 1)
                {
                    iInnerBarTag = stro.iOriIndex - 1;
                }
                else if (stro.iDestIndex == 0)
                {
                    iOutBarTag = stro.iOriIndex - 1;
                }
                else if (stro.iDestIndex == 11)
                {
                    iStockTag = stro.iOriIndex - 1;
                }
                else if (stro.iDestIndex == 12)
                {
                    iPriceTag = stro.iOriIndex - 1;
                }
            }

            string cSeparator;
            // The separator is stored as text; the two Chinese words stand for tab and space, and
            // any other value is used literally as the delimiter.
            if (dt.Rows[0][14].ToString() == "制表符")
            {
                cSeparator = "\t";
            }
            else if (dt.Rows[0][14].ToString() == "空格")
            {
                cSeparator = " ";
            }
            else
            {
                cSeparator = dt.Rows[0][14].ToString();
            }

            // Minimum number of fields a line must split into; every row loop also copies or
            // formats exactly this many values.
            int iColumnNum = Convert.ToInt32(dt.Rows[0][13]);

            string path = openFileDialog.FileName;

            int iTotalNum = 0;
            int iCurrent = 0;

            // Encoding.Default reads the file in the system code page, so source files are
            // expected in that encoding rather than UTF-8 with no BOM.
            StreamReader sr = new StreamReader(path, Encoding.Default);
            string strTemp = string.Empty;
            int iRet = 1;

            // When the file has a header line it is consumed here. For the Grasp ERP its first two
            // fields are saved as GraspInfo, which needs at least two fields in that header. The
            // same skip is repeated after the reader is rewound.
            if (ConfigLogic.Instance.Param.ImportTopTitle.Equals("1"))
            {
                string strHead;
                strHead = sr.ReadLine();
                if (ConfigLogic.Instance.Param.ERP.Equals("Grasp"))
                {
                    string[] strValues;
                    strValues = strHead.Replace(cSeparator, "\t").Split('\t');
                    ConfigLogic.Instance.Param.GraspInfo = strValues[0] + "," + strValues[1];
                    ConfigLogic.Instance.SaveConfig();
                }
            }

            // Runs the counting pass and the import pass inside AsyncExecuteForm, which shows
            // progress through exe.SetMessage. Variables such as sr, iRet, iCurrent, strTemp and i
            // are captured and shared with the code after this call.
            AsyncExecuteForm.Show("系统提示", "正在导入基础资料,请稍等...", new AsyncRunHandler(exe =>
            {
                try
                {
                    // First pass only counts lines for the progress text; iTotalNum includes the
                    // header line when one exists.
                    while (!sr.EndOfStream)
                    {
                        sr.ReadLine();
                        iTotalNum++;
                    }
                }
                catch (Exception ex)
                {                    
                    ZenraNo.DataBusiness.Log.WriteLog(ex.Message.ToString());
                }

                #region 选择导入方式
                if (ConfigLogic.Instance.Param.LastImportWay.Equals("0"))
                {
                    strTemp = string.Format("正覆盖导入基础资料,共{0}行,已导0行", iTotalNum);
                }
                else if (ConfigLogic.Instance.Param.LastImportWay.Equals("1"))
                {
                    strTemp = string.Format("正增量导入基础资料,共{0}行,已导0行", iTotalNum);
                }
                else if (ConfigLogic.Instance.Param.LastImportWay.Equals("2"))
                {
                    strTemp = string.Format("正在全新增量导入基础资料，共{0}行，已导入0行", iTotalNum);
                }
                exe.SetMessage(strTemp);
                #endregion
            
                //将要执行的SQL语句获取到strSql中
                strSql = string.Empty;
                // For overwrite mode this SELECT is the shape BulkCopy fills, so its column order
                // must match the value order in each tempParams array.
                strSql = sbSql.ToString();

                try
                {                    
					// Seeks the underlying stream back to the start so the data lines can be read
					// a second time after the counting pass.
					sr.BaseStream.Seek(0, SeekOrigin.Begin);
				
					if (ConfigLogic.Instance.Param.ImportTopTitle.Equals("1"))
						sr.ReadLine();    
					
                    #region 覆盖
			 		if(ConfigLogic.Instance.Param.LastImportWay.Equals("0"))
                    {
                        //此处是优化之后，提建议使用此方式，插入数据更加快速		
						DBAccess.DBAccess.DALDir.BulkCopy(strSql, false, (rsSet, rd) =>
						{
							string[] aryArgs = null;
							object[] tempParams = null;
							i = 0;

							while (!sr.EndOfStream)
							{
								// iCurrent counts every data line read, blank ones included; it is
								// the line number used in the final error dialog.
								iCurrent++;
								strTemp = sr.ReadLine().Replace(cSeparator, "\t");
								//去除装饰字符
								if (!ConfigLogic.Instance.Param.ImportDecaIndex.Equals("0"))
								{
									strTemp = strTemp.Replace(ConfigLogic.Instance.Param.ImportDecaration.Split(',')[Convert.ToInt32(ConfigLogic.Instance.Param.ImportDecaIndex)], "");
								}
								// Straight quotes are swapped for curly ones so no field can close
								// the quoted literals built from strInsertSql and strDeleteSql;
								// e.g. O'Neil is stored as O‘Neil. The swap is applied in all
								// three modes.
								strTemp = strTemp.Replace("\"", "“");
								strTemp = strTemp.Replace(@"'", "‘");

								if (strTemp.Length >= 1)
								{
									aryArgs = strTemp.Split('\t');										
									// A line with fewer fields than iColumnNum sets iRet to -1.
									// The return leaves this BulkCopy callback, and the remaining
									// lines are not read.
									if (aryArgs.Length < iColumnNum)
									{
										iRet = -1;										
										return;
									}

									// Blank stock or price text becomes "0", which also lets
									// ToSqlNumber parse it in the incremental modes.
									if ((iStockTag != -1 && aryArgs.Length > iStockTag) && aryArgs[iStockTag].Trim().Length < 1)
									{										
										aryArgs[iStockTag] = "0";
									}
									if ((iPriceTag != -1 && aryArgs.Length > iPriceTag) && aryArgs[iPriceTag].Trim().Length < 1)
									{										
										aryArgs[iPriceTag] = "0"; 
									}

									// Progress is refreshed every 2000 lines here, every 50 in
									// mode 1 and every 100 in mode 2.
									if ((iCurrent % 2000) == 0)
									{
										strTemp = string.Format("正覆盖导入基础资料,共{0}行,已导{1}行", iTotalNum, iCurrent);									
										exe.SetMessage(strTemp);
									}

									tempParams = new object[iColumnNum];
									for (i = 0; i < iColumnNum; i++)
									{
										tempParams[i] = aryArgs[i];
									}

									// A failed insert logs the line number, marks iRet 0, closes
									// the reader and rethrows. The outer catch then decides
									// between a general error and a duplicate-key error.
									try
									{
											rd.SetValues(tempParams);
											rsSet.Insert(rd);
									}
									catch (Exception ex)
									{                                        
										ZenraNo.DataBusiness.Log.WriteLog(ex.Message.ToString()+",当前行号为："+iCurrent.ToString());					
										iRet = 0;
										sr.Close();

										throw ex;
									}
								}
							}
						});
                }
                    #endregion
                    #region 增量
                //增量导入
                else if (ConfigLogic.Instance.Param.LastImportWay.Equals("1"))
                {
                    string[] aryArgs = null;
                    i = 0;
                    while (!sr.EndOfStream)
                    {
                        iCurrent++;
                        strTemp = sr.ReadLine().Replace(cSeparator, "\t");
                        //去除装饰字符
                        if (!ConfigLogic.Instance.Param.ImportDecaIndex.Equals("0"))
                        {
                            strTemp = strTemp.Replace(ConfigLogic.Instance.Param.ImportDecaration.Split(',')[Convert.ToInt32(ConfigLogic.Instance.Param.ImportDecaIndex)], "");
                        }
                        strTemp = strTemp.Replace("\"", "“");
                        strTemp = strTemp.Replace(@"'", "‘");

                        if (strTemp.Length >= 1)
                        {
                            aryArgs = strTemp.Split('\t');
                            if (aryArgs.Length < iColumnNum)
                            {
                                iRet = -1;
                                // Here the return leaves the whole AsyncExecuteForm lambda with
                                // iRet -1, so the final status message is not set and the final
                                // dialog reports the short line.
                                return;
                            }

                            if ((iStockTag != -1 && aryArgs.Length > iStockTag) && aryArgs[iStockTag].Trim().Length < 1)
                            {
                                aryArgs[iStockTag] = "0";
                            }
                            if ((iPriceTag != -1 && aryArgs.Length > iPriceTag) && aryArgs[iPriceTag].Trim().Length < 1)
                            {
                                aryArgs[iPriceTag] = "0";
                            }

                            if ((iCurrent % 50) == 0)
                            {
                                strTemp = string.Format("正增量导入基础资料,共{0}行,已导{1}行", iTotalNum, iCurrent);
                                exe.SetMessage(strTemp);
                            }
                            
                            try
                            {
                                // Numeric fields are normalised before formatting because they go
                                // into the INSERT unquoted.
                                foreach (int iNumIndex in lsNumIndex)
                                {
                                    if (iNumIndex < aryArgs.Length)
                                        aryArgs[iNumIndex] = ToSqlNumber(aryArgs[iNumIndex]);
                                }

                                // The key value comes from aryArgs at the key's tag, so the key
                                // field must be mapped in ImportSetInfo for this mode.
                                if (GlobalRunConfig.GetInstance().iBarOutIn == 0)
                                {
                                    strSql = string.Format(strDeleteSql, aryArgs[iOutBarTag]);
                                }
                                else
                                { 
                                    strSql = string.Format(strDeleteSql, aryArgs[iInnerBarTag]); 
                                }

                                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, true);

                                // string.Format has no array overload here, so each supported
                                // count from 1 to 13 passes exactly that many fields; placeholder
                                // {k} takes aryArgs[k].
                                if (iColumnNum == 1)
                                    strSql = string.Format(strInsertSql, aryArgs[0]);
                                else if (iColumnNum == 2)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1]);
                                else if (iColumnNum == 3)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2]);
                                else if (iColumnNum == 4)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3]);
                                else if (iColumnNum == 5)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4]);
                                else if (iColumnNum == 6)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5]);
                                else if (iColumnNum == 7)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6]);
                                else if (iColumnNum == 8)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7]);
                                else if (iColumnNum == 9)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8]);
                                else if (iColumnNum == 10)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8],aryArgs[9]);
                                else if (iColumnNum == 11)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9], aryArgs[10]);
                                else if (iColumnNum == 12)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9], aryArgs[10], aryArgs[11]);
                                else if (iColumnNum == 13)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9], aryArgs[10], aryArgs[11], aryArgs[12]);

                                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, true);
                                
                            }
                            catch (Exception ex)
                            {
                                ZenraNo.DataBusiness.Log.WriteLog("增量导入："+ex.Message.ToString()+",当前行号为："+iCurrent.ToString());					
                                iRet = 0;
                                sr.Close();

                                throw ex;
                            }
                        }
                    }

                    try
                    {
                        // Save is only called when at least one line was read. A failure here is
                        // logged and turns iRet to 0 without rethrowing.
                        if (iCurrent > 0)
                            DBAccess.DBAccess.DALDir.Save();
                    }
                    catch (Exception ex)
                    {
                        ZenraNo.DataBusiness.Log.WriteLog("增量导入基础资料出错:" + ex.Message.ToString());					
                        iRet = 0;
                    }
                }
                    #endregion
                    #region 全新增量
                //全新
                else if (ConfigLogic.Instance.Param.LastImportWay.Equals("2"))
                {
                    string[] aryArgs = null;
                    i = 0;
                    while (!sr.EndOfStream)
                    {
                        iCurrent++;
                        strTemp = sr.ReadLine().Replace(cSeparator, "\t");
                        //去除装饰字符
                        if (!ConfigLogic.Instance.Param.ImportDecaIndex.Equals("0"))
                        {
                            strTemp = strTemp.Replace(ConfigLogic.Instance.Param.ImportDecaration.Split(',')[Convert.ToInt32(ConfigLogic.Instance.Param.ImportDecaIndex)], "");
                        }
                        strTemp = strTemp.Replace("\"", "“");
                        strTemp = strTemp.Replace(@"'", "‘");

                        if (strTemp.Length >= 1)
                        {
                            aryArgs = strTemp.Split('\t');
                            if (aryArgs.Length < iColumnNum)
                            {
                                iRet = -1;
                                return;
                            }

                            if ((iStockTag != -1 && aryArgs.Length > iStockTag) && aryArgs[iStockTag].Trim().Length < 1)
                            {
                                aryArgs[iStockTag] = "0";
                            }
                            if ((iPriceTag != -1 && aryArgs.Length > iPriceTag) && aryArgs[iPriceTag].Trim().Length < 1)
                            {
                                aryArgs[iPriceTag] = "0";
                            }

                            if ((iCurrent % 100) == 0)
                            {
                                strTemp = string.Format("正在全新增量导入基础资料，共{0}行，已导{1}行", iTotalNum, iCurrent);                                
                                exe.SetMessage(strTemp);
                            }
                
                            try
                            {
                                foreach (int iNumIndex in lsNumIndex)
                                {
                                    if (iNumIndex < aryArgs.Length)
                                        aryArgs[iNumIndex] = ToSqlNumber(aryArgs[iNumIndex]);
                                }

                                if (iColumnNum == 1)
                                    strSql = string.Format(strInsertSql, aryArgs[0]);
                                else if (iColumnNum == 2)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1]);
                                else if (iColumnNum == 3)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2]);
                                else if (iColumnNum == 4)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3]);
                                else if (iColumnNum == 5)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4]);
                                else if (iColumnNum == 6)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5]);
                                else if (iColumnNum == 7)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6]);
                                else if (iColumnNum == 8)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7]);
                                else if (iColumnNum == 9)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8]);
                                else if (iColumnNum == 10)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9]);
                                else if (iColumnNum == 11)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9], aryArgs[10]);
                                else if (iColumnNum == 12)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9], aryArgs[10], aryArgs[11]);
                                else if (iColumnNum == 13)
                                    strSql = string.Format(strInsertSql, aryArgs[0], aryArgs[1], aryArgs[2], aryArgs[3], aryArgs[4], aryArgs[5], aryArgs[6], aryArgs[7], aryArgs[8], aryArgs[9], aryArgs[10], aryArgs[11], aryArgs[12]);

                                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, true);
                            }
                            catch (Exception ex)
                            {
                                ZenraNo.DataBusiness.Log.WriteLog("全新增量"+ex.Message.ToString()+",当前行号为："+iCurrent.ToString());					
                                iRet = 0;
                                sr.Close();

                                throw ex;
                            }
                        }                       
                    }

                    try
                    {
                        if (iCurrent > 0)
                            DBAccess.DBAccess.DALDir.Save();
                    }
                    catch (Exception ex)
                    {
                        ZenraNo.DataBusiness.Log.WriteLog("全新增量导入基础资料出错:" + ex.Message.ToString());	
                        iRet = 0;
                    }
                }
                #endregion

                    // iRet is still 1 only if no path above marked a failure; the reader is closed
                    // on both outcomes.
                    if (iRet == 1)
                {
                    strTemp = string.Format("正在导入基础资料，共{0}行，已导入{0}行", iTotalNum);
                    exe.SetMessage(strTemp);

                    sr.Close();
                    strSql = "select GdBarCode from GdInfo where GdBarcode='123455677'";
                    DBAccess.DBAccess.DALDir.ExecuteScalar(strSql, false);
                    strSql = "select GdBarCode from GdInfo where GdCode='655353535'";
                    DBAccess.DBAccess.DALDir.ExecuteScalar(strSql, false);
                    // Runs only when neither GdBarCode nor GdCode was mapped (both column numbers
                    // 0). GdCode is then built from other columns according to barSplitSet. For
                    // example, iItem 2 gives GdArtNO+GDSizeID, and iItem 3 with iColorSerial 2
                    // gives GdStyle+sep1+GDColorID+sep2+GDSizeID. "select 1" is run when iItem
                    // matches no case.
                    if (Convert.ToInt32(dt.Rows[0][0].ToString()) == 0 && Convert.ToInt32(dt.Rows[0][1].ToString()) == 0)
                    {
                        if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 1)
                        {
                            if (GlobalRunConfig.GetInstance().barSplitSet.iColorSerial == 2)
                            {
                                strSql = "Update GdInfo set GdCode=GdStyle+GDColorID+GDSizeID";
                            }
                            else if (GlobalRunConfig.GetInstance().barSplitSet.iSizeSerial == 2)
                            {
                                strSql = "Update GdInfo set GdCode=GdStyle+GDSizeID+GDColorID";
                            }
                        }
                        else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 2)
                        {
                            strSql = "Update GdInfo set GdCode=GdArtNO+GDSizeID";
                        }
                        else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 3)
                        {
                            if (GlobalRunConfig.GetInstance().barSplitSet.iColorSerial == 2)
                            {
                                strSql = "Update GdInfo set GdCode=GdStyle+'" + GlobalRunConfig.GetInstance().barSplitSet.strSeparator1;
                                strSql = strSql + "'+GDColorID+'" + GlobalRunConfig.GetInstance().barSplitSet.strSeparator2 + "'+";
                                strSql = strSql + "GDSizeID";
                            }
                            else if (GlobalRunConfig.GetInstance().barSplitSet.iSizeSerial == 2)
                            {
                                strSql = "Update GdInfo set GdCode=GdStyle+'" + GlobalRunConfig.GetInstance().barSplitSet.strSeparator1;
                                strSql = strSql + "'+GDSizeID+'" + GlobalRunConfig.GetInstance().barSplitSet.strSeparator2 + "'+";
                                strSql = strSql + "GDColorID";
                            }
                        }
                        else if (GlobalRunConfig.GetInstance().barSplitSet.iItem == 4)
                        {
                            strSql = "Update GdInfo set GdCode=GdArtNO+'" + GlobalRunConfig.GetInstance().barSplitSet.strSeparator1 + "'+GDSizeID";
                        }
                        else
                        {
                            strSql = "select 1";
                        }
                        DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
                    }
                    exe.SetMessage("数据导入完成！");
                    Thread.Sleep(100);
                }
                else
                {
                    sr.Close();
                    exe.SetMessage("数据导入出错！");
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // The exception text is upper-cased and searched for either index name. A hit
                // means a unique index on GdBarCode or GdCode rejected a row, and iRet becomes -2.
                strTmp = ex.Message.ToString().ToUpper();
                ZenraNo.DataBusiness.Log.WriteLog(ex.Message.ToString());					
                if (strTmp.IndexOf(strIndexBarcode.ToUpper()) != -1 || strTmp.IndexOf(strIndexcode.ToUpper()) != -1)
                {
                    iRet = -2;
                }
                else
                {
                    iRet = 0;
                }
            }
            }), null, false, true);

            // Reports the result recorded by the async work. The line shown is iCurrent + 1; for
            // example, a failure on the fifth data line shows 6, which is that line's position in
            // a file with one header line.
            if (iRet == 1)
            {
                MessageDialog.Instance.ShowInfoDialog("提示", "导入基础资料成功！");
                return;
            }
            if (iRet == -2)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", string.Format("导入出错，导入基础资料有重复记录。\r\n记录所在行为：{0}", ++iCurrent));
                return;
            }
            MessageDialog.Instance.ShowErrorsDialog("警告", string.Format("导入出错，请检查文件格式或数据内容等是否正确。\r\n当前记录所在行为：{0}", ++iCurrent));
        }

        #endregion

        /// <summary>
        /// Parses with the invariant culture and Float style and writes it back invariant, so the
        /// SQL literal always uses "." as the decimal point. For example, " 12.50 " becomes "12.50"
        /// and "-3" stays "-3". Text such as "12,5" or "abc" throws FormatException, which the row
        /// catch turns into a failed import.
        /// </summary>
        private static string ToSqlNumber(string strValue)
        {
            return decimal.Parse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the F17 flag in both GlobalRunConfig and FrmLogin, then closes this form before
        /// running the base F17 handling.
        /// </summary>
        protected override void KeyDownF17()
        {
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            Close();
            base.KeyDownF17();
        }
    }
}
