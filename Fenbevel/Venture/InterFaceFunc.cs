/*
 * Carries one query function between CommSearch, its grid and the forms it opens; output[i]
 * describes grid column i. Each OutputCol reads one definition row.
 */
using System.Data;
using System.Windows.Forms;

namespace Fenbevel.Venture
{
    /// <summary>
    /// 查询功能：定义及结果表格
    /// </summary>
    public class InterFaceFunc
    {
        public string FunctionId { get; set; }
        public string FunctionName { get; set; }
        public DataGridView datagrid { get; set; }
        public OutputCol[] output { get; set; }
    }

    /// <summary>
    /// 输出列定义（与表格列按序号对应）
    /// </summary>
    public class OutputCol
    {
        public OutputCol(DataRow dr)
        {
            FIELD_NAME = dr["field_name"].ToString();
            CAPTION = dr["caption"].ToString();
            // Flags are compared as text: only "1" sets IsTotal, while Visible is true for
            // anything except "0", including an empty or DBNull value.
            IsTotal = dr["is_total"].ToString() == "1";
            GROUP_FLAG = dr["group_flag"].ToString();
            Visible = dr["visible"].ToString() != "0";
        }

        public string FIELD_NAME { get; private set; }
        public string CAPTION { get; private set; }
        public bool IsTotal { get; private set; }
        public string GROUP_FLAG { get; private set; }
        public bool Visible { get; private set; }
    }
}
