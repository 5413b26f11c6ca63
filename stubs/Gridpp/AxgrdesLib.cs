// Grid++Report 的替身(stand-in)：报表设计器控件 AxGRDesigner。真正的 ActiveX 控件在此处不可得。
// 显示模板的标题和字段，以及设置与最近请求的动作；不编辑版面。
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using grdesLib;
using grproLib;

namespace AxgrdesLib
{
    public class AxGRDesigner : Control, ISupportInitialize
    {
        private string m_strReport = "";
        private string m_strLastAction = "";
        private bool m_bShowToolbar = false;
        private bool m_bShowExplorer = true;
        private bool m_bShowInspector = true;
        private bool m_bAsNativeUI = true;
        private GRDesignerWindowLayout m_windowLayout = GRDesignerWindowLayout.gdwlLeft;
        private GRDesignerViewMode m_viewMode = GRDesignerViewMode.gdvmDesignView;

        public GridppReport Report { get; set; }
        public AxHost.State OcxState { get; set; }
        public bool DefaultAction { get; set; }

        public bool ShowToolbar { get { return m_bShowToolbar; } set { m_bShowToolbar = value; this.Invalidate(); } }
        public bool ShowExplorer { get { return m_bShowExplorer; } set { m_bShowExplorer = value; this.Invalidate(); } }
        public bool ShowInspector { get { return m_bShowInspector; } set { m_bShowInspector = value; this.Invalidate(); } }
        public bool AsNativeUI { get { return m_bAsNativeUI; } set { m_bAsNativeUI = value; this.Invalidate(); } }
        public GRDesignerWindowLayout WindowLayout { get { return m_windowLayout; } set { m_windowLayout = value; this.Invalidate(); } }
        public GRDesignerViewMode ViewMode { get { return m_viewMode; } set { m_viewMode = value; this.Invalidate(); } }

        public AxGRDesigner()
        {
            this.BackColor = Color.White;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        //重新显示报表
        public void Reload()
        {
            m_strReport = ((GridppReportClass)Report).Describe();
            this.Invalidate();
        }

        //替身没有未提交的编辑
        public void Post()
        {
        }

        public void DoAction(GRDesignerAction action)
        {
            // This stub only records the action's name for the status bar and repaints, while the
            // real designer carries the action out.
            m_strLastAction = action.ToString();
            this.Invalidate();
        }

        public void PrepareInsertControl(short controlType)
        {
            // Only the control type's name is shown; unlike the real designer, nothing is
            // inserted.
            m_strLastAction = ((GRControlType)controlType).ToString();
            this.Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string strStatus = string.Format("{0} | {1} | 工具栏:{2} 对象浏览:{3} 属性:{4} | {5} | {6}", m_viewMode, m_windowLayout,
                m_bShowToolbar, m_bShowExplorer, m_bShowInspector, m_bAsNativeUI ? "中文" : "English", m_strLastAction);
            e.Graphics.FillRectangle(Brushes.Gainsboro, 0, 0, this.Width, 20);
            e.Graphics.DrawString(strStatus, this.Font, Brushes.Black, 4, 4);
            e.Graphics.DrawString(m_strReport, this.Font, Brushes.Black, 8, 28);
        }
    }
}
