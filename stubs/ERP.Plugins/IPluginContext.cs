// ERP 宿主程序的插件接口(ERP.Plugins)。宿主程序不在此处：这里只声明插件调用到的成员，由宿主实现。
using System.Data;
using System.Windows.Forms;

namespace ERP.Plugins
{
    //宿主交给插件的上下文
    public interface IPluginContext
    {
        string TransString1 { get; }
        string TransString2 { get; }
        string TransString3 { get; }
        bool IsAccessDatabase { get; }
        IDataBase m_IDataBase { get; }

        //type: "0" 提示, "2" 是/否
        DialogResult MessageBoxEx(string text, string caption, string type);

        //请宿主执行另一个插件的命令，字符串依次作为其 TransString1, TransString2, ...
        void evExcutePluginEx(string strPlugin, string strCommand, int iParam, string strTrans1, string strTrans2, string strTrans3,
            string strTrans4, string strTrans5, string strTrans6, string strTrans7, string strTrans8);
    }

    //宿主的数据库
    public interface IDataBase
    {
        IDataReader GetDataReader(string strSql);
        DataSet GetDataSet(string strSql);
        int ExecuteNonquery(string strSql);
    }
}
