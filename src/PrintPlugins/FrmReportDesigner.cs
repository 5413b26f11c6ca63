/*
 * Edits report template files in a designer control that the constructor binds once to a single
 * report object, which is then kept for the form's life. Open, new, save and save-as all reuse
 * that same object: they clear or fill it and then call Reload so the control shows the new
 * content. Saving first calls Post so edits still held in the control reach the report, and only
 * then calls SaveToFile. Whether currentReportFullPath is empty decides if a save writes in place
 * or first asks for a name, and the title bar mirrors that path. Most other handlers pass a single
 * action, view mode or control type straight to the designer.
 */
using System;
using System.Windows.Forms;
using ERP.Plugins;
using grproLib;
using System.IO;
using grdesLib;

namespace PrintPlugins {
    public partial class FrmReportDesigner : UILibrary.SkinForm.VistaSkinForm
    {
        /// <summary>
        /// Host context for the plugin. LoadData replaces it and reads TransString1 from it as the
        /// path to open; nothing else here reads it.
        /// </summary>
        IPluginContext m_context;    
        /// <summary>
        /// This is the one report object the designer edits, created together with the form.
        /// Opening or starting a new report clears and refills this instance instead of replacing
        /// it, so the binding made in the constructor stays valid.
        /// </summary>
        private GridppReport currentReport = new GridppReportClass();
        /// <summary>
        /// An empty string marks a new, unsaved report, and SaveReport then falls through to the
        /// save-as dialog. The field is public, so a caller can set it before the form loads, and
        /// FrmReportDesigner_Load then opens whatever path it holds.
        /// </summary>
        public string currentReportFullPath = string.Empty;

        public FrmReportDesigner(IPluginContext context)
        {
            m_context = context;
            this.InitializeComponent();

          
            // This binding has to come after InitializeComponent, because axGRDesigner is created
            // there. From this point on, the control and currentReport refer to the same report.
            this.axGRDesigner.Report = this.currentReport;      //接通设计器和报表对象       
            
        }
               
        /// <summary>
        /// Stores the context and opens the file named by context.TransString1 at once, with no
        /// dialog. Because the path is stored, a later Save writes back to that file.
        /// </summary>
        public void LoadData(IPluginContext context) {
            m_context = context;
            this.OpenTheReport(context.TransString1);

        }
        
        //打开报表
        private void openMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenReport(); //打开报表
        }
        public  void OpenTheReport(string strPath)
        {

            // Clearing before LoadFromFile means nothing left over from the previous report mixes
            // into the new one. Reload then makes the designer redisplay the refilled object.
            currentReport.Clear();
            this.currentReportFullPath = strPath;
            currentReport.LoadFromFile(currentReportFullPath);
            this.axGRDesigner.Reload();
            this.Text = this.currentReportFullPath;
        
        
        }

