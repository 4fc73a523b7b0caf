/*
 * Caches the lookup tables used by the operational-risk screens: departments, check users and
 * statuses, business and impact type dictionaries, user departments and query output columns. Most
 * fields are static and lazily filled, so the first instance that reads a property does the
 * service or dictionary call and later instances reuse the result. tbType2, tbType3 and ps belong
 * to each instance. The filtering methods set RowFilter on a cached table's DefaultView and return
 * a ToTable copy, so each call overwrites the filter the previous call left there.
 */
using System.Data;
using Fenbevel.OpRisk.ParamsSet;
using Fenbevel.Services;
using Fenbevel.Client;

namespace Fenbevel.OpRisk {
    public class OpDataSet {
        /// <summary>
        /// Static caches: each is filled on its property's first read and then shared by every
        /// OpDataSet for the process lifetime.
        /// </summary>
        private static DataTable tbDept;
        private static DataTable tbCheckUser;
        private static DataTable tbCheckStatus;
        private static DataTable tbType;
        private static DataTable tbType1;
        /// <summary>
        /// Per-instance, so each new OpDataSet rebuilds these copies from the shared TbType.
        /// </summary>
        private DataTable tbType2;
        private DataTable tbType3;
        private static DataTable tbAffectReport;
        private static DataTable tbAffectRepay;
        private static DataTable tbAffectWardship;
        private static DataTable tbAffectMarket;
        private static DataTable tbAffectPersonnel;
        private static DataTable tbUserDept;
        private static DataTable tbInstantCols;
        private static DataTable tbInnerCols;
        private static DataTable tbOuterCols;
        private static DataTable tbRcsaCols;
        /// <summary>
        /// Created on the first TbBusiTypeBase read and then reused by this instance.
        /// </summary>
        ParamsData ps = null;

        public OpDataSet() {
        }

        public DataTable TbDept {
            get {
                if (tbDept == null)
                    tbDept = BaseService.service.OpGetDeptList().Tables["tb_dept"];
                return tbDept;
            }
        }

        DataTable TbCheckUser {
            get {
                if (tbCheckUser == null) {
                    tbCheckUser = BaseService.service.OpGetCheckUser().Tables["tb_check_user"];
                    // An expression column computed from each row, e.g. dept_name "A" and
                    // user_name "B" give Text "A:B". It is added only in the null branch, so it
                    // goes onto the cached table just once.
                    tbCheckUser.Columns.Add("Text", typeof(string), "dept_name+':'+user_name");
                }
                return tbCheckUser;
            }
        }

        DataTable TbCheckStatus {
            get {
                if (tbCheckStatus == null) {
                    // The rows are fetched for whatever ClientInfo.user_code holds at the first
                    // read and then cached statically; later reads don't refetch for another code.
                    tbCheckStatus = BaseService.service.OpGetCheckStatus(ClientInfo.user_code).Tables["tb_check_status"];
                }
                return tbCheckStatus;
            }
        }

        public DataTable GetCheckUsers(string rptType) {
            // Maps report types to check groups: "inner" or "outer" becomes "loss", "instant" is
            // kept, and any other value, null included, becomes "rcsa".
            if (rptType == "inner" || rptType == "outer")
                rptType = "loss";
            else if (rptType != "instant")
                rptType = "rcsa";
            TbCheckUser.DefaultView.RowFilter = "busi_type = '" + rptType + "'";
            return TbCheckUser.DefaultView.ToTable();
        }

        /// <summary>
        /// Uses the same report-type mapping as GetCheckUsers.
        /// </summary>
        public DataTable GetCheckStatus(string rptType) {
            if (rptType == "inner" || rptType == "outer")
                rptType = "loss";
            else if (rptType != "instant")
                rptType = "rcsa";
            TbCheckStatus.DefaultView.RowFilter = "busi_type = '" + rptType + "'";
            return TbCheckStatus.DefaultView.ToTable();
        }

