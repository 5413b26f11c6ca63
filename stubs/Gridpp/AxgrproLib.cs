// Grid++Report 的替身(stand-in)：打印预览控件 AxGRPrintViewer。真正的 ActiveX 控件在此处不可得。
// Start() 生成报表并显示其文本，Stop() 清空。
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using grproLib;

namespace AxgrproLib
{
    public class AxGRPrintViewer : Control, ISupportInitialize
    {
        private string m_strText = "";

        public GridppReport Report { get; set; }
        public AxHost.State OcxState { get; set; }

        public AxGRPrintViewer()
        {
            this.BackColor = Color.White;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public void Start()
        {
            m_strText = ((GridppReportClass)Report).Generate();
            this.Invalidate();
        }

        public void Stop()
        {
            m_strText = "";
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
            using (StringFormat format = new StringFormat())
            {
                format.SetTabStops(0, new float[] { 90 });
                e.Graphics.DrawString(m_strText, this.Font, Brushes.Black, new RectangleF(8, 8, this.Width - 16, this.Height - 16), format);
            }
        }
    }
}