        /// <summary>
        /// Works the same way as OpenTheReport, but takes the path from a file dialog. If the user
        /// cancels, both the current report and currentReportFullPath stay as they were.
        /// </summary>
        private void OpenReport()
        {
            //打开报表对话框

            System.Windows.Forms.OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "报表模板(*.grf)|*.grf|所有文件(*.*)|*.*";
            openDialog.FilterIndex = 0;
            // With RestoreDirectory set, the dialog puts the process's current directory back
            // after it closes, so browsing to another folder does not change how relative paths
            // resolve elsewhere.
            openDialog.RestoreDirectory = true;
            
            if (openDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
             
            this.currentReport.Clear();     //清空报表
            this.currentReportFullPath = openDialog.FileName;    //保存当前报表路径
            this.currentReport.LoadFromFile(this.currentReportFullPath);   //打开报表



            this.axGRDesigner.Reload();     //打开路径并重新显示
            this.Text= this.currentReportFullPath ;   //标题栏中显示当前路径

        }
        private void saveMenuItem_Click(object sender, System.EventArgs e)
        {
            //保存报表
            SaveReport();
          
        }

        /// <summary>
        /// This is the common save path for the Save menu item, the separate top-level save item,
        /// vistaButton4 and axGRDesigner_SaveReport. A report with no path yet goes to
        /// AsSaveReport, which does its own Post and write. That is why this method returns right
        /// after calling it.
        /// </summary>
        private void SaveReport()
        {
            if (this.currentReportFullPath == string.Empty)
            {
                //如果是新建报表，“另存为”      
                AsSaveReport();
                return;
            }
            // Post has to run before SaveToFile. If the order were reversed, the file would be
            // written without the edits the control has not yet committed.
            this.axGRDesigner.Post();       //向报表引擎提交未更新完成的数据
            this.currentReport.SaveToFile(this.currentReportFullPath);      //保存到文件
        }
        /// <summary>
        /// The path is replaced only after the user presses OK. If the user cancels, the old path
        /// remains; for a new report that is still empty, so the next Save asks for a name again.
        /// </summary>
        private void AsSaveReport()
        {
            //另存为
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.Filter = "报表文件(*.grf)|*.grf";      //保存类型
            // CheckFileExists false lets the user choose a name that does not exist yet.
            // DefaultExt adds .grf when the typed name has no extension, so "sales" becomes
            // "sales.grf".
            saveDialog.CheckFileExists = false;
            saveDialog.DefaultExt = "grf";
            
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.currentReportFullPath = saveDialog.FileName;

            // Any existing file with the chosen name is deleted before writing. The
            // SaveFileDialog's default overwrite prompt has already asked the user to confirm by
            // this point.
            if (System.IO.File.Exists(this.currentReportFullPath ))
            {
                System.IO.File.Delete(this.currentReportFullPath );
            }


            this.axGRDesigner.Post();       //向报表引擎提交未更新完成的数据
            this.currentReport.SaveToFile(this.currentReportFullPath);      //保存到文件
            // Reloads from the file just written, so the designer shows what is actually on disk
            // and the title shows the new path.
            this.ReOpenReport();//打开报表
        }

        /// <summary>
        /// Reassigning Report gives the control the same instance it already holds. Reload after
        /// LoadFromFile is what refreshes the display.
        /// </summary>
        private void ReOpenReport()
        {
            this.currentReport.Clear();     //清空报表
            this.currentReport.LoadFromFile(this.currentReportFullPath);   //打开报表
            axGRDesigner.Report = currentReport;
            this.axGRDesigner.Reload();     //打开路径并重新显示
            this.Text = this.currentReportFullPath;   //标题栏中显示当前路径
        }

        private void newMenuItem_Click(object sender, System.EventArgs e)
        {
            //新建报表
            NewReport();           
        }

        /// <summary>
        /// Emptying the path means the next Save opens the save-as dialog. The title goes back to
        /// the default caption also set in InitializeComponent.
        /// </summary>
        private void NewReport()
        {
            this.Text = "报表设计器"; 
            this.currentReportFullPath = string.Empty;      //当前路径为空
            this.currentReport.Clear();                     //清空报表
            this.axGRDesigner.Reload();                     //打开路径并重新显示
        }

        /// <summary>
        /// Handles the designer's own save request. DefaultAction = false stops the control from
        /// running its built-in save, so that the form's path rules in SaveReport apply instead.
        /// </summary>
        private void axGRDesigner_SaveReport(object sender, System.EventArgs e)
        {
            //重载保存
            this.axGRDesigner.DefaultAction = false ;     
            SaveReport();
        }

        /// <summary>
        /// For a report that has no path yet, save-as does nothing. A new report gets its first
        /// name through Save, because SaveReport sends an empty path to AsSaveReport.
        /// </summary>
        private void anotherSaveMenuItem_Click(object sender, System.EventArgs e)
        {
            //另存为           
            if (this.currentReportFullPath == string.Empty)
            {
                return;
            }
            AsSaveReport();
        }

        private void exitMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();       //关闭
        }