        #region 业务类型
        DataTable TbType {
            get {
                if (tbType == null) {
                    // Build() is called anew and the table under this key is kept; only
                    // TbType1/2/3 read it here.
                    tbType = DataDictionaryBuilder.Build()["9070"];
                }
                return tbType;
            }
        }
        public DataTable TbType1 {
            get {
                if (tbType1 == null) {
                    // Splits the dictionary by trimmed code length: 1, 2 and 3 characters give
                    // TbType1, TbType2 and TbType3. The filter is left on TbType.DefaultView and
                    // the next getter overwrites it, but the cached copies are unaffected.
                    TbType.DefaultView.RowFilter = "len(trim(value)) = 1";
                    tbType1 = TbType.DefaultView.ToTable();
                }
                return tbType1;
            }
        }
        public DataTable TbType2 {
            get {
                if (tbType2 == null) {
                    TbType.DefaultView.RowFilter = "len(trim(value)) = 2";
                    tbType2 = TbType.DefaultView.ToTable();
                }
                return tbType2;
            }
        }
        public DataTable TbType3 {
            get {
                if (tbType3 == null) {
                    TbType.DefaultView.RowFilter = "len(trim(value)) = 3";
                    tbType3 = TbType.DefaultView.ToTable();
                }
                return tbType3;
            }
        }
        DataTable TbBusiTypeBase {
            get {
                if (ps == null) {
                    ps = new ParamsData();
                }
                return ps.TbBusiTypeBase;
            }
        }
        public DataTable GetTbBusiType(string deptCode) {
            // Per-department business-type levels come from trimmed code length: 2 characters
            // here, then 4, 6 and 8 in GetTbBusiType1 to GetTbBusiType3. Each call replaces the
            // filter on ps's table view and returns a copy of the matching rows.
            TbBusiTypeBase.DefaultView.RowFilter = "dept_code = '" + deptCode + "' and len(trim(value)) = 2";
            return TbBusiTypeBase.DefaultView.ToTable();
        }
        public DataTable GetTbBusiType1(string deptCode) {
            TbBusiTypeBase.DefaultView.RowFilter = "dept_code = '" + deptCode + "' and len(trim(value)) = 4";
            return TbBusiTypeBase.DefaultView.ToTable();
        }
        public DataTable GetTbBusiType2(string deptCode) {
            TbBusiTypeBase.DefaultView.RowFilter = "dept_code = '" + deptCode + "' and len(trim(value)) = 6";
            return TbBusiTypeBase.DefaultView.ToTable();
        }
        public DataTable GetTbBusiType3(string deptCode) {
            TbBusiTypeBase.DefaultView.RowFilter = "dept_code = '" + deptCode + "' and len(trim(value)) = 8";
            return TbBusiTypeBase.DefaultView.ToTable();
        }
        #endregion

        /// <summary>
        /// RowFilter-style text that selects rows whose dept_name equals the fixed label; it is a
        /// public instance field, so each OpDataSet holds its own copy.
        /// </summary>
        public string filterHappenUnit = "dept_name = '所有部门'";

        #region 影响类型

        /// <summary>
        /// 影响程度
        /// </summary>
        public DataTable TbAffectReport {
            // Each impact table reads its own dictionary key on first access and is then cached
            // statically, like the business-type dictionary.
            get {
                if (tbAffectReport == null) {
                    tbAffectReport = DataDictionaryBuilder.Build()["9050"];
                }
                return tbAffectReport;
            }
        }

        /// <summary>
        /// 营业损失
        /// </summary>
        public DataTable TbAffectRepay {
            get {
                if (tbAffectRepay == null) {
                    tbAffectRepay = DataDictionaryBuilder.Build()["9051"];
                }
                return tbAffectRepay;
            }
        }

        /// <summary>
        /// 经济损失
        /// </summary>
        public DataTable TbAffectWardship {
            get {
                if (tbAffectWardship == null) {
                    tbAffectWardship = DataDictionaryBuilder.Build()["9052"];
                }
                return tbAffectWardship;
            }
        }

