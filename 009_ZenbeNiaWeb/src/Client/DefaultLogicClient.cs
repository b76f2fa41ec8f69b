/*
 * Implements the default upload and download logic over the local database reached through _dal.
 * WebUpload runs the configured select scripts, pushes every row into Analysis as text, and queues
 * update statements in ParamsCollection or Params. WebUploadComplete then runs those statements,
 * so it has to be called after WebUpload. HttpDownload writes rows read from downloaded text
 * files, and WebDownload writes rows already held in a TableList. Both look up the target table in
 * cxml.DownList and either bulk copy through a SQL Server CE result set or run one insert per row,
 * optionally deleting old rows first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZenbeNia.Web.Client
{
	public sealed class DefaultLogicClient : Web.Core.ILogicClient
	{
		#region 常量
		
		/// <summary>
		/// Progress interval in rows for file writes and for non-incremental HttpDownload inserts,
		/// so a message appears every 1000 rows.
		/// </summary>
		const int ROWCOUNTHTTP = 1000;

        /// <summary>
        /// Progress interval for incremental HttpDownload inserts and for every WebDownload path.
        /// </summary>
        const int ROWCOUNTWEB = 300;

		/// <summary>
		/// Separates the sections of the WebUpload parameter; only the second section (index 1) is
		/// read.
		/// </summary>
		const char CMDSplite = '|';

		#endregion

		public DefaultLogicClient()
		{
		}
		

		#region 实现上传

		/// <summary>
		/// Returns the serialised rows from Analysis.PushFinish, or "__empty" when no select
		/// returned a row. Example: param "X|{A:c1,c2};{B}" gives entry A with columns c1 and c2,
		/// which fill {0} and {1} in A's SqlCommand and UpCommand. Entry B has no column list, so
		/// B's commands are used unformatted.
		/// </summary>
		public override string WebUpload(string param)
		{
			MessageShow("正在读取上传的数据...");
			StringBuilder si = new StringBuilder(); //显示上传那些表
			//按顺序传送过来的表名称, {表1,表2,表3 };{表4;表5;表6}
            string[] tables = param.Split(CMDSplite)[1].Split(';');
			
			// Set once any select of any table yields a row, and it decides the "__empty" result.
			bool hasRows = false;

			foreach (string eachtable in tables)
			{
				//每表中分离出{表1,表2,表3}
				string[] eachpostables = eachtable.TrimStart('{').TrimEnd('}').Split(':');
				
				//表名
                string eachSaveTableName = eachpostables[0];
				//要更新的列
				string[] eachupcolumns = eachpostables.Length > 1 ? eachpostables[1].Split(',') : null;
				//从XML文件中得到可以上传的表脚本和表要更新的脚本
				Analysis.ClientXml.Up up = cxml.UpList[eachSaveTableName];
				// si collects the display names of all tables, for the progress message only.
				si.Append(up.Value + ",");
				string __upSQL = eachupcolumns == null ? up.SqlCommand : string.Format(up.SqlCommand, eachupcolumns);
				string __up = eachupcolumns == null ? up.UpCommand : string.Format(up.UpCommand, eachupcolumns);
				// Params is overwritten for each table, so after the loop it holds the last
				// table's update command. WebUploadComplete runs it only when ParamsCollection is
				// empty.
				Params = __up;
				// Key names are upper-cased so they can be matched against upper-cased reader
				// column names below.
				string[] pks = (up.PK.Trim().Length > 0 ? up.PK.ToUpper().Split(',') : new string[0]);
				// Without a primary key the whole update statement is queued once per table rather
				// than once per row.
				if (pks.Length == 0 && __up.Length > 0) ParamsCollection.Add(__up);
				// Adding "where 1=1" lets each key condition be appended as " and ...". The check
				// is case-sensitive, so an upper-case "WHERE" does not count as present.
				if (__up.Length > 0 && pks.Length > 0 && __up.IndexOf("where") == -1)
				{
					__up = __up + " where 1=1 ";
				}
				//分离出上传的脚本多个
				string[] eachsqlsx = __upSQL.Split('|');
				// Only the first script of a '|'-separated list produces per-row update
				// statements; later scripts only add their rows to Analysis.
				bool mainOrder = true;
				for (int eachcounter = 0; eachcounter < eachsqlsx.Length; eachcounter++)//多条脚本时后继表不生成update语句
				{
					string eachsqls = eachsqlsx[eachcounter];
					_dal.ExecuteReader(eachsqls, delegate(System.Data.Common.DbDataReader dr)
					{		
                        bool mainOrderHasRows = false;
						int eachcolums = dr.FieldCount;
						while (dr.Read())
						{
							if (!hasRows)
							{
								hasRows = true;
							}
                            mainOrderHasRows = true;
							StringBuilder sbup = new StringBuilder(__up);
							for (int eachgetcolums = 0; eachgetcolums < eachcolums; eachgetcolums++)
							{
								string __tSplite = string.Empty;
								// Booleans become "1" or "0", database nulls become the DBNULL
								// token "NULL", and every other value is its trimmed string.
								if (dr.GetFieldType(eachgetcolums).FullName == "System.Boolean" && __tSplite != DBNULL)
								{
									__tSplite = dr.IsDBNull(eachgetcolums) ? DBNULL : (dr.GetBoolean(eachgetcolums) ? 1 : 0).ToString();
								}
								else
								{
									__tSplite = dr.IsDBNull(eachgetcolums) ? DBNULL : dr[eachgetcolums].ToString().Trim();
								}
								// Non-null key columns of the first script add a condition such as
								// " and ID='O''Brien'", with single quotes doubled.
								if (mainOrder && __tSplite != DBNULL && __up.Length > 0 && pks.Length > 0 
                                    && Array.IndexOf(pks, dr.GetName(eachgetcolums).ToUpper()) != -1)
								{
                                    sbup.Append(" and " + dr.GetName(eachgetcolums) + "=" + "'" + __tSplite.Replace("'", "''") + "'");
								}
								Analysis.PushField(__tSplite);
							}
							// Ends the current row in Analysis after all of its fields have been
							// pushed.
							Analysis.PushRow(null);
							if (mainOrder && pks.Length > 0 && __up.Length > 0)
							{
                                ParamsCollection.Add(sbup.ToString());
							}
						}
					});
					// Names the table by the script's position within this entry, so each upload
					// entry starts again at "__Table_0".
					Analysis.PushTable(string.Format("__Table_{0}", eachcounter));
					mainOrder = false;
				}
			}
			
			// An empty string here only changes the message; the return value still depends on
			// hasRows.
			string p = Analysis.PushFinish();
			if (p.Length == 0)
			{
                MessageShow(string.Format("{0} 没有数据可以上传!", si.ToString().TrimEnd(',')));
			}
			else
			{
				MessageShow(string.Format("正在上传 {0}...", si.ToString().TrimEnd(',')));
			}
			return hasRows ? p : "__empty";
		}
		

		/// <summary>
		/// Runs the statements queued by WebUpload and then empties the queue. ParamsCollection
		/// takes priority, and all of its commands run inside one BulkOption callback. Always
		/// returns an empty string.
		/// </summary>
		public override string WebUploadComplete()
		{
			MessageShow("更改上传后标志...");
			if (ParamsCollection.Count > 0)
			{
				_dal.BulkOption(delegate(System.Data.Common.DbCommand cmd)
				{
					foreach (string _temp in ParamsCollection)
					{
						cmd.CommandText = _temp;
						cmd.ExecuteNonQuery();
					}
				});
				ParamsCollection.Clear();
			}
			else if (this.Params.Length > 0)
			{
				_dal.ExecuteNonQuery(Params, null);
				Params = string.Empty;
			}
			return string.Empty;
		}
		#endregion

		#region 实现下载

		/// <summary>
		/// Each file name has the form "&lt;table&gt;_&lt;rowCount&gt;". For example
		/// "Goods_1500.txt" maps to the DownList entry "Goods" with 1500 expected rows. The count
		/// only feeds progress messages, and the text after the last '_' has to parse as an int.
		/// </summary>
		public override void HttpDownload(string param, List<string> localfile)
		{
			MessageShow("准备写入数据...");
			foreach (string file in localfile)
			{
				string t = Path.GetFileNameWithoutExtension(file);
				string table =  t.Substring(0, t.LastIndexOf('_'));
				int rowCount = int.Parse(t.Substring(t.LastIndexOf('_') + 1));
				// If the mapping lacks columns or a table name, the loop stops, so this file and
				// all later files are left unwritten and undeleted.
				Analysis.ClientXml.Down down = cxml.DownList[table];
				if (string.IsNullOrEmpty(down.Columns) || string.IsNullOrEmpty(down.TableName))
					break;

				// A non-incremental mapping that deletes old records clears the entire table
				// before inserting.
				if (down.DeleteOldRecord && !down.Increment)
				{
					MessageShow(string.Format("删除 {0} 的数据...", down.Value));
					_dal.ExecuteNonQuery(string.Format("delete from {0}", down.TableName), null);
				}

				// For incremental deletes, this builds a template with one condition per key that
				// also appears in Columns, matched with exact case. Example: Columns
				// "id,name,code" with PK "id,code" gives " and id='{0}' and code='{2}'".
				StringBuilder __deleteWhere = new StringBuilder();
				if (down.DeleteOldRecord && down.Increment)
				{
					string[] cols = down.Columns.Split(',');
					string[] deleteparam = down.PK.Split(',');
					foreach (string _pt in deleteparam)
					{
						int __param = Array.IndexOf(cols, _pt);
						if (__param >= 0)
						{
							__deleteWhere.Append(" and ").Append(_pt).Append("=" + "'").Append('{').Append(__param).Append('}').Append("'");
						}
					}
				}
				MessageShow(string.Format("正在写入数据 {0} ...", down.Value));
				int rowindex= 0;
			IEnumerable fileRows= Analysis.FPopLine(file);
			bool copied = false;
			// The bulk path is taken only when BulkCopy is configured and the mapping is not
			// incremental with deletion.
			if (cxml.BulkCopy)
			{
				//如果不是持续增量，那么就使用表数据复制
				if (!down.DeleteOldRecord || !down.Increment)	
				{
					ZenbeNia.Data.IDALayer _dalNew = ZenbeNia.Data.DalFactory.WebCompentSql();
					// Field order in the file must match down.Columns, because the record's values
					// are set by position from the select's column list.
					_dal.BulkCopy(string.Format("select {0} from {1}",down.Columns, down.TableName),
							 delegate(System.Data.SqlServerCe.SqlCeResultSet rsSet, System.Data.SqlServerCe.SqlCeUpdatableRecord rd)
							 {
								StringBuilder sbrow = new StringBuilder();
								try
								{
									foreach (string[] row in fileRows)
									{
										// A null row ends reading of this file.
										if (row == null)
											break;
										
										List<object> eachparams = new List<object>();
										foreach (string eachtparam  in row)
										{
											sbrow.Append(eachtparam).Append("|");
											// The token "NULL" is compared after trimming and
											// ignoring case, and it becomes DBNull.Value. Other
											// fields are inserted trimmed.
											if (eachtparam.Trim().ToUpper() == DBNULL)
											{
												eachparams.Add(DBNull.Value);
											}
											else
											{
												eachparams.Add(eachtparam.Trim());
											}
										}
										object[] eachparamz = eachparams.ToArray();
										if (down.DeleteOldRecord && down.Increment)
										{
											_dalNew.ExecuteNonQuery(string.Format("delete from {0} where 1=1 {1}", down.TableName, Utility.StringFormat.Format(__deleteWhere.ToString(), Array.ConvertAll<object, string>(eachparamz, ZenbeNia.Data.Utility.SqlString))), null);
										}
										
										rd.SetValues(eachparamz);
										rsSet.Insert(rd);
										eachparams.Clear();
										sbrow.Remove(0, sbrow.Length);
										if ((++rowindex) % ROWCOUNTHTTP == 0)
										{
											MessageShow(string.Format("写入{0}... [Rows:{1}/{2}]",
											down.Value, rowindex, rowCount));
										}
									}
								}
								catch (System.Data.SqlServerCe.SqlCeException se)
								{
									// Rethrows with the file name, the count of rows already
									// written, and the failing row's fields joined by '|'.
									throw new Exception(DateTime.Now + " 文件批量下载方式写入数据错误." + "文件名:" + file + "->行:" + rowindex + "\n内容:" + sbrow.Remove(sbrow.Length - 1, 1).ToString(),se);
								}
								catch (Exception ex)
								{
									throw new Exception(DateTime.Now + " 文件批量下载方式写入数据错误." + "文件名:" + file + "->行:" + rowindex + "\n内容:" + sbrow.Remove(sbrow.Length - 1, 1).ToString(),ex);
								}
							 });
					MessageShow(string.Format("写入{0}... [Rows:{1}/{2}]",
						down.Value, rowindex, rowCount));
					copied = true;
				}
			}
			if (!copied)
			{
				#region 普通批量下载方式
				// Incremental loads report every 300 rows and all others every 1000.
				int rowcounthttp = down.DeleteOldRecord && down.Increment ? ROWCOUNTWEB : ROWCOUNTHTTP;
				_dal.BulkOption(delegate(System.Data.Common.DbCommand cmd)
				{
					StringBuilder sbrow = new StringBuilder();
					foreach (string[] row in fileRows)
					{
						if (row == null)
							break;

						List<string> eachparams = new List<string>();
						foreach (string eachtparam in row)
						{
							// Null tokens are written unquoted as lower-case null. Other fields
							// are quoted after passing through Data.Utility.SqlString, and the
							// same values fill the delete template by position.
							if (eachtparam.Trim().ToUpper() == DBNULL)
							{
								sbrow.Append(eachtparam.Trim().ToLower()).Append(",");
								eachparams.Add(eachtparam.Trim().ToLower());
							}
							else
							{
								sbrow.Append("'" + ZenbeNia.Data.Utility.SqlString(eachtparam.Trim()) + "'" + ",");
								eachparams.Add(ZenbeNia.Data.Utility.SqlString(eachtparam.Trim()));
							}
						}
						// The delete runs before the insert for each row, so a row whose key
						// already exists is replaced rather than duplicated.
						if (down.DeleteOldRecord && down.Increment)
						{
							cmd.CommandText = string.Format("delete from {0} where 1=1 {1}", down.TableName,Utility.StringFormat.Format(__deleteWhere.ToString(), eachparams.ToArray()));
							cmd.ExecuteNonQuery();
						}
				
						eachparams.Clear();
						// The trailing comma is removed before the insert. This assumes at least
						// one field per row.
						cmd.CommandText = string.Format("insert into {0} ({1}) values ({2})",
							down.TableName, down.Columns, sbrow.ToString().Remove(sbrow.Length - 1, 1));
						cmd.ExecuteNonQuery();
						sbrow.Remove(0, sbrow.Length);
						if ((++rowindex) % rowcounthttp == 0)
						{
							MessageShow(string.Format("写入{0}... [Rows:{1}/{2}]",
							 down.Value, rowindex, rowCount));
						}
					}
				});
				#endregion
				MessageShow(string.Format("写入{0}... [Rows:{1}/{2}]",
						down.Value, rowindex, rowCount));
			}
				MessageShow(string.Format("删除下载的文件 {0}.txt.",t));
				// The file is deleted after it has been written, whichever path was used.
				File.Delete(file);
			}
			MessageShow("写入数据完成!");
		}
		

		/// <summary>
		/// Writes every TableEntity into its DownList mapping. Tables with no rows, or whose
		/// mapping lacks columns or a table name, are skipped and the loop moves on to the next
		/// table. tables is cleared at the end.
		/// </summary>
		public override string WebDownload(string param, TableList tables)	//同时下载并备
		{
			foreach (TableEntity table in tables)
			{
				#region 缓存成批量样式
				ZenbeNia.Data.DALayer.BulkUpdateHandler bulkUpdate = null;
				if (table.Rows.Count == 0)
					continue;
				Analysis.ClientXml.Down down = cxml.DownList[table.ClientName];
				if (string.IsNullOrEmpty(down.Columns) || string.IsNullOrEmpty(down.TableName))
					continue;
				
				// Same delete-all rule as in HttpDownload.
				if (down.DeleteOldRecord && !down.Increment)
				{
					MessageShow(string.Format("删除 {0} 数据...", down.Value));
					_dal.ExecuteNonQuery(string.Format("delete from {0}", down.TableName), null);
				}
				
				MessageShow(string.Format("准备写入数据 {0} ...", down.Value));

				// Progress is reported as a percentage. For example, 600 of 1000 rows gives 60.
				// With the "#" format a value of 0 prints as an empty string.
				int rowscount = table.Rows.Count;
				int indexrow = 0;
				// Same key-condition template as in HttpDownload, with each {n} indexing into the
				// row's fields.
				StringBuilder __deleteWhere = new StringBuilder();
				if (down.DeleteOldRecord && down.Increment)
				{
					string[] cols = down.Columns.Split(',');
					string[] deleteparam = down.PK.Split(',');
					foreach (string _pt in deleteparam)
					{
						int __param = Array.IndexOf(cols, _pt);
						if (__param >= 0)
						{
							__deleteWhere.Append(" and ").Append(_pt).Append("=" + "'").Append('{').Append(__param).Append('}').Append("'");
						}
					}
				}
				// A successful bulk copy ends with continue, so the per-row insert path below is
				// not run for that table.
				if (cxml.BulkCopy)													//使用高级大数据块复制
				{
					//如果不是持续增量，那么就使用表数据复制
					if (!down.DeleteOldRecord || !down.Increment)                  
					{

						string sql = string.Format("select {0} from {1}", down.Columns, down.TableName);
						ZenbeNia.Data.IDALayer _dalNew = ZenbeNia.Data.DalFactory.WebCompentSql();
						_dal.BulkCopy(sql,
						 delegate(System.Data.SqlServerCe.SqlCeResultSet rsSet, System.Data.SqlServerCe.SqlCeUpdatableRecord rd)
						 {
							StringBuilder sbrow = new StringBuilder();
							try
							{
								foreach (TableEntity.RowEntity rf in table.Rows)
								{
									List<object> eachparams = new List<object>();

									int eachcounter = rf.Field.Count;
									for (int eachindex = 0; eachindex < eachcounter; eachindex++)	//每一行的内容
									{
										sbrow.Append(rf.Field[eachindex].Trim());
										sbrow.Append("|");
										if (rf.Field[eachindex].Trim().ToUpper() == DBNULL)
										{
											eachparams.Add(DBNull.Value);
										}
										else
										{
											eachparams.Add(rf.Field[eachindex].Trim());
										}
									}
									
									object[] eachparamz = eachparams.ToArray();
									if (down.DeleteOldRecord && down.Increment)
									{
										_dalNew.ExecuteNonQuery(string.Format("delete from {0} where 1=1 {1}", down.TableName, Utility.StringFormat.Format(__deleteWhere.ToString(), Array.ConvertAll<object, string>(eachparamz, ZenbeNia.Data.Utility.SqlString))), null);
									}
									rd.SetValues(eachparamz);
									rsSet.Insert(rd);
									eachparams.Clear();
									if ((++indexrow) % ROWCOUNTWEB == 0)
									{
										MessageShow(string.Format("写入{0}... {1:#}%",
										  down.Value, indexrow * 100 / rowscount));
									}
								}
								MessageShow(string.Format("写入{0}... {1:#}%",
											   down.Value, indexrow * 100 / rowscount));
							}
							catch (System.Data.SqlServerCe.SqlCeException se)
							{
								// The error carries the number of rows inserted so far and the
								// failing row's trimmed fields joined by '|'.
								throw new Exception(DateTime.Now + " 普通批量下载方式写入数据错误." + "行:" + indexrow + "\n内容:" + sbrow.Remove(sbrow.Length - 1, 1).ToString(),se);
							}
							catch (Exception ex)
							{
								throw new Exception(DateTime.Now + " 普通批量下载方式写入数据错误." + "行:" + indexrow + "\n内容:" + sbrow.Remove(sbrow.Length - 1, 1).ToString(), ex);
							}
						 });
						continue;
					}
				}
				// Per-row path: it quotes and nulls fields like HttpDownload, optionally deletes
				// by key, then inserts with the column list from the mapping.
				bulkUpdate = delegate(System.Data.Common.DbCommand cmd)
				{
					foreach (TableEntity.RowEntity rf in table.Rows)
					{
						int eachcounter = rf.Field.Count;
						StringBuilder sbrow = new StringBuilder();
						List<string> eachparams = new List<string>();
						for (int eachindex = 0; eachindex < eachcounter; eachindex++)	//每一行的内容
						{	
							if (rf.Field[eachindex].Trim().ToUpper() == DBNULL)
							{
								sbrow.Append(rf.Field[eachindex].Trim().ToLower()).Append(",");
								eachparams.Add(rf.Field[eachindex].Trim().ToLower());
							}
							else
							{
								sbrow.Append("'" + ZenbeNia.Data.Utility.SqlString(rf.Field[eachindex].Trim()) + "'" + ",");
								eachparams.Add(ZenbeNia.Data.Utility.SqlString(rf.Field[eachindex].Trim()));
							}
						}
						if (down.DeleteOldRecord && down.Increment)
						{
							cmd.CommandText = string.Format("delete from {0} where 1=1 {1}", down.TableName, Utility.StringFormat.Format(__deleteWhere.ToString(), eachparams.ToArray()));
							cmd.ExecuteNonQuery();
						}
						eachparams.Clear();
						cmd.CommandText =	string.Format("insert into {0} ({1}) values ({2})",
							down.TableName, down.Columns, sbrow.ToString().Remove(sbrow.Length - 1, 1));
						cmd.ExecuteNonQuery();
						if ((++indexrow) % ROWCOUNTWEB == 0)
						{
							MessageShow(string.Format("写入{0}... {1:#}%",
							 down.Value, indexrow * 100 / rowscount));
						}
					}
				};
				
                _dal.BulkOption(bulkUpdate);
                MessageShow(string.Format("写入{0}... {1:#}%",
								  down.Value, indexrow * 100 / rowscount));
				#endregion 
			}
			MessageShow("写入数据完成!");
			// Empties the caller's TableList after all tables have been written.
			tables.Clear();
			return string.Empty;
		}
		public override string WebDownload(string param, string content)
		{
			// This overload always throws.
			throw new Exception("此方法默认逻辑未实现.");
		}
		#endregion

	}
}
