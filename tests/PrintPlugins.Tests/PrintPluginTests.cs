using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ERP.Plugins;
using grproLib;
using Mono.Data.Sqlite;
using PluginHost;
using PrintPlugins;
using Xunit;

//Windows Forms 在 Mono 下要单一的界面线程
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrintPlugins.Tests
{
    public class PrintPluginTests
    {
        private static readonly string m_strBin = AppDomain.CurrentDomain.BaseDirectory;

        private const string Customer = "INSERT INTO COPI01(MA001,MA002) VALUES('C01','李四');"
            + "INSERT INTO INVI15(MB001,MB002,MB003,MB005,MB006,MB007,MB008) VALUES('P01','苹果','500g','箱',1,'个',12),('P02','梨','1kg','箱',2,'个',12);";
        private const string Sale = Customer + "INSERT INTO COPI09(TG001,TG002,TG008,TG012) VALUES('S001','C01','Y','N');"
            + "INSERT INTO COPI10(TH001,TH003,TH004,TH005) VALUES('S001','P01',2,3.5),('S001','P02',1,4);";

        //按 schema.sql 在临时目录建库并执行 sql
        private static string MakeDatabase(string strSql)
        {
            string strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            string strFile = Path.Combine(strDir, "erp.db");
            Execute(strFile, File.ReadAllText(Path.Combine(m_strBin, "schema.sql")) + strSql);
            return strFile;
        }

        private static long Execute(string strFile, string strSql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + strFile))
            {
                connection.Open();
                return Convert.ToInt64(new SqliteCommand(strSql, connection).ExecuteScalar() ?? 0L);
            }
        }

        //像宿主那样运行插件，返回打印出的文本；弹出对话框卡住时到时结束
        private static string RunHost(string strFile, params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(m_strBin, "PluginHost.exe"), strFile }.Concat(args).Select(s => "\"" + s + "\"")));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.StandardOutputEncoding = System.Text.Encoding.UTF8;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(30000))
                {
                    process.Kill();
                }
                return output.Result;
            }
        }

        [Fact]
        public void PrintsSalesDocument()
        {
            string strOut = RunHost(MakeDatabase(Sale), "PRINT", "COPI09", "S001");
            Assert.Contains("销售单(80mm)", strOut);
            Assert.Contains("S001\t李四\t未收款\t苹果\t500g\t2\t3.5", strOut);
            Assert.Contains("S001\t李四\t未收款\t梨\t1kg\t1\t4", strOut);
        }

        [Fact]
        public void PrintsPurchaseDocument()
        {
            string strOut = RunHost(MakeDatabase(Customer + "INSERT INTO PURI01(MA001,MA002) VALUES('V01','供应商甲');"
                + "INSERT INTO PURI09(TG001,TG002,TG008,TG012) VALUES('B001','V01','N','Y');"
                + "INSERT INTO PURI10(TH001,TH003,TH004,TH005) VALUES('B001','P01',10,2.5);"), "PRINT", "PURI09", "B001");
            Assert.Contains("采购进货单", strOut);
            Assert.Contains("B001\t供应商甲\t未审核\t已付款\t\t\tP01\t苹果\t500g\t10\t2.5", strOut);
        }

        [Fact]
        public void PrintsInventoryDocument()
        {
            string strOut = RunHost(MakeDatabase(Customer + "INSERT INTO ADMI03(MD001,MD002) VALUES('D01','仓储部'),('E01','王五');"
                + "INSERT INTO INVI89(IA001,IA003,IA005,IA008) VALUES('T001','E01','Y','D01');"
                + "INSERT INTO INVI90(IB001,IB002,IB003,IB005) VALUES('T001','P02',5,2),('T001','P01',3,1);"), "PRINT", "INVI89", "T001");
            Assert.Contains("调拨单", strOut);
            Assert.Contains("T001\t已审核\t王五\t仓储部\t1\tP01\t苹果\t500g\t3\n"
                + "T001\t已审核\t王五\t仓储部\t2\tP02\t梨\t1kg\t5", strOut);
        }

        [Fact]
        public void PrintsOpeningStockDocument()
        {
            string strOut = RunHost(MakeDatabase(Customer + "INSERT INTO INVI93(IA001,IA005) VALUES('K001','N');"
                + "INSERT INTO INVI94(IB001,IB002,IB003,IB005,IB006) VALUES('K001','P01','箱',24,1);"), "PRINT", "INVI93_1", "K001");
            Assert.Contains("库存初始化单(一)", strOut);
            Assert.Contains("K001\t未审核\t\t1\tP01\t苹果\t500g\t\t2 箱 \t", strOut);
        }

        [Fact]
        public void PrintsReceipt()
        {
            string strOut = RunHost(MakeDatabase(Sale + "INSERT INTO ACTI100(MI001,MI004,MI007,MI008) VALUES('R1','200','S001',100);"),
                "PRINT", "ACTI100_COPI09", "R1");
            Assert.Contains("收款单(销售)", strOut);
            Assert.Contains("R1\t200\tC01\t李四\t", strOut);
            Assert.Contains("\t100\t100", strOut);
        }

        //LoadPrintInfo：缺 ALL_SETTING 时只插入一次；其中的公司名称印在 A4 单据上
        [Fact]
        public void PrintSettingsAreMadeOnceAndPrinted()
        {
            string strFile = MakeDatabase(Customer);
            string strCount = "SELECT COUNT(*) FROM SystemInfo WHERE S_CLASS='ALL_SETTING'";
            RunHost(strFile, "PRINT", "COPI01", "C01");
            Assert.Equal(1, Execute(strFile, strCount));
            Execute(strFile, "UPDATE SystemInfo SET S_0002='甲公司'");
            string strOut = RunHost(strFile, "PRINT", "COPI01", "C01");
            Assert.Equal(1, Execute(strFile, strCount));
            Assert.Contains("CompanyName: 甲公司", strOut);
            Assert.Contains("C01\t李四", strOut);
        }

        //设计器：用 LoadData 打开的模板经“保存”菜单存出后，字段不变
        [Fact]
        public void DesignerSavesTemplate()
        {
            string strSource = Path.Combine(m_strBin, "Report", "copi09_A4.grf");
            string strTarget = Path.Combine(Path.GetDirectoryName(MakeDatabase("")), "saved.grf");
            HostContext context = new HostContext(null, null, strSource, "", "");
            using (FrmReportDesigner designer = new FrmReportDesigner(context))
            {
                designer.LoadData(context);
                designer.currentReportFullPath = strTarget;
                ((ToolStripMenuItem)typeof(FrmReportDesigner).GetField("saveMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(designer)).PerformClick();
            }
            Assert.Equal(FieldsOf(strSource), FieldsOf(strTarget));
        }

        //设计器命令：用户关闭模态窗体后，窗体已释放
        [Fact]
        public void ClosedDesignerIsDisposed()
        {
            FrmReportDesigner designer = null;
            Timer timer = new Timer();
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                designer = Application.OpenForms.OfType<FrmReportDesigner>().Single();
                designer.Close();
            };
            timer.Start();
            new PrintPlugin().Execute(new HostContext(null, null, Path.Combine(m_strBin, "Report", "copi09_A4.grf"), "", ""), "PRINT_DESIGNER");
            timer.Dispose();
            Assert.True(designer.IsDisposed);
        }

        private static string[] FieldsOf(string strFile)
        {
            GridppReport report = new GridppReportClass();
            Assert.True(report.LoadFromFile(strFile));
            return report.DetailGrid.Recordset.Fields.Cast<IGRField>().Select(field => field.Name + "=" + field.RunningDBField).ToArray();
        }

        [Fact]
        public void PriceTypesPrintInChinese()
        {
            string strOut = RunHost(MakeDatabase(Customer + "INSERT INTO COPI07(TC001,TC002) VALUES('O001','C01');"
                + "INSERT INTO COPI08(TD001,TD002,TD003,TD006) VALUES('O001',1,'P01','TPCX'),('O001',2,'P02','GIFT'),('O001',3,'P01','NORM');"), "PRINT", "COPI07", "O001");
            Assert.Contains("\t1\tP01\t苹果\t500g\t\t\t特价", strOut);
            Assert.Contains("\t2\tP02\t梨\t1kg\t\t\t赠品", strOut);
            Assert.Contains("\t3\tP01\t苹果\t500g\t\t\tNORM", strOut);
        }

        //库存初始化：主单位整除、有余数，单位等级不为 1，换算数为空或 0，数量有小数
        [Fact]
        public void OpeningStockConvertsUnits()
        {
            string strOut = RunHost(MakeDatabase(Customer + "INSERT INTO INVI15(MB001,MB005,MB006,MB007,MB008) VALUES('P03','箱',1,'个',NULL),('P04','箱',1,'个',0);"
                + "INSERT INTO INVI93(IA001) VALUES('K001');"
                + "INSERT INTO INVI94(IB001,IB002,IB003,IB005,IB006) VALUES('K001','P01','箱',36,1),('K001','P01','箱',30,2),('K001','P02','箱',30,3),"
                + "('K001','P03','箱',5,4),('K001','P04','箱',5,5),('K001','P01','箱',18.5,6);"),
                "PRINT", "INVI93_2", "K001");
            Assert.Contains("\t1\tP01\t苹果\t500g\t\t3 箱 \t", strOut);
            Assert.Contains("\t2\tP01\t苹果\t500g\t\t2 箱 6 个 \t", strOut);
            Assert.Contains("\t3\tP02\t梨\t1kg\t\t30 个\t", strOut);
            Assert.Contains("\t4\tP03\t\t\t\t5 个\t", strOut);
            Assert.Contains("\t5\tP04\t\t\t\t5 个\t", strOut);
            Assert.Contains("\t6\tP01\t苹果\t500g\t\t1 箱 6.5 个 \t", strOut);
        }

        //库存初始化：数量填不进报表时，数据读取器也要关闭，别的连接仍能写库
        [Fact]
        public void FailedFillClosesReader()
        {
            SqliteFunction.RegisterFunction(typeof(AccessIif));
            string strFile = MakeDatabase(Customer + "INSERT INTO INVI93(IA001) VALUES('K001');"
                + "INSERT INTO INVI94(IB001,IB002,IB003,IB005,IB006) VALUES('K001','P01','个',0.00001,1);");
            SqliteConnection connection = new SqliteConnection("Data Source=" + strFile);
            connection.Open();
            YesContext context = new YesContext(new HostContext(connection, null, "INVI93_2", "K001", ""));
            using (frmPrintPreview preview = new frmPrintPreview(context))
            {
                typeof(frmPrintPreview).GetField("m_strReportPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(preview, Path.Combine(m_strBin, "Report") + "\\");
                preview.LoadData(context);
                Assert.Equal(1, Execute(strFile, "DELETE FROM INVI94; SELECT changes()"));
            }
            connection.Close();
        }

        //还原到默认格式：小票选了 A4 时，由 A4 模板自己的备份还原
        [Fact]
        public void RestoresChosenTemplate()
        {
            SqliteFunction.RegisterFunction(typeof(AccessIif));
            SqliteConnection connection = new SqliteConnection("Data Source=" + MakeDatabase(Sale));
            connection.Open();
            YesContext context = new YesContext(new HostContext(connection, null, "COPI05", "S001", "2"));
            string strTemplate = Path.Combine(m_strBin, "Report", "copi09_A4.grf");
            File.WriteAllText(strTemplate, "Object Report\nEnd");   //用户改过的模板
            using (frmPrintPreview preview = new frmPrintPreview(context))
            {
                preview.m_bExitAll = true;
                typeof(frmPrintPreview).GetField("m_strReportPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(preview, Path.Combine(m_strBin, "Report") + "\\");   //测试进程的启动目录不是插件的目录
                preview.LoadData(context);
                typeof(frmPrintPreview).GetMethod("vistaButton4_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(preview, new object[] { null, EventArgs.Empty });
            }
            connection.Close();
            Assert.Equal(File.ReadAllText(Path.Combine(m_strBin, "Report", "backup", "copi09_A4.grf")), File.ReadAllText(strTemplate));
        }

        //对每个提问都答“是”的宿主，数据库仍用示例宿主的
        private class YesContext : IPluginContext
        {
            private readonly HostContext m_host;

            public YesContext(HostContext host)
            {
                m_host = host;
            }

            public string TransString1 { get { return m_host.TransString1; } }
            public string TransString2 { get { return m_host.TransString2; } }
            public string TransString3 { get { return m_host.TransString3; } }
            public bool IsAccessDatabase { get { return true; } }
            public IDataBase m_IDataBase { get { return m_host; } }

            public DialogResult MessageBoxEx(string text, string caption, string type)
            {
                return DialogResult.Yes;
            }

            public void evExcutePluginEx(string strPlugin, string strCommand, int iParam, string strTrans1, string strTrans2, string strTrans3,
                string strTrans4, string strTrans5, string strTrans6, string strTrans7, string strTrans8)
            {
            }
        }

        //销售单按 POS 设置、销售小票按 TransString3 选模板
        [Fact]
        public void SalesTemplateFollowsSetting()
        {
            string strFile = MakeDatabase(Sale + "INSERT INTO SystemInfo(S_CLASS) VALUES('POS_SETTING');");
            string[] strTitles = { "销售单(58mm)", "销售单(80mm)", "销售单(A4)" };
            for (int i = 0; i < strTitles.Length; ++i)
            {
                Execute(strFile, "UPDATE SystemInfo SET N_0005=" + i + " WHERE S_CLASS='POS_SETTING'");
                Assert.Contains(strTitles[i], RunHost(strFile, "PRINT", "COPI09", "S001"));
                Assert.Contains(strTitles[i], RunHost(strFile, "PRINT", "COPI05", "S001", i.ToString()));
            }
        }

        //"_A" 类型：以 ';' 连接的多个单号(空项略过)合计为一行
        [Fact]
        public void SeveralReceiptsSumIntoOneLine()
        {
            string strOut = RunHost(MakeDatabase(Sale + "INSERT INTO ACTI100(MI001,MI004,MI007,MI008) VALUES('R1','200','S001',100),('R2','200','S001',50),('','200','S001',7);"),
                "PRINT", "ACTI100_COPI09_A", "R1;;R2");
            Assert.Single(strOut.Split('\n'), line => line.StartsWith("R1;;R2\t"));
            Assert.Contains("\t150\t150", strOut);
        }

        //单号中的单引号转义后查询，不是 SQL 错误
        [Fact]
        public void QuoteInNumberIsEscaped()
        {
            string strOut = RunHost(MakeDatabase(Sale.Replace("S001", "S''0''1")), "PRINT", "COPI09", "S'0'1");
            Assert.Contains("S'0'1\t李四\t未收款\t苹果", strOut);
        }
    }
}