        /// <summary>
        /// Each edit handler from here on passes one GRDesignerAction to DoAction, and the designer
        /// control carries the action out itself. None of these handlers checks whether the action
        /// applies in the current state.
        /// </summary>
        private void cancelMenuItem_Click(object sender, System.EventArgs e)
        {
            //撤消上一项操作
            this.axGRDesigner.DoAction(GRDesignerAction.gdaCancel);
        }

        private void repeatMenuItem_Click(object sender, System.EventArgs e)
        {
            //重复操作
            this.axGRDesigner.DoAction(GRDesignerAction.gdaRedo);
        }

        private void cutMenuItem_Click(object sender, System.EventArgs e)
        {
            //剪贴
            this.axGRDesigner.DoAction(GRDesignerAction.gdaCut);
        }

        private void copyMenuItem_Click(object sender, System.EventArgs e)
        {
            //复制
            this.axGRDesigner.DoAction(GRDesignerAction.gdaCopy);
        }

        private void plasterMenuItem_Click(object sender, System.EventArgs e)
        {   
            //粘贴 
            this.axGRDesigner.DoAction(GRDesignerAction.gdaPaste);

        }

        private void deleteMenuItem_Click(object sender, System.EventArgs e)
        {
            //删除
            this.axGRDesigner.DoAction(GRDesignerAction.gdaDelete);
        }

        private void selectAllMenuItem_Click(object sender, System.EventArgs e)
        {
            //全选
            this.axGRDesigner.DoAction(GRDesignerAction.gda_SelectAll);
        }

        private void autoResizetMenuItem_Click(object sender, System.EventArgs e)
        {
            //自动调整大小
            this.axGRDesigner.DoAction(GRDesignerAction.gdaAutoResize);
        }

        /// <summary>
        /// The menu item for this handler and the one for buildColumnMenuItem_Click are set Visible
        /// = false in InitializeComponent, so users cannot reach them from the menu as it is built
        /// there.
        /// </summary>
        private void buildFieldMenuItem_Click(object sender, System.EventArgs e)
        {
            //根据查询生成字段
            this.axGRDesigner.DoAction(GRDesignerAction.gdaCreateField);
        }

        private void buildColumnMenuItem_Click(object sender, System.EventArgs e)
        {
            //根据字段生成列
            this.axGRDesigner.DoAction(GRDesignerAction.gdaCreateColumn);
        }

