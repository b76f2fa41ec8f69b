/*
 * Supplies the separator strings that ResultAnalysis uses to join and split its text format:
 * field, row and table separators, plus TABLE_NAME_SPLITE, which sits between a table's rows and
 * its client name. A subclass can replace each separator through its protected setter or by
 * overriding the property.
 */
namespace ZenbeNia.Web.Analysis
{
    public abstract class AbstractXML
    {
        public string TABLE_NAME_SPLITE = "TZenbeNia_T_";
        
        protected string Password = string.Empty;

        string sFieldsChar = ",F_";

        public virtual string FieldsChar
        {
            get { return sFieldsChar; }
            protected set { sFieldsChar = value; }
        }

        string sRowsChar = ",R_";
        public virtual string RowsChar
        {
            get { return sRowsChar; }
            protected set { this.sRowsChar = value; }
        }

        string sTableChar = ",T_";

        public virtual string TableChar
        {
            get { return sTableChar; }
            protected set { this.sTableChar = value; }
        }
        string sWhereChar = ",W_";
        public virtual string WhereChar
        {
            get { return sWhereChar; }
            protected set { this.sWhereChar = value; }
        }



        
    }
}
