// Grid++Report 的替身(stand-in)：设计器 grdesLib 的枚举，只有 FrmReportDesigner 用到的成员。
namespace grdesLib
{
    public enum GRDesignerAction
    {
        gdaCancel, gdaRedo, gdaCut, gdaCopy, gdaPaste, gdaDelete, gda_SelectAll, gdaAutoResize,
        gdaCreateField, gdaCreateColumn, gdaOptionsPage, gdaOptionsQuery, gda_ColumnHeaderLayout,
        gdaFields, gdaGroups, gdaColumns, gdaParameters,
        gdaPageHeader, gdaPageFooter, gdaReportHeader, gdaReportFooter, gdaDetailGrid,
        gdaGroup, gda_Column, gda_Fields, gda_Parameter,
        gdaAlignLefts, gdaAlignCenters, gdaAlignRights, gdaAlignTops, gdaAlignMiddles, gdaAlignBottoms, gdaAlignGrid,
        gdaSameAsWidth, gdaSameAsHeight, gdaSameAsSize, gdaSameAsGrid,
        gdaHorzSpacingEqual, gdaHorzSpacingIncrease, gdaHorzSpacingDecrease, gdaHorzSpacingMakeEqual,
        gdaVertSpacingEqual, gdaVertSpacingIncrease, gdaVertSpacingDecrease, gdaVertSpacingMakeEqual,
        gdaBringToFront, gdaSendToBack
    }

    public enum GRDesignerWindowLayout
    {
        gdwlLeft, gdwlRight
    }

    public enum GRDesignerViewMode
    {
        gdvmDesignView, gdvmPageView, gdvmPreView, gdvmQueryView
    }

    public enum GRControlType
    {
        gctStaticBox = 1, gctMemoBox, gctFieldBox, gctSummaryBox, gctSystemBox, gctRTFBox,
        gctShapeBox, gctLine, gctPictureBox, gctSubreport
    }
}
