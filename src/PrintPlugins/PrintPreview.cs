/*
 * Loads a report template, fills it from one SQL query, and shows the result in an embedded viewer
 * from which the user can print, export to Excel, change page setup, edit the template or restore
 * it. OnInitReport picks a per-document method from the type string; that method chooses the
 * template path and its backup, builds m_sqlBody in Access or non-Access syntax, and calls
 * PrintFiled. PrintFiled loads the template, copies the header values read by LoadPrintInfo into
 * its parameters and starts the viewer. When the report asks for records, ReportFetchRecord runs
 * m_sqlBody and copies every row into the detail grid, then sets m_bInitOK so the timer can print.
 * All of these share the single Report instance and the m_str fields, so the query and paths must
 * be set before PrintFiled runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using grproLib;
using System.Data.OleDb;
using UILibrary.SkinForm;
using System.IO;
using ERP.Plugins;


namespace PrintPlugins
{
    public partial class frmPrintPreview : VistaSkinForm
    {
        /// <summary>
        /// Host services used for database access, message boxes and launching other plugins; set
        /// in the constructor and replaced again by LoadData.
        /// </summary>
        public IPluginContext m_context;
        /// <summary>
        /// Pairs a report field with the index of the data column that feeds it, so the name
        /// matching is done once per fill and not once per row.
        /// </summary>
        private struct MatchFieldPairType
        {
            /// <summary>
            /// Report field that receives the value; writing its Value sets that field on the
            /// record most recently appended.
            /// </summary>
            public IGRField grField;
            /// <summary>
            /// Zero-based column index in the data reader or DataTable whose value goes into
            /// grField.
            /// </summary>
            public int MatchColumnIndex;
        }

        private string m_strReportPath = "";     //报表文件所在目录
        private string m_strReportTemplPath = ""; //报表模板
        private string m_strReportTemplBakPath = ""; //报表模板备份

        /// <summary>
        /// Document type passed to OnInitReport; ReportFetchRecord checks it to decide whether
        /// quantities need unit conversion.
        /// </summary>
        private string m_strType = "";

        //以下为添加字段
        private string m_strCompanyName = "";
        /// <summary>
        /// Filled by LoadPrintInfo from the ALL_SETTING row and copied into the template's
        /// CompanyAddr parameter by PrintFiled; stays empty if LoadPrintInfo was not called first.
        /// </summary>
        private string m_strCompanyAddr = "";
        private string m_strCompanyContactPersion = "";
        private string m_strCompanyTel = "";
        private string m_strCompanyFax = "";

        /// <summary>
        /// Header and footer texts from the POS_SETTING row; PrintFiled sends them to the Title1,
        /// Title2, Foot1 and Foot2 parameters when the template declares them.
        /// </summary>
        private string m_strTitle1 = "";
        private string m_strTitle2 = "";
        private string m_strFoot1 = "";
        private string m_strFoot2 = "";
        /// <summary>
        /// Receipt size choice read from POS_SETTING; COPI09_PRINT maps "0", "1" and "2" to the 58
        /// mm, 80 mm and A4 templates, and anything else to 80 mm.
        /// </summary>
        private string m_strSalePageIndex = "";
        /// <summary>
        /// Read from POS_SETTING alongside the other print settings; no code here reads it
        /// afterwards.
        /// </summary>
        private string m_strSplitPage = "";

        /// <summary>
        /// Document ID of the report now shown, already with single quotes doubled; formatted into
        /// the WHERE clause of m_sqlBody.
        /// </summary>
        private string m_strID = "";
        private string m_sqlHeader = "";
        private string m_sqlBody = "";

        /// <summary>
        /// The one report object this form uses for loading templates, fetching data, printing and
        /// exporting; each PrintFiled call reloads it from a template file.
        /// </summary>
        GridppReport Report = new GridppReportClass();

        /// <summary>
        /// Whether the delayed print in timer1_Tick shows the printer dialog; PrintNow sets it.
        /// </summary>
        bool m_bSelectPrintDialog = false;
        /// <summary>
        /// Set false by OnInitReport and true at the end of ReportFetchRecord, so the timer prints
        /// only after the detail rows are in the report.
        /// </summary>
        bool m_bInitOK = false;
        /// <summary>
        /// While false, closing the form only hides it, so the same instance and its report can be
        /// shown again; the owner sets it true to let the form really close.
        /// </summary>
        public bool m_bExitAll = false;

        /// <summary>
        /// Registration runs before any report work, and the FetchRecord handler is attached once
        /// here so every later template load on the same Report still calls back into
        /// ReportFetchRecord.
        /// </summary>
        public frmPrintPreview(IPluginContext context)
        {
            m_context = context;
            m_strReportPath = GetSampleRootPath();
            RegisterGridppReport();
            InitializeComponent();
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecord);
        }
        /// <summary>
        /// Every template is looked up in a Report folder under the application's start directory,
        /// with restore copies in its backup subfolder.
        /// </summary>
        public static string GetSampleRootPath()
        {
            return Application.StartupPath + "\\Report\\";
        }

        /// <summary>
        /// Registers the report engine through a separate temporary report object, with the license
        /// string the code passes to Register.
        /// </summary>
        public static void RegisterGridppReport()
        {
            GridppReport Report = new GridppReportClass();
            //更改为专业版本授权码
            Report.Register("YOUR-GRIDPP-LICENSE-KEY");
        }

        public static void FillHeaderRecordToReport(IGridppReport Report, IDataReader dr)
        {
        }

        //每读取一条记录的值，都插入到明细表格的数据集中
        public static void FillRecordToReport(IGridppReport Report, IDataReader dr)	//通过IDataReader对象
        {
            // The array is sized to the smaller of the two column counts, since each data column
            // is matched to at most one report field.
            MatchFieldPairType[] rswMatchs = new MatchFieldPairType[Math.Min(Report.DetailGrid.Recordset.Fields.Count, dr.FieldCount)];
            int nMatchesCount = 0;

            // Matching walks the reader's columns in order and stops at the first report field
            // whose RunningDBField equals the column name, ignoring case; columns with no such
            // field are left out of the copy.
            for (int i = 0; i < dr.FieldCount; ++i)
            {
                foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
                {
                    if (String.Compare(field.RunningDBField, dr.GetName(i), true) == 0)
                    {
                        rswMatchs[nMatchesCount].grField = field;
                        rswMatchs[nMatchesCount].MatchColumnIndex = i;
                        ++nMatchesCount;
                        break;
                    }
                }
            }

            //fill all records to ds iterately	
            while (dr.Read())
            {
                // Each reader row becomes one new detail record: Append opens it, the matched
                // fields are written, and Post stores it.
                Report.DetailGrid.Recordset.Append();	//append a record at the end of the row newly			
                for (int i = 0; i < nMatchesCount; ++i)
                {
                    // Database nulls are skipped, so the field keeps whatever default the new
                    // record has instead of receiving DBNull.
                    if (!dr.IsDBNull(rswMatchs[i].MatchColumnIndex))
                    {
                        //一个一个字段写入到数据集的当前记录
                        rswMatchs[i].grField.Value = dr.GetValue(rswMatchs[i].MatchColumnIndex);
                        // Any matched field whose text is exactly TPCX or GIFT is shown as 特价 or
                        // 赠品 instead of the code; other values pass through unchanged.
                        if (rswMatchs[i].grField.Value != null && rswMatchs[i].grField.Value.ToString() == "TPCX")
                        {
                            rswMatchs[i].grField.Value = "特价";
                        }
                        else if (rswMatchs[i].grField.Value != null && rswMatchs[i].grField.Value.ToString() == "GIFT")
                        {
                            rswMatchs[i].grField.Value = "赠品";
                        }
                    }
                }
                // Post stores the record before the next Append; without it the values written
                // above would not be kept as a row.
                Report.DetailGrid.Recordset.Post();//save the record
            }
        }

        //每读取一条记录的值，都插入到明细表格的数据集中
        public static void FillRecordToReport(IGridppReport Report, DataTable dt)	//通过DataTable对象
        {
            // Same two-phase fill as the reader overload, but it matches on the report field's
            // Name rather than RunningDBField and does no code-to-text replacement.
            MatchFieldPairType[] rswMatchs = new MatchFieldPairType[Math.Min(Report.DetailGrid.Recordset.Fields.Count, dt.Columns.Count)];
            int nMatchesCount = 0;

            for (int i = 0; i < dt.Columns.Count; ++i)
            {
                foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
                {
                    // Case-insensitive comparison, so a column named mb002 still feeds a field
                    // named MB002.
                    if (String.Compare(field.Name, dt.Columns[i].ColumnName, true) == 0)
                    {
                        rswMatchs[nMatchesCount].grField = field;
                        rswMatchs[nMatchesCount].MatchColumnIndex = i;
                        ++nMatchesCount;
                        break;
                    }
                }
            }

            //fill all records to ds iterately	
            foreach (DataRow dr in dt.Rows)
            {
                // Rows are taken in the DataTable's own order; a table with no rows adds no
                // records.
                Report.DetailGrid.Recordset.Append();	//append a record at the end of the row newly			
                for (int i = 0; i < nMatchesCount; ++i)
                {
                    // Null cells are skipped, so the field is left unset in that record.
                    if (!dr.IsNull(rswMatchs[i].MatchColumnIndex))
                    {
                        //一个一个字段写入到数据集的当前记录
                        rswMatchs[i].grField.Value = dr[rswMatchs[i].MatchColumnIndex];
                    }
                }
                Report.DetailGrid.Recordset.Post();//save the record
            }
        }

        //每读取一条记录的值，都插入到明细表格的数据集中
        public static void FillRecordToReport_INVI93(IGridppReport Report, IDataReader dr)	//通过IDataReader对象
        {
            // Same matching and fill as FillRecordToReport, plus a rewrite of the IB005 and IB007
            // quantity columns into unit text.
            MatchFieldPairType[] rswMatchs = new MatchFieldPairType[Math.Min(Report.DetailGrid.Recordset.Fields.Count, dr.FieldCount)];
            int nMatchesCount = 0;

            for (int i = 0; i < dr.FieldCount; ++i)
            {
                foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
                {
                    if (String.Compare(field.RunningDBField, dr.GetName(i), true) == 0)
                    {
                        rswMatchs[nMatchesCount].grField = field;
                        rswMatchs[nMatchesCount].MatchColumnIndex = i;
                        ++nMatchesCount;
                        break;
                    }
                }
            }

            //fill all records to ds iterately	
            while (dr.Read())
            {
                Report.DetailGrid.Recordset.Append();	//append a record at the end of the row newly			
                for (int i = 0; i < nMatchesCount; ++i)
                {
                    if (!dr.IsDBNull(rswMatchs[i].MatchColumnIndex))
                    {
                        //一个一个字段写入到数据集的当前记录
                        rswMatchs[i].grField.Value = dr.GetValue(rswMatchs[i].MatchColumnIndex);
                        // Only these two quantity columns are rewritten; every other matched
                        // column is copied as is.
                        if (dr.GetName(rswMatchs[i].MatchColumnIndex) == "IB007" || dr.GetName(rswMatchs[i].MatchColumnIndex) == "IB005")
                        {
                            // The first four values are read by position, and the query built in
                            // INVI93_PRINT places MB005, MB006, MB007 and MB008 at columns 0 to 3;
                            // a DBNull value becomes an empty string through ToString.
                            string strUNIT = dr.GetValue(0) == null ? "" : dr.GetValue(0).ToString();   //单位
                            string strUNITLEVEL = dr.GetValue(1) == null ? "" : dr.GetValue(1).ToString();   //单位等级
                            string strUNIT2 = dr.GetValue(2) == null ? "" : dr.GetValue(2).ToString();   //单位名称
                            string strUNITPIECE = dr.GetValue(3) == null ? "" : dr.GetValue(3).ToString();   //单位换算数量
                            // Column 10 of the INVI93 query is IB003; the conversion below needs
                            // it to equal the column 0 value before it splits the quantity.
                            string strUNITNO = dr.GetValue(10) == null ? "" : dr.GetValue(10).ToString();   //单位等级

                            // The value was set from the reader just above and passed the null
                            // check, so ToString gives the quantity as text.
                            string strNUM = rswMatchs[i].grField.Value.ToString();   //数量

                            int iPiece; //换算数，为空或不是整数时作 0
                            // A missing or non-integer factor leaves iPiece at 0, which turns off
                            // the split below.
                            int.TryParse(strUNITPIECE, out iPiece);
                            // The quantity may have decimals; text that is not a number makes
                            // Parse throw, which leaves this method and ReportFetchRecord before
                            // m_bInitOK is set.
                            double dNUM = double.Parse(strNUM, System.Globalization.NumberStyles.Number);//数量，可有小数
                            //如果单位是标准子单位则数量数算(换算数为 0 时不换算)

                            string strTmpUnitName = "";
                            // The split happens only when column 1 is "1", column 10 equals column
                            // 0 and the factor is non-zero; otherwise the quantity is shown as is
                            // with the column 2 unit.
                            if (strUNITLEVEL == "1" && strUNITNO == strUNIT && iPiece != 0)
                            {
                                // Whole number of larger units: 25 with a factor of 12 gives 2.
                                int iQuotient = (int)(dNUM / iPiece);//求除
                                // Leftover in smaller units: 25 % 12 gives 1, so the text becomes
                                // "2 <col0> 1 <col2> "; 24 gives remainder 0 and just "2 <col0> ".
                                double dRemainder = dNUM % iPiece;//求余
                                if (dRemainder == 0)
                                {
                                    //数量 主单位名称
                                    strTmpUnitName = string.Format("{0} {1} ", iQuotient, strUNIT);
                                }
                                else
                                {
                                    //数量 主单位名称  数量 主单位 
                                    strTmpUnitName = string.Format("{0} {1} {2} {3} ", iQuotient, strUNIT, dRemainder, strUNIT2);
                                }
                            }
                            else
                            {
                                // Without conversion, 25 becomes "25 <col2>", using the value as
                                // parsed.
                                strTmpUnitName = string.Format("{0} {1}", dNUM, strUNIT2);
                            }
                            // The numeric field value is replaced by the text, so the template
                            // shows the formatted string for this column.
                            rswMatchs[i].grField.Value = strTmpUnitName;

                        }
                    }
                }
                Report.DetailGrid.Recordset.Post();//save the record
            }
        }

        /// <summary>
        /// Entry point for the host: the context carries the document type in TransString1 and the
        /// document ID in TransString2, and both are passed straight to OnInitReport.
        /// </summary>
        public void LoadData(IPluginContext context)
        {
            m_context = context;

            String type = m_context.TransString1;
            String ID = m_context.TransString2;
            OnInitReport(type, ID);

        }

        /// <summary>
        /// Handler for the report's FetchRecord event, wired in the constructor; it reads whatever
        /// query the last *_PRINT method left in m_sqlBody.
        /// </summary>
        private void ReportFetchRecord()	 //读取数据 并 填充报表
        {
            // Emptying first keeps a reload from adding new rows after those of an earlier fetch.
            Report.DetailGrid.Recordset.Empty();	//清空报表上次的浏览遗留下的数据
            // A null reader adds no rows, but the method still reaches the flag below, so the
            // timer will print an empty report.
            IDataReader dr = m_context.m_IDataBase.GetDataReader(m_sqlBody);
            if (dr != null)
            {
                try
                {
                    // All three INVI93 variants use the unit-splitting filler because their query
                    // puts the unit columns at the positions that filler reads.
                    if (m_strType == "INVI93" || m_strType == "INVI93_1" || m_strType == "INVI93_2" || m_strType == "INVI93_3")
                    {
                        //获取所有数据
                        FillRecordToReport_INVI93(Report, dr);	//通过IDataReader对象
                    }
                    else
                    {
                        //获取所有数据
                        FillRecordToReport(Report, dr);	//通过IDataReader对象
                    }
                }
                finally
                {
                    dr.Close();     //填充出错时也关闭
                }
            }

            // Set only after a normal fill; an exception during the fill leaves it false, so
            // timer1_Tick never prints.
            m_bInitOK = true;
        }

        /// <summary>
        /// Needs m_sqlBody already set, because starting the viewer leads the report to request
        /// records through ReportFetchRecord.
        /// </summary>
        private void PrintFiled(string strFileName)	 //载入模板、填入参数并生成预览
        {
            m_strReportTemplPath = strFileName;
            Report.LoadFromFile(m_strReportTemplPath);

            // Names and values are matched by index, so the two arrays must keep the same order
            // and length, nine entries here.
            string[] strNames = { "CompanyName", "CompanyAddr", "CompanyContactPersion", "CompanyTel", "CompanyFax", "Title1", "Title2", "Foot1", "Foot2" };
            string[] strValues = { m_strCompanyName, m_strCompanyAddr, m_strCompanyContactPersion, m_strCompanyTel, m_strCompanyFax, m_strTitle1, m_strTitle2, m_strFoot1, m_strFoot2 };
            for (int i = 0; i < strNames.Length; ++i)
            {
                IGRParameter parameter = Report.ParameterByName(strNames[i]);
                // ParameterByName yields null for a parameter the template does not declare; such
                // values are skipped, so a template can use any subset of them.
                if (parameter != null)  //模板中声明了的参数
                {
                    parameter.AsString = strValues[i];
                }
            }

            // Handing the freshly loaded report to the viewer and calling Start shows the new
            // preview.
            axGRPrintViewer1.Report = Report;
            axGRPrintViewer1.Start();
        }

        /// <summary>
        /// Each *_PRINT method follows the same steps: keep the ID, choose the template and its
        /// backup under the report root, build the query for the current database kind, then call
        /// PrintFiled; any exception is shown in full through the host's message box.
        /// </summary>
        private void COPI01_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}copi01_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\copi01_A4.grf", m_strReportPath);
            try
            {
                // Access uses nested iif expressions and "expr AS name"; the other branch uses
                // CASE and "name = expr". A code outside the listed values becomes NULL in either
                // form, and the fill loop skips NULLs.
                if (m_context.IsAccessDatabase)
                {
                    // COPI01 is joined to COPI02 and CMSI03 with LEFT JOINs, so the base row still
                    // appears when a related row is missing, with those columns null.
                    m_sqlBody = string.Format("select COPI01.*,COPI02.*,MK002, iif(MA015=1,'正式会员',iif(MA015=0,'非正式会员')) as QMA015, iif(MA016=1,'允许欠款',iif(MA016=0,'不允许欠款')) as QMA016, iif(MA017=1,'已停用',iif(MA017=0,'未停用')) as QMA017, iif(MA018=1,'是',iif(MA018=0,'否')) as QMA018  FROM  ((COPI01 LEFT JOIN COPI02 ON COPI01.MA001= COPI02.MI001 )  LEFT JOIN CMSI03 ON COPI01.MA010=CMSI03.MK001 ) WHERE MA001='{0}'", m_strID);
                }
                else
                {
                    // Same columns and joins as the Access form; QMA015 to QMA018 carry the
                    // display text for the flag columns MA015 to MA018.
                    m_sqlBody = string.Format("select COPI01.*,COPI02.*,MK002, QMA015=case MA015 when 1  then '正式会员' when 0 then '非正式会员' end  , QMA016=case MA016 when 1  then '允许欠款' when 0 then '不允许欠款' end , QMA017=case MA017 when 1  then '已停用'   when 0 then '未停用' end , QMA018=case MA018 when 1  then '是'       when 0 then  '否' end FROM  ((COPI01 LEFT JOIN COPI02 ON COPI01.MA001= COPI02.MI001 )  LEFT JOIN CMSI03 ON COPI01.MA010=CMSI03.MK001 ) WHERE MA001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// The template depends on the saved print setting m_strSalePageIndex, not on the caller,
        /// so LoadPrintInfo must run first for the 58 mm or A4 choice to take effect.
        /// </summary>
        private void COPI09_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}copi05_80mm.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\copi05_80mm.grf", m_strReportPath);
            try
            {
                // The assignments before the switch are overwritten in every branch, and the
                // default branch again picks the 80 mm template.
                switch (m_strSalePageIndex)
                {
                    case "0":
                        strFileName = string.Format("{0}copi05_58mm.grf", m_strReportPath);
                        m_strReportTemplBakPath = string.Format("{0}backup\\copi05_58mm.grf", m_strReportPath);
                        break;
                    case "1":
                        strFileName = string.Format("{0}copi05_80mm.grf", m_strReportPath);
                        m_strReportTemplBakPath = string.Format("{0}backup\\copi05_80mm.grf", m_strReportPath);
                        break;
                    case "2":
                        strFileName = string.Format("{0}copi09_A4.grf", m_strReportPath);
                        m_strReportTemplBakPath = string.Format("{0}backup\\copi09_A4.grf", m_strReportPath);
                        break;
                    default:
                        strFileName = string.Format("{0}copi05_80mm.grf", m_strReportPath);
                        m_strReportTemplBakPath = string.Format("{0}backup\\copi05_80mm.grf", m_strReportPath);
                        break;
                }

                // Detail table COPI10 drives the query, so the report gets one row per detail line
                // with header and lookup columns repeated on each; ACTI100 rows with MI004 '200'
                // or '502' are joined in as well.
                if (!m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT COPI09.*,COPI10.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MI020,QMD002,MB009, QTG008=CASE TG008 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end , QTG012=CASE TG012 when 'Y' then '已收款' when 'N' then '未收款' end  FROM (((((COPI10 LEFT JOIN COPI09 ON COPI10.TH001 = COPI09.TG001)  LEFT JOIN COPI01 ON COPI09.TG002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI09.TG010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI10.TH003 = INVI15.MB001)  LEFT JOIN ACTI100 ON (COPI09.TG001 = ACTI100.MI007 AND (ACTI100.MI004='200' or ACTI100.MI004='502') ))  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON COPI09.TG009 = QADMI03.QMD001  WHERE TH001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT COPI09.*,COPI10.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MI020,QMD002,MB009, iif(TG008='Y','已审核',iif(TG008='N','未审核',iif(TG008='V','已作废'))) as QTG008, iif(TG012='Y','已收款',iif(TG012='N','未收款')) as QTG012 FROM (((((COPI10 LEFT JOIN COPI09 ON COPI10.TH001 = COPI09.TG001)  LEFT JOIN COPI01 ON COPI09.TG002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI09.TG010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI10.TH003 = INVI15.MB001)  LEFT JOIN ACTI100 ON (COPI09.TG001 = ACTI100.MI007 AND (ACTI100.MI004='200' or ACTI100.MI004='502') ))  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON COPI09.TG009 = QADMI03.QMD001  WHERE TH001='{0}'", m_strID);
                }
                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Differs from COPI09_PRINT in taking the template choice from the context's TransString3
        /// and in joining ACTI100 only on MI004 '200' via COPI10.TH001.
        /// </summary>
        private void COPI05_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}copi05_80mm.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\copi05_80mm.grf", m_strReportPath);

            try
            {

                // Cases "1" and default keep the backup path set above, which already names the 80
                // mm template, so restore still matches the template in use.
                switch (m_context.TransString3)
                {
                    case "0":
                        strFileName = string.Format("{0}copi05_58mm.grf", m_strReportPath);
                        m_strReportTemplBakPath = string.Format("{0}backup\\copi05_58mm.grf", m_strReportPath);
                        break;
                    case "1":
                        strFileName = string.Format("{0}copi05_80mm.grf", m_strReportPath);
                        break;
                    case "2":
                        strFileName = string.Format("{0}copi09_A4.grf", m_strReportPath);
                        m_strReportTemplBakPath = string.Format("{0}backup\\copi09_A4.grf", m_strReportPath);
                        break;
                    default:
                        strFileName = string.Format("{0}copi05_80mm.grf", m_strReportPath);
                        break;
                }

                if (!m_context.IsAccessDatabase)
                {
                    // No QADMI03 join here, so this query has no QMD002 column; a template field
                    // bound to it would get no value.
                    m_sqlBody = string.Format("SELECT COPI09.*,COPI10.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MI020,MB009, QTG008=CASE TG008 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end , QTG012=CASE TG012 when 'Y' then '已收款' when 'N' then '未收款' end  FROM ((((COPI10 LEFT JOIN COPI09 ON COPI10.TH001 = COPI09.TG001)  LEFT JOIN COPI01 ON COPI09.TG002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI09.TG010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI10.TH003 = INVI15.MB001)  LEFT JOIN ACTI100 ON (COPI10.TH001 = ACTI100.MI007 AND ACTI100.MI004='200')  WHERE TH001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT COPI09.*,COPI10.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MI020,MB009, iif(TG008='Y','已审核',iif(TG008='N','未审核',iif(TG008='V','已作废'))) as QTG008, iif(TG012='Y','已收款',iif(TG012='N','未收款')) as QTG012 FROM ((((COPI10 LEFT JOIN COPI09 ON COPI10.TH001 = COPI09.TG001)  LEFT JOIN COPI01 ON COPI09.TG002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI09.TG010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI10.TH003 = INVI15.MB001)  LEFT JOIN ACTI100 ON (COPI10.TH001 = ACTI100.MI007 AND ACTI100.MI004='200')  WHERE TH001='{0}'", m_strID);


                }


                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Detail table COPI15 comes first in the joins, giving one report row per COPI15 line for
        /// the document ID TB001.
        /// </summary>
        private void COPI14_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}copi14_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\copi14_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT COPI15.*,COPI14.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MB009,  iif(TA005='Y','已审核',iif(TA005='N','未审核',iif(TA005='V','已作废'))) as QTA005  FROM (((COPI15 LEFT JOIN COPI14 ON COPI15.TB001 = COPI14.TA001)  LEFT JOIN COPI01 ON COPI14.TA002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI14.TA008 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI15.TB002 = INVI15.MB001  WHERE TB001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT COPI15.*,COPI14.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MB009,  QTA005=CASE TA005 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end   FROM (((COPI15 LEFT JOIN COPI14 ON COPI15.TB001 = COPI14.TA001)  LEFT JOIN COPI01 ON COPI14.TA002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI14.TA008 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI15.TB002 = INVI15.MB001  WHERE TB001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Same pattern with COPI08 as the detail table; rows are ordered by TD002, which sets
        /// their order in the report.
        /// </summary>
        private void COPI07_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}copi07_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\copi07_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    // QADMI03 is a second copy of ADMI03 exposed as QMD001 and QMD002, so two
                    // different ADMI03 lookups (TC010 and TC009) can appear in the same row.
                    m_sqlBody = string.Format("SELECT COPI07.*,COPI08.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,QMD002,MB009, iif(TC008='Y','已审核',iif(TC008='N','未审核',iif(TC008='V','已作废'))) as QTC008  FROM ((((COPI08 LEFT JOIN COPI07 ON COPI08.TD001 = COPI07.TC001)  LEFT JOIN COPI01 ON COPI07.TC002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI07.TC010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI08.TD003 = INVI15.MB001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON COPI07.TC009 = QADMI03.QMD001  WHERE TD001='{0}' order by TD002", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT COPI07.*,COPI08.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,QMD002,MB009, QTC008=CASE TC008 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end   FROM ((((COPI08 LEFT JOIN COPI07 ON COPI08.TD001 = COPI07.TC001)  LEFT JOIN COPI01 ON COPI07.TC002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI07.TC010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI08.TD003 = INVI15.MB001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON COPI07.TC009 = QADMI03.QMD001  WHERE TD001='{0}' order by TD002", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }

        }

        /// <summary>
        /// Return-type document: QTI012 turns TI012 into 已退款 or 未退款 text, and other codes give
        /// NULL.
        /// </summary>
        private void COPI11_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}copi11_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\copi11_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT COPI11.*,COPI12.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MB009, iif(TI008='Y','已审核',iif(TI008='N','未审核',iif(TI008='V','已作废'))) as QTI008, iif(TI012='Y','已退款',iif(TI012='N','未退款')) as QTI012 FROM (((COPI12 LEFT JOIN COPI11 ON COPI12.TJ001 = COPI11.TI001)  LEFT JOIN COPI01 ON COPI11.TI002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI11.TI010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI12.TJ003 = INVI15.MB001  WHERE TJ001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT COPI11.*,COPI12.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MB009, QTI008=CASE TI008 WHEN 'Y' THEN '已审核' WHEN 'N' THEN '未审核' WHEN 'V' THEN '已作废' END, QTI012=CASE TI012 WHEN 'Y' THEN '已退款' WHEN 'N' THEN '未退款' END  FROM (((COPI12 LEFT JOIN COPI11 ON COPI12.TJ001 = COPI11.TI001)  LEFT JOIN COPI01 ON COPI11.TI002 = COPI01.MA001)  LEFT JOIN ADMI03 ON COPI11.TI010 = ADMI03.MD001)  LEFT JOIN INVI15 ON COPI12.TJ003 = INVI15.MB001  WHERE TJ001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Single-record print of PURI01; the ID is matched against MA001, so at most the rows with
        /// that key are shown.
        /// </summary>
        private void PURI01_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}puri01_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\puri01_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("select PURI01.* , iif(MA023=1,'已停用',iif(MA023=0,'未停用')) as QMA023  FROM   PURI01 WHERE MA001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("select PURI01.* , QMA023=case MA023 when 1  then '已停用'   when 0 then '未停用' end  FROM  PURI01  WHERE MA001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Like COPI14_PRINT but joining PURI01 and selecting all its columns instead of a fixed
        /// list.
        /// </summary>
        private void PURI14_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}puri14_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\puri14_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT PURI15.*,PURI14.*,MB002,MB003,MD002,PURI01.*,MB009,  iif(TA005='Y','已审核',iif(TA005='N','未审核',iif(TA005='V','已作废'))) as QTA005  FROM (((PURI15 LEFT JOIN PURI14 ON PURI15.TB001 = PURI14.TA001)  LEFT JOIN PURI01 ON PURI14.TA002 =PURI01.MA001)  LEFT JOIN ADMI03 ON PURI14.TA008 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI15.TB002 = INVI15.MB001  WHERE TB001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT PURI15.*,PURI14.*,MB002,MB003,MD002,PURI01.*,MB009,  QTA005=CASE TA005 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end   FROM (((PURI15 LEFT JOIN PURI14 ON PURI15.TB001 = PURI14.TA001)  LEFT JOIN PURI01 ON PURI14.TA002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI14.TA008 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI15.TB002 = INVI15.MB001  WHERE TB001='{0}'", m_strID);
                }

                PrintFiled(strFileName);



            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Template file names here are upper case; on the usual case-insensitive file system they
        /// still resolve however the file is named.
        /// </summary>
        private void PURI07_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}PURI07_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\PURI07_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT PURI07.*,PURI08.*,MB002,MB003,MD002,PURI01.*,QMD002,MB009, iif(TC008='Y','已审核',iif(TC008='N','未审核',iif(TC008='V','已作废'))) as QTC008  FROM ((((PURI08 LEFT JOIN PURI07 ON PURI08.TD001 = PURI07.TC001)  LEFT JOIN PURI01 ON PURI07.TC002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI07.TC010 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI08.TD003 = INVI15.MB001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON PURI07.TC009 = QADMI03.QMD001  WHERE TD001='{0}' order by TD002", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT PURI07.*,PURI08.*,MB002,MB003,MD002,PURI01.*,QMD002,MB009, QTC008=CASE TC008 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end   FROM ((((PURI08 LEFT JOIN PURI07 ON PURI08.TD001 = PURI07.TC001)  LEFT JOIN PURI01 ON PURI07.TC002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI07.TC010 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI08.TD003 = INVI15.MB001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON PURI07.TC009 = QADMI03.QMD001  WHERE TD001='{0}' order by TD002", m_strID);
                }

                PrintFiled(strFileName);



            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }

        }

        /// <summary>
        /// QTG012 uses 已付款 and 未付款 here, where the sales form uses 已收款 and 未收款 for the same flag
        /// codes.
        /// </summary>
        private void PURI09_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}puri09_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\puri09_A4.grf", m_strReportPath);
            try
            {
                if (!m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT PURI09.*,PURI10.*,MB002,MB003,MD002,PURI01.*,QMD002,MB009, QTG008=CASE TG008 when 'Y' then '已审核' when 'N' then '未审核' when 'V' then '已作废' end , QTG012=CASE TG012 when 'Y' then '已付款' when 'N' then '未付款' end  FROM ((((PURI10 LEFT JOIN PURI09 ON PURI10.TH001 = PURI09.TG001)  LEFT JOIN PURI01 ON PURI09.TG002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI09.TG010 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI10.TH003 = INVI15.MB001)   LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON PURI09.TG009 = QADMI03.QMD001  WHERE TH001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT PURI09.*,PURI10.*,MB002,MB003,MD002,PURI01.*,QMD002,MB009, iif(TG008='Y','已审核',iif(TG008='N','未审核',iif(TG008='V','已作废'))) as QTG008, iif(TG012='Y','已付款',iif(TG012='N','未付款')) as QTG012 FROM ((((PURI10 LEFT JOIN PURI09 ON PURI10.TH001 = PURI09.TG001)  LEFT JOIN PURI01 ON PURI09.TG002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI09.TG010 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI10.TH003 = INVI15.MB001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON PURI09.TG009 = QADMI03.QMD001  WHERE TH001='{0}'", m_strID);
                }

                PrintFiled(strFileName);


            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }
        /// <summary>
        /// Joins the header to PURI01, so MA002, MA005, MA006 and MA010 in this query come from
        /// PURI01.
        /// </summary>
        private void PURI11_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}PURI11_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\PURI11_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT PURI11.*,PURI12.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MB009, iif(TI008='Y','已审核',iif(TI008='N','未审核',iif(TI008='V','已作废'))) as QTI008, iif(TI012='Y','已退款',iif(TI012='N','未退款')) as QTI012 FROM (((PURI12 LEFT JOIN PURI11 ON PURI12.TJ001 = PURI11.TI001)  LEFT JOIN PURI01 ON PURI11.TI002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI11.TI010 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI12.TJ003 = INVI15.MB001  WHERE TJ001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT PURI11.*,PURI12.*,MB002,MB003,MD002,MA002,MA005,MA006,MA010,MB009, QTI008=CASE TI008 WHEN 'Y' THEN '已审核' WHEN 'N' THEN '未审核' WHEN 'V' THEN '已作废' END, QTI012=CASE TI012 WHEN 'Y' THEN '已退款' WHEN 'N' THEN '未退款' END  FROM (((PURI12 LEFT JOIN PURI11 ON PURI12.TJ001 = PURI11.TI001)  LEFT JOIN PURI01 ON PURI11.TI002 = PURI01.MA001)  LEFT JOIN ADMI03 ON PURI11.TI010 = ADMI03.MD001)  LEFT JOIN INVI15 ON PURI12.TJ003 = INVI15.MB001  WHERE TJ001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }
        /// <summary>
        /// Single-record print of the INVI15 row whose MB001 matches the ID; QMB023 holds the text
        /// for MB023.
        /// </summary>
        private void INVI15_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}invi15_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\invi15_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("select INVI15.* , iif(MB023=1,'已停用',iif(MB023=0,'未停用')) as QMB023  FROM   INVI15 WHERE MB001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("select INVI15.* , QMB023=case MB023 when 1  then '已停用'   when 0 then '未停用' end  FROM  INVI15  WHERE MB001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Same query as INVI15_PRINT with a different template and backup, so only the layout
        /// differs.
        /// </summary>
        private void INVI15_BJ_PRINT(string strCopID)
        {
            m_strID = strCopID;
            string strFileName = string.Format("{0}invi15_bj.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\invi15_bj.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("select INVI15.* , iif(MB023=1,'已停用',iif(MB023=0,'未停用')) as QMB023  FROM   INVI15 WHERE MB001='{0}'", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("select INVI15.* , QMB023=case MB023 when 1  then '已停用'   when 0 then '未停用' end  FROM  INVI15  WHERE MB001='{0}'", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        //调拨类
        private void INVI89_PRINT(string strCopID)	//以下为调拨单打印及补充
        {
            // Detail INVI90 rows drive the report, ordered by IB005, with header, item and two
            // ADMI03 lookups on each row.
            m_strID = strCopID;
            string strFileName = string.Format("{0}invi89_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\invi89_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT INVI89.*,INVI90.*,MB002,MB003,MD002,QMD002 ,MB009, iif(IA005='Y','已审核',iif(IA005='N','未审核',iif(IA005='V','已作废'))) as QIA005  FROM (((INVI90 LEFT JOIN INVI89 ON INVI90.IB001 = INVI89.IA001)  LEFT JOIN INVI15 ON INVI90.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI89.IA008 = ADMI03.MD001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON INVI89.IA003 = QADMI03.QMD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT INVI89.*,INVI90.*,MB002,MB003,MD002,QMD002 ,MB009,  QIA005= CASE IA005 WHEN 'Y' THEN '已审核' when 'N' then '未审核' end  FROM (((INVI90 LEFT JOIN INVI89 ON INVI90.IB001 = INVI89.IA001)  LEFT JOIN INVI15 ON INVI90.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI89.IA008 = ADMI03.MD001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON INVI89.IA003 = QADMI03.QMD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }


        }

        //拼装类
        private void INVI91_PRINT(string strCopID)
        {
            // Same query shape as INVI89_PRINT, built on INVI91 and INVI92.
            m_strID = strCopID;
            string strFileName = string.Format("{0}invi91_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\invi91_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT INVI91.*,INVI92.*,MB002,MB003,MD002,QMD002 ,MB009, iif(IA005='Y','已审核',iif(IA005='N','未审核',iif(IA005='V','已作废'))) as QIA005  FROM (((INVI92 LEFT JOIN INVI91 ON INVI92.IB001 = INVI91.IA001)  LEFT JOIN INVI15 ON INVI92.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI91.IA008 = ADMI03.MD001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON INVI91.IA003 = QADMI03.QMD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT INVI91.*,INVI92.*,MB002,MB003,MD002,QMD002 ,MB009,  QIA005= CASE IA005 WHEN 'Y' THEN '已审核' when 'N' then '未审核' end  FROM (((INVI92 LEFT JOIN INVI91 ON INVI92.IB001 = INVI91.IA001)  LEFT JOIN INVI15 ON INVI92.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI91.IA008 = ADMI03.MD001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON INVI91.IA003 = QADMI03.QMD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }


        }

        //拆卸类
        private void INVI97_PRINT(string strCopID)
        {
            // Same query shape as INVI89_PRINT, built on INVI97 and INVI98.
            m_strID = strCopID;
            string strFileName = string.Format("{0}invi97_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\invi97_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT INVI97.*,INVI98.*,MB002,MB003,MD002,QMD002 ,MB009, iif(IA005='Y','已审核',iif(IA005='N','未审核',iif(IA005='V','已作废'))) as QIA005  FROM (((INVI98 LEFT JOIN INVI97 ON INVI98.IB001 = INVI97.IA001)  LEFT JOIN INVI15 ON INVI98.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI97.IA008 = ADMI03.MD001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON INVI97.IA003 = QADMI03.QMD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT INVI97.*,INVI98.*,MB002,MB003,MD002,QMD002 ,MB009,  QIA005= CASE IA005 WHEN 'Y' THEN '已审核' when 'N' then '未审核' end  FROM (((INVI98 LEFT JOIN INVI97 ON INVI98.IB001 = INVI97.IA001)  LEFT JOIN INVI15 ON INVI98.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI97.IA008 = ADMI03.MD001)  LEFT JOIN (SELECT MD001 AS QMD001, MD002 AS QMD002 FROM ADMI03) AS QADMI03 ON INVI97.IA003 = QADMI03.QMD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        //领料类
        private void INVI95_PRINT(string strCopID)
        {
            // Like INVI89_PRINT but without the second ADMI03 lookup, so there is no QMD002
            // column.
            m_strID = strCopID;
            string strFileName = string.Format("{0}invi95_A4.grf", m_strReportPath);
            m_strReportTemplBakPath = string.Format("{0}backup\\invi95_A4.grf", m_strReportPath);
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    m_sqlBody = string.Format("SELECT INVI95.*,INVI96.*,MB002,MB003,MD002,MB009, iif(IA005='Y','已审核',iif(IA005='N','未审核',iif(IA005='V','已作废'))) as QIA005  FROM ((INVI96 LEFT JOIN INVI95 ON INVI96.IB001 = INVI95.IA001)  LEFT JOIN INVI15 ON INVI96.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI95.IA008 = ADMI03.MD001  WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT INVI95.*,INVI96.*,MB002,MB003,MD002 ,MB009,  QIA005= CASE IA005 WHEN 'Y' THEN '已审核' when 'N' then '未审核' end  FROM  ((INVI96 LEFT JOIN INVI95 ON INVI96.IB001 = INVI95.IA001)  LEFT JOIN INVI15 ON INVI96.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI95.IA008 = ADMI03.MD001   WHERE IB001='{0}' ORDER BY IB005 ASC", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }


        }

        //库存初始化
        private void INVI93_PRINT(string strCopID, int type)
        {
            // type 1 and 2 select their own template; every other value, including 3, uses the
            // invi93_3 template.
            m_strID = strCopID;
            string strFileName = "";
            if (type == 1)
            {
                strFileName = string.Format("{0}invi93_1_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\invi93_1_A4.grf", m_strReportPath);
            }
            else if (type == 2)
            {
                strFileName = string.Format("{0}invi93_2_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\invi93_2_A4.grf", m_strReportPath);
            }
            else
            {
                strFileName = string.Format("{0}invi93_3_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\invi93_3_A4.grf", m_strReportPath);
            }
            try
            {
                if (m_context.IsAccessDatabase)
                {
                    // The column list is explicit and ordered because FillRecordToReport_INVI93
                    // reads columns 0 to 3 and 10 by position; inserting or moving a column before
                    // IB003 changes what that conversion sees.
                    m_sqlBody = string.Format("SELECT MB005,MB006,MB007,MB008,MB002,MB003,MD002,MD008,IB001,IB002,IB003,IB004,IB005,IB006,IB007,INVI93.*,MB009, iif(IA005='Y','已审核',iif(IA005='N','未审核',iif(IA005='V','已作废'))) as QIA005  FROM ((INVI94 LEFT JOIN INVI93 ON INVI94.IB001 = INVI93.IA001)  LEFT JOIN INVI15 ON INVI94.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI93.IA008 = ADMI03.MD001  WHERE IB001='{0}' ORDER BY IB006 ASC", m_strID);
                }
                else
                {
                    m_sqlBody = string.Format("SELECT MB005,MB006,MB007,MB008,MB002,MB003,MD002,MD008,IB001,IB002,IB003,IB004,IB005,IB006,IB007,INVI93.*,MB009,  QIA005= CASE IA005 WHEN 'Y' THEN '已审核' when 'N' then '未审核' end  FROM  ((INVI94 LEFT JOIN INVI93 ON INVI94.IB001 = INVI93.IA001)  LEFT JOIN INVI15 ON INVI94.IB002 = INVI15.MB001)  LEFT JOIN ADMI03 ON INVI93.IA008 = ADMI03.MD001   WHERE IB001='{0}' ORDER BY IB006 ASC", m_strID);
                }

                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }

        /// <summary>
        /// Types 1 to 4 print one ACTI100 record; 5 to 8 sum several records given as a
        /// semicolon-separated list; 9 and 10 print one record joined to PURI01 or COPI01 through
        /// MI022.
        /// </summary>
        private void ACTI100F_PRINT(string strCopID, int type) //挂账款 -- 收付款单
        {
            m_strID = strCopID;
            string strFileName = "";
            // Each template serves a single and a combined type (1 and 5, 2 and 6, and so on); a
            // type outside 1 to 10 leaves strFileName empty.
            if (type == 1 || type == 5)
            {
                strFileName = string.Format("{0}ACT100_PURI09_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\ACT100_PURI09_A4.grf", m_strReportPath);
            }
            else if (type == 2 || type == 6)
            {
                strFileName = string.Format("{0}ACT100_PURI11_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\ACT100_PURI11_A4.grf", m_strReportPath);
            }
            else if (type == 3 || type == 7)
            {
                strFileName = string.Format("{0}ACT100_COPI09_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\ACT100_COPI09_A4.grf", m_strReportPath);
            }
            else if (type == 4 || type == 8)
            {
                strFileName = string.Format("{0}ACT100_COPI11_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\ACT100_COPI11_A4.grf", m_strReportPath);
            }
            else if (type == 9)
            {
                strFileName = string.Format("{0}ACT100_ACTI05_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\ACT100_ACTI05_A4.grf", m_strReportPath);
            }
            else if (type == 10)
            {
                strFileName = string.Format("{0}ACT100_ACTI06_A4.grf", m_strReportPath);
                m_strReportTemplBakPath = string.Format("{0}backup\\ACT100_ACTI06_A4.grf", m_strReportPath);
            }

            // whereAll is only filled for combined printing; types 1 to 4, 9 and 10 build their
            // WHERE from m_strID.
            string whereAll = "";
            // Example: "A01;A02;" splits into "A01", "A02" and an empty item; the empty one is
            // skipped, giving "MI001='A01' OR MI001='A02'".
            if (strCopID != "" && type >= 5)
            {
                // The quotes in each ID were already doubled by OnInitReport before the split, so
                // each item can go straight into a quoted literal.
                string[] strID = strCopID.Split(';');
                foreach (string item in strID)
                {
                    if (item != "")
                    {
                        if (whereAll == "")
                        {
                            whereAll = string.Format("MI001='{0}'", item);
                        }
                        else
                        {
                            whereAll = whereAll + " OR " + string.Format("MI001='{0}'", item);
                        }
                    }
                }
            }
            try
            {
                // No iif or CASE here, so the same text is used for Access and the other database.
                if (type == 1)
                {
                    m_sqlBody = string.Format("SELECT MI001 AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI009 AS SMI009,MI009 AS BMI009,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TG001,MA001,MA002,MA003 FROM PURI09 LEFT JOIN PURI01 ON PURI09.TG002 = PURI01.MA001) AS SPURI09 ON SPURI09.TG001=ACTI100.MI007 "
                        + "  WHERE MI001='{0}' ", m_strID);
                }
                else if (type == 2)
                {
                    m_sqlBody = string.Format("SELECT MI001 AS SMI001 ,MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI008 AS SMI008,MI008 AS BMI008,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TI001,MA001,MA002,MA003 FROM PURI11 LEFT JOIN PURI01 ON PURI11.TI002 = PURI01.MA001) AS SPURI11 ON SPURI11.TI001=ACTI100.MI007 "
                        + "  WHERE MI001='{0}' ", m_strID);
                }
                else if (type == 3)
                {
                    m_sqlBody = string.Format("SELECT MI001 AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI008 AS SMI008,MI008 AS BMI008,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TG001,MA001,MA002,MA003 FROM COPI09 LEFT JOIN COPI01 ON COPI09.TG002 = COPI01.MA001) AS SCOPI09 ON SCOPI09.TG001=ACTI100.MI007 "
                        + "  WHERE MI001='{0}' ", m_strID);
                }
                else if (type == 4)
                {
                    m_sqlBody = string.Format("SELECT MI001 AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI009 AS SMI009,MI009 AS BMI009,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TI001,MA001,MA002,MA003 FROM COPI11 LEFT JOIN COPI01 ON COPI11.TI002 = COPI01.MA001) AS SCOPI11 ON SCOPI11.TI001=ACTI100.MI007 "
                        + "  WHERE MI001='{0}' ", m_strID);
                }
                else if (type == 5)
                {
                    // Records matching any listed ID are grouped on all other selected columns and
                    // MI009 is summed; SMI001 shows the whole ID list as typed, so one report line
                    // can cover several entries.
                    m_sqlBody=string.Format("SELECT '{0}' AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,SUM(MI009) AS SMI009,SUM(MI009)  AS BMI009,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TG001,MA001,MA002,MA003 FROM PURI09 LEFT JOIN PURI01 ON PURI09.TG002 = PURI01.MA001) AS SPURI09 ON SPURI09.TG001=ACTI100.MI007 "
                        + "  WHERE {1} GROUP BY "
                        + " MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI012,MD002,MI003,MI017", strCopID, whereAll);
                }
                else if (type == 6)
                {
                    m_sqlBody = string.Format("SELECT '{0}' AS SMI001 ,MI004,MA001,MA002,MA003,MI002,MI010,MI020,SUM(MI008) AS SMI008,SUM(MI008) AS BMI008,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TI001,MA001,MA002,MA003 FROM PURI11 LEFT JOIN PURI01 ON PURI11.TI002 = PURI01.MA001) AS SPURI11 ON SPURI11.TI001=ACTI100.MI007 "
                        + "  WHERE {1} GROUP BY "
                        + " MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI012,MD002,MI003,MI017", strCopID, whereAll);
                }
                else if (type == 7)
                {
                    m_sqlBody = string.Format("SELECT '{0}' AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,SUM(MI008) AS SMI008,SUM(MI008) AS BMI008,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TG001,MA001,MA002,MA003 FROM COPI09 LEFT JOIN COPI01 ON COPI09.TG002 = COPI01.MA001) AS SCOPI09 ON SCOPI09.TG001=ACTI100.MI007 "
                        + "  WHERE {1} GROUP BY "
                        + " MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI012,MD002,MI003,MI017", strCopID, whereAll);
                }
                else if (type == 8)
                {
                    m_sqlBody = string.Format("SELECT '{0}' AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,SUM(MI009) AS SMI009,SUM(MI009) AS BMI009,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN (SELECT TI001,MA001,MA002,MA003 FROM COPI11 LEFT JOIN COPI01 ON COPI11.TI002 = COPI01.MA001) AS SCOPI11 ON SCOPI11.TI001=ACTI100.MI007 "
                        + "  WHERE {1} GROUP BY "
                        + " MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI012,MD002,MI003,MI017", strCopID, whereAll);
                }
                else if (type == 9)
                {
                    // Types 9 and 10 also pass the type >= 5 test above and build whereAll, but
                    // their queries match only the single m_strID.
                    m_sqlBody = string.Format("SELECT MI001 AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI009 AS SMI009,MI009 AS BMI009,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN PURI01 ON PURI01.MA001=ACTI100.MI022 "
                        + "  WHERE MI001='{0}' ", m_strID);
                }
                else if (type == 10)
                {
                    m_sqlBody = string.Format("SELECT MI001 AS SMI001,MI004,MA001,MA002,MA003,MI002,MI010,MI020,MI008 AS SMI008,MI008 AS BMI008,MI012,MD002,MI003,MI017 FROM "
                        + " ( ACTI100 LEFT JOIN ADMI03 ON ADMI03.MD001 = ACTI100.MI012) "
                        + " LEFT JOIN COPI01 ON COPI01.MA001=ACTI100.MI022 "
                        + "  WHERE MI001='{0}' ", m_strID);
                }
                // Runs for every type; for a type outside 1 to 10, m_sqlBody keeps the query of
                // the previous report.
                PrintFiled(strFileName);

            }
            catch (Exception exc)
            {
                m_context.MessageBoxEx(exc.ToString(), "", "0");
            }
        }


        /// <summary>
        /// Entry point that resets the print state and dispatches by document type; an unknown type
        /// matches no case and leaves the current report unchanged.
        /// </summary>
        public void OnInitReport(string strType, string strID)
        {
            // Clearing the flag and stopping the timer keep a print of the previous report from
            // starting while the new one loads; the timer is set to check every 100 ms.
            m_bInitOK = false;
            timer1.Enabled = false;
            timer1.Interval = 100;
            // Stored before dispatch because ReportFetchRecord, raised during PrintFiled, reads it
            // to choose the filler.
            m_strType = strType;

            //单据编号中的单引号转义后再拼入SQL
            if (strID != null)
            {
                // Doubling single quotes keeps an ID such as O'K inside its quoted SQL literal as
                // O''K.
                strID = strID.Replace("'", "''");
            }

            // The _A variants of ACTI100 map to types 5 to 8, which print several IDs as one
            // combined entry.
            switch (strType)
            {
                //库存类
                case "INVI93_1":                
                    INVI93_PRINT(strID, 1);
                    break;
                case "INVI93_2":                
                    INVI93_PRINT(strID, 2);
                    break;
                case "INVI93_3":                
                    INVI93_PRINT(strID, 3);
                    break;
                case "INVI95":                
                    INVI95_PRINT(strID);
                    break;
                case "INVI97":                
                    INVI97_PRINT(strID);
                    break;
                case "INVI91":                
                    INVI91_PRINT(strID);
                    break;
                case "INVI89":                
                    INVI89_PRINT(strID);
                    break;
                case "INVI15":                
                    INVI15_PRINT(strID);
                    break;
                case "INVI15BJ":
                    INVI15_BJ_PRINT(strID);                  
                    break;

                //采购类
                case "PURI01":                
                    PURI01_PRINT(strID);
                    break;

                //客户资料
                case "COPI01":                
                    COPI01_PRINT(strID);
                    break;

                case "PURI11":                
                    PURI11_PRINT(strID);
                    break;
                case "PURI09":
                    PURI09_PRINT(strID);
                    break;
                case "PURI07":                
                    PURI07_PRINT(strID);
                    break;

                case "PURI14":                
                    PURI14_PRINT(strID);
                    break;


                case "COPI11":                
                    COPI11_PRINT(strID);
                    break;
                case "COPI07":                
                    COPI07_PRINT(strID);
                    break;
                case "COPI09"://销售单
                    COPI09_PRINT(strID);
                    break;
                case "COPI05"://销售
                    COPI05_PRINT(strID);                   
                    break;
                case "COPI14":                
                    COPI14_PRINT(strID);
                    break;
                //系统---挂账款 -- 收付款单
                case "ACTI100_PURI09":                   
                    ACTI100F_PRINT(strID, 1);
                    break;
                case "ACTI100_PURI09_A":
                    ACTI100F_PRINT(strID, 5);
                    break;
                case "ACTI100_PURI11":                    
                    ACTI100F_PRINT(strID, 2);
                    break;
                case "ACTI100_PURI11_A":
                    ACTI100F_PRINT(strID, 6);
                    break;
                case "ACTI100_COPI09":                 
                    ACTI100F_PRINT(strID, 3);
                    break;
                case "ACTI100_COPI09_A":
                    ACTI100F_PRINT(strID, 7);
                    break;
                case "ACTI100_COPI11":                
                    ACTI100F_PRINT(strID, 4);
                    break;
                case "ACTI100_COPI11_A":
                    ACTI100F_PRINT(strID, 8);
                    break;
                case "ACTI100_ACTI05":
                    ACTI100F_PRINT(strID, 9);                
                    break;
                case "ACTI100_ACTI06":
                    ACTI100F_PRINT(strID, 10);                
                    break;
            }
        }


        /// <summary>
        /// The report's print dialog is shown, and the form is then closed, which FormClosing turns
        /// into hiding unless m_bExitAll is set.
        /// </summary>
        private void vistaButton1_Click(object sender, EventArgs e)
        {
            Report.Print(true);//显示打印对话框
            Close();
        }

        /// <summary>
        /// PageSetupDialog returns true only when the user confirms; the viewer is then stopped and
        /// started so the preview is laid out with the new page settings.
        /// </summary>
        private void vistaButton5_Click(object sender, EventArgs e)
        {
            bool bRet = Report.Printer.PageSetupDialog();
            if (bRet) //状态位控制
            {
                axGRPrintViewer1.Stop();
                axGRPrintViewer1.Start();
            }
        }

        /// <summary>
        /// Prints at once and also stores the dialog choice for the timer-driven print in
        /// timer1_Tick.
        /// </summary>
        public void PrintNow(bool bSelectDialog)
        {
            m_bSelectPrintDialog = bSelectDialog;
            Report.Print(bSelectDialog);//显示打印对话框
        }

        /// <summary>
        /// Polls until the detail data is loaded; the timer is disabled before printing so the
        /// report prints once per load.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_bInitOK)
            {
                timer1.Enabled = false;
                Report.Print(m_bSelectPrintDialog);//显示打印对话框
            }
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the form and its report alive for reuse; only with
        /// m_bExitAll true does the form close.
        /// </summary>
        private void frmPrintPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_bExitAll)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }

        /// <summary>
        /// Loads the company and receipt settings that PrintFiled and COPI09_PRINT use; it should
        /// run before OnInitReport so those values are in place for the next report.
        /// </summary>
        public void LoadPrintInfo()
        {
            string strSql = "select N_0001,N_0002,N_0003,N_0004,N_0005,N_0006,S_0001,S_0002,S_0003,S_0004,S_0005,S_0006 from SystemInfo " +
                        "where S_CLASS='ALL_SETTING'";

            DataSet ds = m_context.m_IDataBase.GetDataSet(strSql);

            // When no ALL_SETTING row exists, a row of default values is inserted and the query
            // runs again, so the read below finds a row.
            if (ds != null && ds.Tables[0].Rows.Count == 0)
            {
                string strInsertSql = "insert into SystemInfo(S_CLASS,S_0001,S_0002,S_0003,S_0004,S_0005,S_0006,N_0001,N_0002,N_0003,N_0004,N_0005,N_0006)" +
                            " Values('ALL_SETTING','d:\\经典进销存备份\\','','','','','',1,1,1,0,0,1)";

                m_context.m_IDataBase.ExecuteNonquery(strInsertSql);
                ds = m_context.m_IDataBase.GetDataSet(strSql);
            }

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Columns 7 to 11 of the SELECT are S_0002 to S_0006, giving company name,
                // address, contact, telephone and fax.
                m_strCompanyName = ds.Tables[0].Rows[0][7].ToString();
                m_strCompanyAddr = ds.Tables[0].Rows[0][8].ToString();
                m_strCompanyContactPersion = ds.Tables[0].Rows[0][9].ToString();
                m_strCompanyTel = ds.Tables[0].Rows[0][10].ToString();
                m_strCompanyFax = ds.Tables[0].Rows[0][11].ToString();

                ds.Dispose();
                ds = null;
            }

            // Second settings row: S_0003 to S_0006 are title and footer lines, N_0005 the receipt
            // size and N_0006 the page split setting; with no POS_SETTING row those fields keep
            // their previous values.
            strSql = "select S_0003,S_0004,S_0005,S_0006,N_0005,N_0006 from SystemInfo " +
                        "where S_CLASS='POS_SETTING'";

            ds = m_context.m_IDataBase.GetDataSet(strSql);

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Indexes follow the SELECT order: 0 and 1 are S_0003 and S_0004, 2 and 3 are
                // S_0005 and S_0006, 4 is N_0005 and 5 is N_0006.
                m_strTitle1 = ds.Tables[0].Rows[0][0].ToString();
                m_strTitle2 = ds.Tables[0].Rows[0][1].ToString();
                m_strFoot1 = ds.Tables[0].Rows[0][2].ToString();
                m_strFoot2 = ds.Tables[0].Rows[0][3].ToString();
                m_strSalePageIndex = ds.Tables[0].Rows[0][4].ToString();
                m_strSplitPage = ds.Tables[0].Rows[0][5].ToString();

                ds.Dispose();
                ds = null;
            }
        }

        /// <summary>
        /// The viewer is stopped and the form hidden before the designer plugin is opened on the
        /// current template path.
        /// </summary>
        private void vistaButton3_Click(object sender, EventArgs e)
        {
            axGRPrintViewer1.Stop();
            Close();

            // The path is the template last passed to PrintFiled, so the designer edits the file
            // this preview came from.
            m_context.evExcutePluginEx("PrintPlugin", "PRINT_DESIGNER", 0, m_strReportTemplPath, "", "",
            "", "", "", "", "");

            // After the plugin call returns, the template is reloaded from the same path so saved
            // changes appear, and the form is shown again.
            PrintFiled(m_strReportTemplPath);
            Visible = true;

            axGRPrintViewer1.Start();
        }

        /// <summary>
        /// Restoring copies the backup chosen by the last *_PRINT method over the current template
        /// and reloads it; answering No leaves everything as is.
        /// </summary>
        private void vistaButton4_Click(object sender, EventArgs e)
        {
            if (m_context.MessageBoxEx("将会把当前报表还原成系统的初始报表,\r\n\r\n你确定要这么做吗?", "提示", "2") == DialogResult.No)
            {
                return;
            }

            Visible = false;

            axGRPrintViewer1.Stop();

            // Overwrite is allowed, so the edited template is replaced; a missing backup file
            // makes File.Copy throw here.
            File.Copy(m_strReportTemplBakPath, m_strReportTemplPath, true);

            PrintFiled(m_strReportTemplPath);
            Visible = true;

            axGRPrintViewer1.Start();
        }

        /// <summary>
        /// Exports the current report to an XLS file chosen by the user, with a default name built
        /// from today's date.
        /// </summary>
        private void vistaButton2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Excel files(*.XLS)|*.XLS";
            saveFileDialog1.FilterIndex = 1;
            // Four-digit year, two-digit month and two-digit day joined by hyphens, plus .xls.
            string strFileName = string.Format("{0}.xls", string.Format("{0:0000}-{1:00}-{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day));
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = strFileName;
            // The dialog's own overwrite prompt is off because the code asks through the host's
            // message box after the dialog closes.
            saveFileDialog1.OverwritePrompt = false;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                GRExportType ExportType = GRExportType.gretXLS;
                bool bExportAllPages = false;
                bool bShowAfterExport = true;
                strFileName = saveFileDialog1.FileName;
                // A No answer for an existing file stops before any export is written.
                if (File.Exists(strFileName) && m_context.MessageBoxEx("文件已经存在,是否要覆盖文件?", "提示", "2") == DialogResult.No)
                {
                    return;
                }
                // Exports with the flags set above: not all pages, and show the file after export.
                Report.ExportDirect(ExportType, strFileName, bExportAllPages, bShowAfterExport);
            } 
        }
    }
}
