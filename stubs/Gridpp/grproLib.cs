// Grid++Report 的替身(stand-in)：报表引擎 grproLib。真正的 Windows COM 组件在此处不可得。
// 只做插件用到的部分：模板的标题、参数和明细网格字段，填入的记录，以及由它们生成的纯文本报表。
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace grproLib
{
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();

    public enum GRExportType
    {
        gretXLS
    }

    public interface IGRField
    {
        string Name { get; }
        string RunningDBField { get; }
        object Value { get; set; }
    }

    public interface IGRFields : IEnumerable
    {
        int Count { get; }
    }

    public interface IGRRecordset
    {
        IGRFields Fields { get; }
        void Append();
        void Post();
        void Empty();
    }

    public interface IGRDetailGrid
    {
        IGRRecordset Recordset { get; }
    }

    public interface IGRParameter
    {
        string AsString { get; set; }
    }

    public interface IGRPrinter
    {
        bool PageSetupDialog();
    }

    public interface IGridppReport
    {
        IGRDetailGrid DetailGrid { get; }
        IGRPrinter Printer { get; }
        event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;
        bool Register(string strSerialNo);
        void Clear();
        bool LoadFromFile(string strFileName);
        void SaveToFile(string strFileName);
        IGRParameter ParameterByName(string strName);
        void Print(bool bShowPrintDialog);
        void ExportDirect(GRExportType ExportType, string strFileName, bool bExportAllPages, bool bShowAfterExport);
    }

    public interface GridppReport : IGridppReport
    {
    }

    //字段：值存在记录集的当前记录里
    internal class GRField : IGRField
    {
        private readonly GRDetailGrid m_grid;

        public GRField(GRDetailGrid grid)
        {
            m_grid = grid;
        }

        public string Name { get; set; }
        public string DBFieldName { get; set; }

        public string RunningDBField
        {
            get { return string.IsNullOrEmpty(DBFieldName) ? Name : DBFieldName; }
        }

        public object Value
        {
            get
            {
                object value = null;
                if (m_grid.m_current != null)
                {
                    m_grid.m_current.TryGetValue(this, out value);
                }
                return value;
            }
            set { m_grid.m_current[this] = value; }
        }
    }

    internal class GRParameter : IGRParameter
    {
        public string Name { get; set; }
        public string AsString { get; set; }
    }

    //明细网格：字段与记录集
    internal class GRDetailGrid : IGRDetailGrid, IGRRecordset, IGRFields
    {
        internal readonly List<GRField> m_fields = new List<GRField>();
        internal readonly List<Dictionary<GRField, object>> m_records = new List<Dictionary<GRField, object>>();
        internal Dictionary<GRField, object> m_current;

        public IGRRecordset Recordset { get { return this; } }
        public IGRFields Fields { get { return this; } }
        public int Count { get { return m_fields.Count; } }

        public IEnumerator GetEnumerator()
        {
            return m_fields.GetEnumerator();
        }

        public void Append()
        {
            m_current = new Dictionary<GRField, object>();
        }

        public void Post()
        {
            m_records.Add(m_current);
        }

        public void Empty()
        {
            m_records.Clear();
            m_current = null;
        }

        //字段名一行，每条记录一行，以 Tab 分隔
        internal string ToText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join("\t", m_fields.ConvertAll(field => field.Name)));
            foreach (Dictionary<GRField, object> record in m_records)
            {
                sb.AppendLine(string.Join("\t", m_fields.ConvertAll(field => record.ContainsKey(field) ? string.Format("{0}", record[field]) : "")));
            }
            return sb.ToString();
        }
    }

    //打印机的替身：页面设置只问确定/取消
    internal class GRPrinter : IGRPrinter
    {
        public bool PageSetupDialog()
        {
            // This stub shows only an OK/Cancel message box, where the real printer object opens a
            // page setup dialog.
            return MessageBox.Show("打印机替身：没有可设置的页面选项。", "页面设置", MessageBoxButtons.OKCancel) == DialogResult.OK;
        }
    }

    public class GridppReportClass : GridppReport
    {
        private string m_strTitle = "";
        private GRDetailGrid m_detailGrid;
        private readonly List<GRParameter> m_parameters = new List<GRParameter>();
        private readonly GRPrinter m_printer = new GRPrinter();

        public event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;

        public IGRDetailGrid DetailGrid { get { return m_detailGrid; } }
        public IGRPrinter Printer { get { return m_printer; } }

        //替身不做授权：任何序列号都不注册
        public bool Register(string strSerialNo)
        {
            // Always false in this stub, whatever the serial number; the real engine registers a
            // valid serial number.
            return false;
        }

        public void Clear()
        {
            m_strTitle = "";
            m_detailGrid = null;
            m_parameters.Clear();
        }

        //读取文本格式模板中的标题、参数和明细网格字段
        public bool LoadFromFile(string strFileName)
        {
            // Only Title at report level, Name and DBFieldName of fields under Items Field in a
            // DetailGrid, and Name of parameters under Items Parameter are read. All other keys
            // and objects are skipped, so layout and all other template content are lost, while
            // the real engine loads the whole template.
            Clear();
            if (!File.Exists(strFileName))
            {
                return false;
            }
            Stack<string> blocks = new Stack<string>();
            GRField field = null;
            GRParameter parameter = null;
            foreach (string strRaw in File.ReadAllLines(strFileName))
            {
                string strLine = strRaw.Trim();
                int iPos = strLine.IndexOf('=');
                if (strLine == "End" && blocks.Count > 0)
                {
                    if (blocks.Pop() == "Item")
                    {
                        field = null;
                        parameter = null;
                    }
                }
                else if (strLine == "Item" && blocks.Count > 0)
                {
                    if (blocks.Peek() == "Items Field" && m_detailGrid != null)
                    {
                        field = new GRField(m_detailGrid);
                        m_detailGrid.m_fields.Add(field);
                    }
                    else if (blocks.Peek() == "Items Parameter")
                    {
                        parameter = new GRParameter();
                        m_parameters.Add(parameter);
                    }
                    blocks.Push(strLine);
                }
                else if (strLine.StartsWith("Object ") || strLine.StartsWith("Items "))
                {
                    if (strLine == "Object DetailGrid")
                    {
                        m_detailGrid = new GRDetailGrid();
                    }
                    blocks.Push(strLine);
                }
                else if (iPos > 0)
                {
                    string strKey = strLine.Substring(0, iPos).Trim();
                    string strValue = strLine.Substring(iPos + 1).Trim();
                    if (strValue.Length >= 2 && strValue[0] == '\'' && strValue[strValue.Length - 1] == '\'')
                    {
                        strValue = strValue.Substring(1, strValue.Length - 2).Replace("''", "'");
                    }
                    if (strKey == "Title" && blocks.Count == 1)
                    {
                        m_strTitle = strValue;
                    }
                    else if (strKey == "Name" && field != null)
                    {
                        field.Name = strValue;
                    }
                    else if (strKey == "DBFieldName" && field != null)
                    {
                        field.DBFieldName = strValue;
                    }
                    else if (strKey == "Name" && parameter != null)
                    {
                        parameter.Name = strValue;
                    }
                }
            }
            return true;
        }

        //按 LoadFromFile 读取的格式写出同样的内容
        public void SaveToFile(string strFileName)
        {
            // Writes only what LoadFromFile keeps, so loading and saving a full template drops
            // everything else, unlike the real engine.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Object Report");
            sb.AppendLine("\tTitle=" + Quote(m_strTitle));
            if (m_detailGrid != null)
            {
                sb.AppendLine("\tObject DetailGrid\n\t\tObject Recordset\n\t\t\tItems Field");
                foreach (GRField field in m_detailGrid.m_fields)
                {
                    sb.AppendLine("\t\t\t\tItem\n\t\t\t\t\tName=" + Quote(field.Name));
                    if (!string.IsNullOrEmpty(field.DBFieldName))
                    {
                        sb.AppendLine("\t\t\t\t\tDBFieldName=" + Quote(field.DBFieldName));
                    }
                    sb.AppendLine("\t\t\t\tEnd");
                }
                sb.AppendLine("\t\t\tEnd\n\t\tEnd\n\tEnd");
            }
            if (m_parameters.Count > 0)
            {
                sb.AppendLine("\tItems Parameter");
                foreach (GRParameter parameter in m_parameters)
                {
                    sb.AppendLine("\t\tItem\n\t\t\tName=" + Quote(parameter.Name) + "\n\t\tEnd");
                }
                sb.AppendLine("\tEnd");
            }
            sb.AppendLine("End");
            File.WriteAllText(strFileName, sb.ToString());
        }

        private static string Quote(string strValue)
        {
            return "'" + (strValue ?? "").Replace("'", "''") + "'";
        }

        public IGRParameter ParameterByName(string strName)
        {
            return m_parameters.Find(parameter => string.Compare(parameter.Name, strName, true) == 0);
        }

        //生成报表：先触发 FetchRecord 由调用者填入记录
        internal string Generate()
        {
            if (FetchRecord != null)
            {
                FetchRecord();
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(m_strTitle);
            sb.AppendLine("(Grid++Report 替身，未注册)");
            foreach (GRParameter parameter in m_parameters)
            {
                sb.AppendLine(parameter.Name + ": " + parameter.AsString);
            }
            if (m_detailGrid != null)
            {
                sb.Append(m_detailGrid.ToText());
            }
            return sb.ToString();
        }

        //模板的标题与字段，供设计器显示
        internal string Describe()
        {
            StringBuilder sb = new StringBuilder(m_strTitle);
            if (m_detailGrid != null)
            {
                m_detailGrid.m_fields.ForEach(field => sb.AppendFormat("\n{0} ({1})", field.Name, field.RunningDBField));
            }
            return sb.ToString();
        }

        //打印机的替身：把生成的报表写到标准输出
        public void Print(bool bShowPrintDialog)
        {
            if (bShowPrintDialog && MessageBox.Show("打印 " + m_strTitle + " ?", "打印", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // This stub writes the generated plain-text report to standard output, where the real
            // engine sends the report to a printer.
            System.Console.Write(Generate());
        }

        public void ExportDirect(GRExportType ExportType, string strFileName, bool bExportAllPages, bool bShowAfterExport)
        {
            // ExportType, bExportAllPages and bShowAfterExport are ignored in this stub. It writes
            // the detail grid as tab-separated text, without the title or parameters, where the
            // real engine writes an Excel file.
            Generate();
            File.WriteAllText(strFileName, m_detailGrid == null ? "" : m_detailGrid.ToText());
        }
    }
}
