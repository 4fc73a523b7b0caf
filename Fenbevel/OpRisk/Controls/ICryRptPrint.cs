/*
 * Two form contracts: ICryRptPrint supplies a report template and the table to print; IDgvBind
 * reloads a grid and names its attachment type.
 */
using System.Data;

namespace Fenbevel.OpRisk.Controls
{
    /// <summary>
    /// 可打印的报告窗体
    /// </summary>
    public interface ICryRptPrint
    {
        string RptTemplate { get; }
        DataTable RptTable { get; }
    }

    /// <summary>
    /// 表格含附件数（file_counts）列的窗体
    /// </summary>
    public interface IDgvBind
    {
        void RefreshDgv();
        string FileType { get; }
    }
}