        private void axGRDesigner_OpenReport(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The menu item's check mark is the only state this handler reads. Each click sets
        /// ShowToolbar to the opposite of the mark, refreshes the control and then flips the mark
        /// to match. The toolbar item starts unchecked.
        /// </summary>
        private void toolbarMenuItem_Click(object sender, System.EventArgs e)
        {
           if (this.toolbarMenuItem.Checked)
            {
                this.axGRDesigner.ShowToolbar = false;                 
                this.axGRDesigner.Refresh();                    //刷新
                this.toolbarMenuItem.Checked = false;
                return;
            }
             this.axGRDesigner.ShowToolbar = true;
             this.axGRDesigner.Refresh();
             this.toolbarMenuItem.Checked = true;
        }

        /// <summary>
        /// Uses the same toggle pattern for the object explorer pane. This item starts checked in
        /// InitializeComponent, so the first click hides the pane.
        /// </summary>
        private void objectLookMenuItem_Click(object sender, System.EventArgs e)
        {
          if (this.objectLookMenuItem.Checked)
            {
                this.axGRDesigner.ShowExplorer = false;                 
                this.axGRDesigner.Refresh();                    //刷新
                this.objectLookMenuItem.Checked = false;
                return;
            }
             this.axGRDesigner.ShowExplorer = true;
             this.axGRDesigner.Refresh();
             this.objectLookMenuItem.Checked = true;
        }

        /// <summary>
        /// Uses the same toggle pattern for the property inspector pane. It also starts checked, so
        /// the first click hides the pane.
        /// </summary>
        private void propertyEditMenuItem_Click(object sender, System.EventArgs e)
        {
           if (this.propertyEditMenuItem.Checked)
            {
                this.axGRDesigner.ShowInspector = false;                 
                this.axGRDesigner.Refresh();                    //刷新
                this.propertyEditMenuItem.Checked = false;
                return;
            }
             this.axGRDesigner.ShowInspector = true;
             this.axGRDesigner.Refresh();
             this.propertyEditMenuItem.Checked = true;
        }

        private void layoutWindowLeftMenuItem_Click(object sender, System.EventArgs e)
        {
            //对象浏览窗口位于左边 
            this.axGRDesigner.WindowLayout  = GRDesignerWindowLayout.gdwlLeft;
        }

        private void layoutWindowRightMenuItem_Click(object sender, System.EventArgs e)
        {
            //对象浏览窗口位于右边 
            this.axGRDesigner.WindowLayout = GRDesignerWindowLayout.gdwlRight;
        }

        /// <summary>
        /// These View-menu handlers and vistaButton1 through vistaButton3 set the same ViewMode
        /// values. The design, page and preview views can therefore be reached from either place.
        /// </summary>
        private void commonViewMenuItem_Click(object sender, System.EventArgs e)
        {
            //普通视图
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmDesignView;
        }

        private void pageViewMenuItem_Click(object sender, System.EventArgs e)
        {
            //页面视图
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmPageView;
            
        }

        private void toolStripPageViewMenuItem_Click(object sender, System.EventArgs e)
        {
            //预览视图
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmPreView;
        }

        /// <summary>
        /// The menu item for the query view is set Visible = false in InitializeComponent.
        /// </summary>
        private void toolStripDisplayViewMenuItem_Click(object sender, System.EventArgs e)
        {
            //查询视图
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmQueryView;
        }

        /// <summary>
        /// AsNativeUI true selects the native-language interface, and false selects the English
        /// one. The setting applies only to the designer control, not to this form's own menus.
        /// </summary>
        private void chineseInterfaceMenuItem_Click(object sender, System.EventArgs e)
        {
            //中文界面
             this.axGRDesigner.AsNativeUI = true;
        }

        private void englishInterfaceMenuItem_Click(object sender, System.EventArgs e)
        {
            //英文界面
             this.axGRDesigner.AsNativeUI = false;            
        }

        private void pageSetMenuItem_Click(object sender, System.EventArgs e)
        {
            //页面设置
            this.axGRDesigner.DoAction(GRDesignerAction.gdaOptionsPage);
        }

        private void databaseQueryMenuItem_Click(object sender, System.EventArgs e)
        {
            //数据库查询
            this.axGRDesigner.DoAction(GRDesignerAction.gdaOptionsQuery);
        }

        private void columnTitleLayoutMenuItem_Click(object sender, System.EventArgs e)
        {
            //列标题布局
            this.axGRDesigner.DoAction(GRDesignerAction.gda_ColumnHeaderLayout);
        }

        private void fieldCollectionMenuItem_Click(object sender, System.EventArgs e)
        {
            //字段集合
            this.axGRDesigner.DoAction(GRDesignerAction.gdaFields);
        }

        private void groupCollectionMenuItem_Click(object sender, System.EventArgs e)
        {
            //分组集合
            this.axGRDesigner.DoAction(GRDesignerAction.gdaGroups);
        }

        private void columnCollectionMenuItem_Click(object sender, System.EventArgs e)
        {
            //列集合
            this.axGRDesigner.DoAction(GRDesignerAction.gdaColumns);
        }

        private void parameterCollectionMenuItem_Click(object sender, System.EventArgs e)
        {
            //参数集合
            this.axGRDesigner.DoAction(GRDesignerAction.gdaParameters);
        }

        /// <summary>
        /// The insert handlers cast GRControlType to short, because PrepareInsertControl takes a
        /// short control code. They arm the designer to insert a control of that type instead of
        /// adding one directly.
        /// </summary>
        private void StaticBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //静态框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctStaticBox);
        }

