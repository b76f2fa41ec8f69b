/*
 * Writes and reads a delimited text format built from an AbstractXML's separators. The Push
 * methods fill one builder: fields are joined by FieldsChar, each row ends with RowsChar, and each
 * table's rows are followed by TABLE_NAME_SPLITE, the client name and TableChar. PushFinish trims
 * the last separator, returns the text and resets the builder, and PopListTable splits such text
 * back into a TableList. The FPush methods build a line-based variant in a second builder that
 * FPopLine reads back from a file.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;
using ZenbeNia.Web.Analysis;
using System.IO;

namespace ZenbeNia.Web.Utility
{
    public class ResultAnalysis
    {
        public const string Empty="__empty";
        public string ResultEmpty
        {
            get { return Empty; }
        }
        ZenbeNia.Web.Analysis.AbstractXML xml;
        StringBuilder _sb = new StringBuilder();
        StringBuilder _sbfile= new StringBuilder();

        public ResultAnalysis(ZenbeNia.Web.Analysis.AbstractXML axml)
        {
            this.xml = axml;
        }
        [Obsolete("服务端停止使用此方法,请使用ILogicServer.PopListTable方法.")]
        public TableList PopListTable(string content)
        {
            TableList list = new TableList();
            if (!string.IsNullOrEmpty(content))
            {
                // With the default separators, "a,F_b,R_cTZenbeNia_T_T1" is one table named T1
                // with rows [a,b] and [c]. Regex.Split treats each separator as a regular
                // expression.
                string[] tables = Regex.Split(content, xml.TableChar);

                foreach (string table in tables)
                {
                    string[] tablevalue = Regex.Split(table, xml.TABLE_NAME_SPLITE);
                    TableEntity tableentity = list.NewTableEntity();
                    // Each segment must contain TABLE_NAME_SPLITE, otherwise tablevalue has one
                    // element and this index throws.
                    tableentity.ClientName = tablevalue[1];
                    if (!string.IsNullOrEmpty(tablevalue[0]))
                    {
                        string[] rows = Regex.Split(tablevalue[0], xml.RowsChar);
                        foreach (string row in rows)
                        {
                            TableEntity.RowEntity rowentity = tableentity.NewRowEntity();
                            string[] fields = Regex.Split(row, xml.FieldsChar);
                            foreach (string field in fields)
                            {
                                rowentity.Field.Add(field);
                            }

                        }
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// Lazy: the file opens only when enumeration starts. Each non-empty line yields its
        /// fields; the first empty line or the end of file stops the sequence.
        /// </summary>
        public System.Collections.IEnumerable FPopLine(string file)
        {
            using (StreamReader sr = new StreamReader(file))
            {
                string line = string.Empty;
                while (true)
                {
                    line = sr.ReadLine();
                    if (!string.IsNullOrEmpty(line))
                    {
                        string[] fields = Regex.Split(line, xml.FieldsChar);
                        yield return fields;
                    }
                    else
                    {
                        sr.Close();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 用xml方法拼接,中转服务端用
        /// </summary>
        /// <param name="fields"></param>
        public void PushRow(params object[] fields)
        {
            // Given fields are appended, each followed by FieldsChar; with no fields, the row
            // built by earlier PushField calls is closed. The trailing FieldsChar is then replaced
            // with RowsChar, so PushRow("a","b") adds "a,F_b,R_".
            if (fields != null)
            {
                foreach (object o in fields)
                {
                    _sb.Append(o);
                    _sb.Append(this.xml.FieldsChar);
                }
            }
            else if (_sb.Length == 0) { return; }
            int repStrLenData = _sb.Length;
            int repStrLenKey = this.xml.FieldsChar.Length;
            _sb.Remove(repStrLenData - repStrLenKey, repStrLenKey);
            _sb.Append(this.xml.RowsChar);
        }
        /// <summary>
        /// 用xml方法拼接,中转服务端用
        /// </summary>
        /// <param name="field"></param>
        public void PushField(object field)
        {
            _sb.Append(field);
            _sb.Append(this.xml.FieldsChar);
        }
        public void FPushLine(params object[] fields)
        {
            if (fields != null)
            {
                foreach (object o in fields)
                {
                    _sbfile.Append(o);
                    _sbfile.Append(this.xml.FieldsChar);
                }
            }
            else if (_sbfile.Length == 0) { return; }
            int repStrLenData = _sbfile.Length;
            int repStrLenKey = this.xml.FieldsChar.Length;
            _sbfile.Remove(repStrLenData - repStrLenKey, repStrLenKey);
            // Lines end with CRLF instead of RowsChar, so FPopLine can read them with ReadLine.
            _sbfile.Append("\r\n");
        }
        /// <summary>
        /// 用xml方法拼接,中转服务端用
        /// </summary>
        /// <param name="field"></param>
        public void FPushField(object field)
        {
            _sbfile.Append(field);
            _sbfile.Append(this.xml.FieldsChar);
        }
        public string FPushFinish()
        {
            if (_sbfile.Length == 0)
            {
                return string.Empty;
            }
            string result = _sbfile.ToString();
           _sbfile.Remove(0, _sbfile.Length);
            return result;
        }
        /// <summary>
        /// 用xml方法拼接,中转服务端用
        /// </summary>
        /// <param name="ClientName"></param>
        public void PushTable(string ClientName)
        {
            // An empty builder means no rows, so the table is skipped silently; a non-empty one
            // needs a name.
            if (_sb.Length == 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(ClientName))
            {
                throw new Exception("The parameters can't emplty!");
            }
            int repStrLenData = _sb.Length;
            int repStrLenKey = this.xml.RowsChar.Length;
            // The row terminator is dropped only if present: "a,F_b,R_" followed by
            // PushTable("T1") becomes "a,F_bTZenbeNia_T_T1,T_".
            if (Microsoft.VisualBasic.Strings.Right(_sb.ToString(), repStrLenKey) == this.xml.RowsChar)
            {
                _sb.Remove(repStrLenData - repStrLenKey, repStrLenKey);
            }
            _sb.Append(this.xml.TABLE_NAME_SPLITE);
            _sb.Append(ClientName);
            _sb.Append(this.xml.TableChar);
        }
        /// <summary>
        /// 用xml方法拼接,中转服务端用
        /// </summary>
        /// <returns></returns>
        public string PushFinish()
        {
            if (_sb.Length == 0)
            {
                return string.Empty;
            }
            int repStrLenData = _sb.Length;
            int repStrLenKey = this.xml.TableChar.Length;
            // The trailing TableChar that PushTable left is cut by length, giving
            // "a,F_bTZenbeNia_T_T1".
            _sb.Remove(repStrLenData - repStrLenKey, repStrLenKey);
            string result = _sb.ToString();
            _sb.Remove(0, _sb.Length);
            return result;
        }
        /// <summary>
        /// 取字段名集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<string> Name(string param)
        {

            // Uses the part after the first '|' when there is one, else the whole string. Each ';'
            // item loses its braces and keeps the text before ':', so "x|{id:int};{name:string}"
            // gives [id, name].
            string[] bb = param.Split('|');
            List<string> Fields = new List<string>();
            string[] fd;
            if (bb.Length <= 1)
            {
                fd = bb[0].Split(';');
            }
            else
            {
                fd = bb[1].Split(';');
            }
            foreach (string field in fd)
            {
                string tmp1 = field.TrimStart('{');
                string tmp2 = tmp1.TrimEnd('}');
                string[] tmp3 = tmp2.Split(':');
                string str = tmp3[0];
                Fields.Add(str);
            }
            return Fields;
        }

    }
}
