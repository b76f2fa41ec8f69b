/*
 * Keeps one process-wide XML settings file beside the running assembly and maps it onto the public
 * fields of a ConfigEntity subtype by reflection. The constructor loads the file or, when it is
 * missing, builds an in-memory Config root. Initialize then stores the entity and fills each field
 * from the add element whose key is the field name. It writes the file back at once if it was
 * absent. SaveConfig walks the same fields the other way, storing each value as text and saving
 * the document. Param and GetParams give null, and SaveConfig cannot run, until Initialize has set
 * type and entity.
 */
using System;
using System.Reflection;
using System.Xml;
using ZenraNo.Entity;
using ZenraNo.DataBusiness;
using System.IO;

namespace ZenraNo.Config
{
    public class ConfigLogic
    {
        /// <summary>
        /// 导入导出设置中的分隔符名称（与 FrmExport、FrmImport 比较的文字相同）
        /// </summary>
        public enum Separator
        {
            制表符,
            空格
        }

        /// <summary>
        /// The single instance is built when the class is first touched, so the file is read then,
        /// before any Initialize call.
        /// </summary>
        private static ConfigLogic _instance = new ConfigLogic();
        /// <summary>
        /// False here makes ReadConfig write a complete file straight after the first read.
        /// </summary>
        public bool IsExistFile = false;
        private XmlDocument xDoc = new XmlDocument();
        private XmlNode xNode;
        string _filepath = string.Empty;

        private Type type;
        private object entity;
        private volatile bool initialized;

        private ConfigLogic()
        { 
            // CodeBase is a file URI; Uri.LocalPath turns it into a filesystem path so Inven.cfg
            // sits in the assembly's folder.
            _filepath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath) + "/Inven.cfg";
            if (File.Exists(_filepath))
            {
                xDoc.Load(_filepath);
                IsExistFile = true;
            }
            else
            {
                // Without a file, only a bare Config root exists in memory; nothing reaches disk
                // until SaveConfig.
                XmlElement xRootItem = xDoc.CreateElement("Config");
                xDoc.AppendChild(xRootItem);
                IsExistFile = false;
            }
            xNode = xDoc.SelectSingleNode("//Config");
        }

        public static ConfigLogic Instance
        {
            get { return _instance; }
        }

        public static bool Initialized
        {
            get { return Instance.initialized; }
        }

        /// <summary>
        /// 获取相应的配置实体
        /// </summary>
        public ConfigEntity Param
        {
            get 
            {
                return entity as ConfigEntity;
            }
        }

        /// <summary>
        /// 读取配置键值
        /// </summary>
        private string GetConfiguration(string AppKey)
        {
            try
            {
                // The XPath begins with //, so it searches the whole document and the first add
                // with that key wins; a missing key or any exception gives an empty string.
                XmlElement element = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");
                if (element != null)
                {
                    return element.GetAttribute("value");
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 写入配置键值
        /// </summary>
        private void SetConfiguration(string AppKey, string AppValue)
        {
            // An existing entry is updated in place, otherwise a new add element is appended under
            // Config; with duplicate keys only the first is changed.
            XmlElement element = (XmlElement)xNode.SelectSingleNode("//add[@key='" + AppKey + "']");
            if (element != null)
            {
                element.SetAttribute("value", AppValue);
            }
            else
            {
                element = xDoc.CreateElement("add");

                element.SetAttribute("key", AppKey);
                element.SetAttribute("value", AppValue);

                xNode.AppendChild(element);
            }
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        private void ReadConfig()
        {
            // GetFields returns public fields only; bool fields are parsed, every other field gets
            // the raw string, so a field of another type such as int makes SetValue throw.
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo field in fields)
            {
                if (field.FieldType.Equals(typeof(bool)))
                {
                    string value = GetConfiguration(field.Name);
                    // "True" or "true" gives true, empty or missing gives false, and other text
                    // makes bool.Parse throw FormatException.
                    field.SetValue(entity, !string.IsNullOrEmpty(value) && bool.Parse(value));
                }
                else
                {
                    field.SetValue(entity, GetConfiguration(field.Name));
                }
            }

            // On first run the fields now hold empty strings and false, and those values are what
            // gets written.
            if (!IsExistFile)
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <typeparam name="T">确切的设置类型</typeparam>
        public static void Initialize<T>(T entity) where T : ConfigEntity
        {
            // Only the first call takes effect, and the runtime type of the argument, not T,
            // decides which fields are used.
            if (Instance.entity == null)
            {
                Instance.type = entity.GetType();
                Instance.entity = entity;
                Instance.ReadConfig();
                // entity is stored before ReadConfig runs, so if reading throws, initialized stays
                // false and later Initialize calls are skipped.
                Instance.initialized = true;
            }
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <typeparam name="T">确切的设置类型</typeparam>
        public T GetParams<T>() where T : ConfigEntity
        {
            // Throws InvalidCastException if the stored entity is not a T.
            return (T)entity;
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public bool SaveConfig()
        {
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo field in fields)
            {
                // A field holding null throws here; bools become "True"/"False", which ReadConfig
                // parses back. On a save failure the error is logged and false returned, but the
                // in-memory document keeps the new values.
                SetConfiguration(field.Name, field.GetValue(entity).ToString());
            }
            try
            {
                xDoc.Save(_filepath);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
        }
    }
}