        private void memoBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //综合文本框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctMemoBox);
        }

        private void fieldBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //字段框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctFieldBox);
        }

        private void summaryBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //统计框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctSummaryBox);
        }

        private void systemBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //系统变量框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctSystemBox);
        }

        private void richtextBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //RTF文本框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctRTFBox);
        }

        private void shapeBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //图形框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctShapeBox);
        }

        private void lineMenuItem_Click(object sender, System.EventArgs e)
        {
            //线段
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctLine);
        }

        private void pictureBoxMenuItem_Click(object sender, System.EventArgs e)
        {
            //图像框
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctPictureBox);
        }

        private void bsubReportMenuItem_Click(object sender, System.EventArgs e)
        {
            //子报表
            this.axGRDesigner.PrepareInsertControl((short)grdesLib.GRControlType.gctSubreport);
        }

        /// <summary>
        /// Sections such as headers, footers, the detail grid, groups, columns, fields and
        /// parameters are added through DoAction, not through PrepareInsertControl.
        /// </summary>
        private void pageHeaderMenuItem_Click(object sender, System.EventArgs e)
        {
            //页眉
            this.axGRDesigner.DoAction(GRDesignerAction.gdaPageHeader);
        }

        private void pageFooterMenuItem_Click(object sender, System.EventArgs e)
        {
            //页脚
             this.axGRDesigner.DoAction(GRDesignerAction.gdaPageFooter);
        }

        private void reportHeaderMenuItem_Click(object sender, System.EventArgs e)
        {
            //报表头
            this.axGRDesigner.DoAction(GRDesignerAction.gdaReportHeader);
        }

        private void reportFooterMenuItem_Click(object sender, System.EventArgs e)
        {
            //报表尾
             this.axGRDesigner.DoAction(GRDesignerAction.gdaReportFooter);
        }

        private void detailGridMenuItem_Click(object sender, System.EventArgs e)
        {
            //明细网络
            this.axGRDesigner.DoAction(GRDesignerAction.gdaDetailGrid);
        }

        private void gourpMenuItem_Click(object sender, System.EventArgs e)
        {
            //分组
            this.axGRDesigner.DoAction(GRDesignerAction.gdaGroup);
        }

        private void columnMenuItem_Click(object sender, System.EventArgs e)
        {
            //列
           this.axGRDesigner.DoAction(GRDesignerAction.gda_Column);
        }

        private void FieldMenuItem_Click(object sender, System.EventArgs e)
        {
            //字段
            this.axGRDesigner.DoAction(GRDesignerAction.gda_Fields);
        }

        private void parameterMenuItem1_Click(object sender, System.EventArgs e)
        {
            //参数
            this.axGRDesigner.DoAction(GRDesignerAction.gda_Parameter);
        }

        private void alignLeftMenuItem_Click(object sender, System.EventArgs e)
        {
            //左对齐
             this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignLefts);
        }

        private void alignCenterMenuItem_Click(object sender, System.EventArgs e)
        {
            //居中对齐
            this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignCenters);
        }

        private void alignRightMenuItem_Click(object sender, System.EventArgs e)
        {
            //右对齐
             this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignRights);
        }

        private void alignTopMenuItem_Click(object sender, System.EventArgs e)
        {
            //顶端对齐
            this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignTops);
        }

        private void alignMiddleMenuItem_Click(object sender, System.EventArgs e)
        {
            //中间对齐
             this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignMiddles);
        }

        private void alignBottomMenuItem_Click(object sender, System.EventArgs e)
        {
            //底部对齐
             this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignBottoms);
        }

        private void alignGridMenuItem_Click(object sender, System.EventArgs e)
        {
            //对齐栅格点
             this.axGRDesigner.DoAction(GRDesignerAction.gdaAlignGrid);
        }

        private void sameWidthMenuItem_Click(object sender, System.EventArgs e)
        {
            //按相同宽度
             this.axGRDesigner.DoAction(GRDesignerAction.gdaSameAsWidth);
        }

        private void sameHightMenuItem_Click(object sender, System.EventArgs e)
        {
            //按相同高度
             this.axGRDesigner.DoAction(GRDesignerAction.gdaSameAsHeight);
        }

        private void sameBothMenuItem_Click(object sender, System.EventArgs e)
        {
            //按相同大小
             this.axGRDesigner.DoAction(GRDesignerAction.gdaSameAsSize);
        }

        private void sameGridMenuItem_Click(object sender, System.EventArgs e)
        {
            //相同栅格
             this.axGRDesigner.DoAction(GRDesignerAction.gdaSameAsGrid);
        }

        private void lSpaceEquallyMenu_Click(object sender, System.EventArgs e)
        {
            //水平间距-相等
            this.axGRDesigner.DoAction(GRDesignerAction.gdaHorzSpacingEqual);
        }

        private void lSpaceIncraseMenuItem_Click(object sender, System.EventArgs e)
        {
            //水平间距-递增
            this.axGRDesigner.DoAction(GRDesignerAction.gdaHorzSpacingIncrease);
        }

        private void lSpaceDecreaseMenuItem_Click(object sender, System.EventArgs e)
        {
            //水平间距-递减
            this.axGRDesigner.DoAction(GRDesignerAction.gdaHorzSpacingDecrease);
        }

        private void lSpaceRemoveMenuItem_Click(object sender, System.EventArgs e)
        {
            //水平间距-移除
            this.axGRDesigner.DoAction(GRDesignerAction.gdaHorzSpacingMakeEqual);
        }

        private void vSpaceEquallyMenuItem_Click(object sender, System.EventArgs e)
        {
            //垂直间距-相同间隔 
             this.axGRDesigner.DoAction(GRDesignerAction.gdaVertSpacingEqual);
        }

        private void vSpaceIncreaseMenuItem_Click(object sender, System.EventArgs e)
        {
            //垂直间距-递增
            this.axGRDesigner.DoAction(GRDesignerAction.gdaVertSpacingIncrease);
        }

        private void vSpaceDecreaseMenuItem_Click(object sender, System.EventArgs e)
        {
            //垂直间距-递减
             this.axGRDesigner.DoAction(GRDesignerAction.gdaVertSpacingDecrease);
        }

        private void vSpaceRemoveMenuItem_Click(object sender, System.EventArgs e)
        {
            //垂直间距-移除
             this.axGRDesigner.DoAction(GRDesignerAction.gdaVertSpacingMakeEqual);
        }

        private void bringToFrontMenu_Click(object sender, System.EventArgs e)
        {
            //置于顶层
            this.axGRDesigner.DoAction(GRDesignerAction.gdaBringToFront);
        }

        private void sendToBackMenuItem_Click(object sender, System.EventArgs e)
        {
            //置于底层
            this.axGRDesigner.DoAction(GRDesignerAction.gdaSendToBack);
        }

        private void axGRDesigner_LayoutPanelContextMenu(object sender, System.EventArgs e)
        {
            
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Opens whatever currentReportFullPath holds at load time, then maximizes the window. The
        /// caller must set the path or call LoadData before the form is shown.
        /// </summary>
        private void FrmReportDesigner_Load(object sender, System.EventArgs e)
        {


            // If LoadData has already opened a file, this clears the report and loads the same
            // path again.
            this.OpenTheReport(currentReportFullPath);
            this.WindowState = FormWindowState.Maximized;
           
        }

        private void vistaButton1_Click(object sender, EventArgs e)
        {
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmDesignView;
        }

        private void vistaButton2_Click(object sender, EventArgs e)
        {
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmPageView;
        }

        private void vistaButton3_Click(object sender, EventArgs e)
        {
            this.axGRDesigner.ViewMode = GRDesignerViewMode.gdvmPreView;
        }

        /// <summary>
        /// Saves through SaveReport, the same route the Save menu takes, so an unsaved new report
        /// first shows the save-as dialog.
        /// </summary>
        private void vistaButton4_Click(object sender, EventArgs e)
        {
            SaveReport();        
        }

        /// <summary>
        /// This top-level menu item is a second entry point to SaveReport, with the same empty-path
        /// rule.
        /// </summary>
        private void 保存SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveReport();
        }
    }
}
