using ERP.Plugins;

namespace PrintPlugins
{
    //插件入口：宿主按名称 "PrintPlugin" 载入，并以命令调用
    public class PrintPlugin
    {
        private frmPrintPreview m_frmPrintPreview;   //预览窗体关闭时只是隐藏，下次再显示

        public void Execute(IPluginContext context, string strCommand)
        {
            switch (strCommand)
            {
                case "PRINT_DESIGNER":  //TransString1: 模板路径
                    using (FrmReportDesigner frmDesigner = new FrmReportDesigner(context))  //模态窗体关闭后释放
                    {
                        frmDesigner.LoadData(context);
                        frmDesigner.ShowDialog();
                    }
                    break;
                case "PRINT_PREVIEW":   //TransString1: 单据类型, TransString2: 单号, TransString3: 小票宽度
                case "PRINT":
                    // One preview form lives as long as this plugin. Closing only hides it, so it
                    // is created once and reused.
                    if (m_frmPrintPreview == null)
                    {
                        m_frmPrintPreview = new frmPrintPreview(context);
                    }
                    // Context is set before LoadPrintInfo, which queries through it. LoadPrintInfo
                    // runs before LoadData, whose template choice and parameters read its values.
                    m_frmPrintPreview.m_context = context;
                    m_frmPrintPreview.LoadPrintInfo();
                    m_frmPrintPreview.LoadData(context);
                    if (strCommand == "PRINT")
                    {
                        // PRINT skips the preview window and prints without a printer dialog.
                        m_frmPrintPreview.PrintNow(false);
                    }
                    else
                    {
                        m_frmPrintPreview.ShowDialog();
                    }
                    break;
            }
        }
    }
}
