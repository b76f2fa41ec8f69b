/*
 * Mutable description of one input field: its name, InputTypes kind, maximum length and read-only
 * flag. No value is validated.
 */
namespace ZenbeNia.ControlLib
{
    public class FieldType
    {
        private string _fieldname;
        private InputTypes _type;
        /// <summary>
        /// Defaults to 255. Any int, including zero or a negative number, is stored as given.
        /// </summary>
        private int _maxlen = 255;
        private bool isreadonly;

        /// <summary>
        /// 最大长度
        /// </summary>
        public int MaxLenth
        {
            get
            {
                return _maxlen;
            }
            set
            {
                _maxlen = value;
            }
        }
        public string FieldsName
        {
            get
            {
                return _fieldname;
            }
            set
            {
                _fieldname = value;
            }
        }
        /// <summary>
        /// Until set, it is InputTypes.String, the enum's zero value.
        /// </summary>
        public InputTypes FieldsType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// 是否为只读状态
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return isreadonly;
            }
            set
            {
                isreadonly = value;
            }
        }
        /// <summary>
        /// Lets list and combo boxes display the field name; returns null while FieldsName is
        /// unset.
        /// </summary>
        public override string ToString()
        {
            return _fieldname;
        }
    }
}
