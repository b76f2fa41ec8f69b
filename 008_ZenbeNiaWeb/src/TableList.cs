/*
 * A three-level container for tabular results: a TableList holds TableEntity tables, each table
 * holds RowEntity rows, and each row holds field strings. The entity constructors are internal, so
 * outside the assembly entities come from NewTableEntity and NewRowEntity, which add them to their
 * parent before returning them. ResultAnalysis.PopListTable fills it from delimited text.
 */
using System.Collections;
using System.Collections.Generic;

namespace ZenbeNia.Web
{
    public class TableList : IEnumerable, ITableList
    {
        List<TableEntity> _tables = new List<TableEntity>();

        public TableList()
        { }

        /// <summary>
        /// Appends an empty table and returns it for in-place filling, so the order of calls sets
        /// the list order.
        /// </summary>
        public TableEntity NewTableEntity()
        {
            TableEntity entity = new TableEntity();
            _tables.Add(entity);
            return entity;
        }
        /// <summary>
        /// Zero-based; an out-of-range index throws from the underlying List.
        /// </summary>
        public TableEntity this[int i]
        {
            get
            {
                return this._tables[i];
            }
        }
        /// <summary>
        /// 返回TableList集合中TableEntity的数目.
        /// </summary>
        public int Count
        {
            get
            {
                return this._tables.Count;
            }
        }
        #region IEnumerable 成员

        public IEnumerator GetEnumerator()
        {
            foreach (TableEntity te in _tables)
            {
                yield return te;
            }
        }
        #endregion
        public void Clear()
        {
            if (this._tables.Count > 0)
            {
                this._tables.Clear();
            }
        }
    }
    public class TableEntity : IEnumerable, ITableList
    {
        internal TableEntity()
        { }
        object _param;
        string _clientname=string.Empty;
        List<RowEntity> _rows = new List<RowEntity>();
        /// <summary>
        /// Filled from the text after TABLE_NAME_SPLITE when parsed; empty string by default.
        /// </summary>
        public string ClientName
        {
            get { return _clientname; }
            set { _clientname = value; }
        }
        public object Param
        {
            get { return _param; }
            set { _param = value; }
        }
        /// <summary>
        /// Returns the live list, so callers can also add or remove rows directly.
        /// </summary>
        public List<RowEntity> Rows
        {
            get { return this._rows; }
        }
        public RowEntity NewRowEntity()
        {
            RowEntity entity = new RowEntity();
            Rows.Add(entity);
            return entity;
        }

        #region IEnumerable 成员

        public IEnumerator GetEnumerator()
        {
            foreach (RowEntity re in this.Rows)
            {
                yield return re;
            }
        }
        #endregion
        public void Clear()
        {
            if (this._rows.Count > 0)
            {
                this._rows.Clear();
            }
        }
        public class RowEntity : IEnumerable, ITableList
        {
            List<string> _fields = new List<string>();
            internal RowEntity() { }
            /// <summary>
            /// Returns the live list; PopListTable adds fields to it directly.
            /// </summary>
            public List<string> Field
            {

                get { return this._fields; }
            }
            public string this[int i]
            {
                get
                {
                    return this.Field[i];
                }
            }
            #region IEnumerable 成员

            public IEnumerator GetEnumerator()
            {
                foreach (string b in this.Field)
                {
                    yield return b;
                }
            }
            #endregion
            public void Clear()
            {
                if (this._fields.Count > 0)
                {
                    this._fields.Clear();
                }
            }
        }
    }
}
