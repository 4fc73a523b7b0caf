using System.Data;
using Fenbevel.Services;

namespace Fenbevel.OpRisk.ParamsSet
{
    /// <summary>
    /// 参数维护数据：部门级别、部门业务类型
    /// </summary>
    public class ParamsData : OpDataSet
    {
        private DataTable tbDeptTemp;
        private DataTable tbBusiTypeBase;
        private DataTable tbTempBusiType;
        private string deptCode = "";

        public DataTable TbDeptTemp
        {
            get
            {
                if (tbDeptTemp == null)
                    tbDeptTemp = BaseService.service.OpGetDeptList().Tables["tb_dept"];
                return tbDeptTemp;
            }
        }

        public void RefreshData()
        {
            tbDeptTemp = null;
        }

        /// <summary>
        /// 下级中第一个未用的级别代码，每级两位
        /// </summary>
        public string GetNewLevel(string parentLevel)
        {
            return NextCode(TbDeptTemp, "dept_level", parentLevel);
        }

        public DataTable TbBusiTypeBase
        {
            get
            {
                if (tbBusiTypeBase == null)
                    tbBusiTypeBase = BaseService.service.OpGetBusiType().Tables["tb_busi_type"];
                return tbBusiTypeBase;
            }
        }

        public string DeptCode
        {
            set
            {
                deptCode = value;
                tbTempBusiType = null;
            }
        }

        /// <summary>
        /// 所选部门的业务类型（dept_code, value, text），编辑后保存其变更
        /// </summary>
        public DataTable TbTempBusiType
        {
            get
            {
                if (tbTempBusiType == null)
                {
                    DataView view = new DataView(TbBusiTypeBase, "dept_code = '" + deptCode.Replace("'", "''") + "'", "value", DataViewRowState.CurrentRows);
                    tbTempBusiType = view.ToTable("tb_busi_type", false, "dept_code", "value", "text");
                    tbTempBusiType.AcceptChanges();
                }
                return tbTempBusiType;
            }
        }

        public string GetNewBusiType(string parentValue)
        {
            return NextCode(TbTempBusiType, "value", parentValue);
        }

        public void RefreshBusiType()
        {
            tbBusiTypeBase = null;
            tbTempBusiType = null;
        }

        private static string NextCode(DataTable table, string col, string parent)
        {
            int max = 0;
            foreach (DataRow dr in table.Select(col + " like '" + parent.Replace("'", "''") + "%' and len(" + col + ") = " + (parent.Length + 2)))
            {
                int n;
                if (int.TryParse(dr[col].ToString().Substring(parent.Length), out n) && n > max) max = n;
            }
            return parent + (max + 1).ToString("00");
        }
    }
}