        /// <summary>
        /// 市场影响
        /// </summary>
        public DataTable TbAffectMarket {
            get {
                if (tbAffectMarket == null) {
                    tbAffectMarket = DataDictionaryBuilder.Build()["9053"];
                }
                return tbAffectMarket;
            }
        }

        /// <summary>
        /// 管理影响
        /// </summary>
        public DataTable TbAffectPersonnel {
            get {
                if (tbAffectPersonnel == null) {
                    tbAffectPersonnel = DataDictionaryBuilder.Build()["9054"];
                }
                return tbAffectPersonnel;
            }
        }
        #endregion

        public DataTable TbUserDept {
            get {
                if (tbUserDept == null) {
                    GroupFunc groupFunc = new GroupFunc();
                    // GetGroupCode's result is copied with ToTable, so the cached table doesn't
                    // follow later changes to its source.
                    tbUserDept = groupFunc.GetGroupCode("i").ToTable();
                }
                return tbUserDept;
            }
        }

        #region 查询接口的输出列信息
        /// <summary>
        /// 突发性事件作业
        /// </summary>
        public DataTable TbInstantCols {
            get {
                if (tbInstantCols == null) {
                    // Each report type's column table is built by GetOutPutCols from its own fixed
                    // function id on first access and then cached statically.
                    tbInstantCols = GetOutPutCols("52000100");
                }
                return tbInstantCols;
            }
        }

        /// <summary>
        /// 内部损失作业
        /// </summary>
        public DataTable TbInnerCols {
            get {
                if (tbInnerCols == null) {
                    tbInnerCols = GetOutPutCols("52000300");
                }
                return tbInnerCols;
            }
        }

        /// <summary>
        /// 外部损失作业
        /// </summary>
        public DataTable TbOuterCols {
            get {
                if (tbOuterCols == null) {
                    tbOuterCols = GetOutPutCols("52000500");
                }
                return tbOuterCols;
            }
        }

        /// <summary>
        /// 风险自评估作业
        /// </summary>
        public DataTable TbRcsaCols {
            get {
                if (tbRcsaCols == null) {
                    tbRcsaCols = GetOutPutCols("52000700");
                }
                return tbRcsaCols;
            }
        }

        public DataTable GetColMap(string rptType) {
            DataTable dtCols = null;
            // Only "instant", "inner", "outer" and "rcsa" have column tables. Any other value
            // shows an error and returns null, so callers must handle a null result.
            if (rptType == "instant")
                dtCols = TbInstantCols;
            else if (rptType == "inner")
                dtCols = TbInnerCols;
            else if (rptType == "outer")
                dtCols = TbOuterCols;
            else if (rptType == "rcsa")
                dtCols = TbRcsaCols;
            else
                ClientInfo.ShowError("未找到对应列信息！");
            return dtCols;
        }

        private DataTable GetOutPutCols(string function_id) {
            // Combines the interface's output-control rows with those from a search run for report
            // id "0". DataTable.Merge matches rows by primary key when one exists and otherwise
            // appends them. The columns are renamed to col_name and col_text only after the merge,
            // so both tables still share the same column names while merging.
            DataTable dt = BaseService.service.GetInterFace(function_id).Tables["TB_RESULT_OUTPUT_CONTROL"];
            // Parameter names and values are passed as parallel arrays: i_report_id is set to "0".
            DataSet ds = BaseService.service.GetSearchResult(function_id, new string[] { "i_report_id" }, new string[] { "0" });
            DataTable dt1 = ds.Tables["TB_RESULT_OUTPUT_CONTROL"];
            dt.Merge(dt1);
            dt.Columns["field_name"].ColumnName = "col_name";
            dt.Columns["caption"].ColumnName = "col_text";

            return dt;
        }
        #endregion
    }
}
