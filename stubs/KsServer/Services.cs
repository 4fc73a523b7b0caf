// Replacement of the back-end server (not the real one): one [WebMethod] per operation of the
// client proxy Fenbevel.Services.KsService. Every answer is computed from what is stored in its
// own MariaDB database (db/schema.sql, db/seed.sql); what the client saves is stored there.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using MySqlConnector;

namespace KsServer
{
    public static class Db
    {
        public static string ConnectionString;

        private static MySqlCommand Command(MySqlConnection conn, string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i += 2)
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            return cmd;
        }

        /// <summary>
        /// args: name, value, name, value ...
        /// </summary>
        public static DataTable Query(string tableName, string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                DataTable table = new DataTable(tableName);
                new MySqlDataAdapter(Command(conn, sql, args)).Fill(table);
                return table;
            }
        }

        public static int Exec(string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                return Command(conn, sql, args).ExecuteNonQuery();
            }
        }

        public static string Scalar(string sql, params object[] args)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                conn.Open();
                return Convert.ToString(Command(conn, sql, args).ExecuteScalar());
            }
        }

        public static DataSet Set(params DataTable[] tables)
        {
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.AddRange(tables);
            return ds;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class Services : WebService
    {
        /// <summary>
        /// Report kinds: table and the columns that OpSaveReport's values fill, after report_id.
        /// </summary>
        private static readonly Dictionary<string, string> reportTables = new Dictionary<string, string>
        {
            { "instant", "tb_rpt_instant" }, { "inner", "tb_rpt_instant" }, { "outer", "tb_rpt_outer" },
            { "trace", "tb_rpt_rcsa" }, { "sumup", "tb_rpt_rcsa" }
        };

        private static readonly Dictionary<string, string[]> reportColumns = new Dictionary<string, string[]>
        {
            { "tb_rpt_instant", ("report_unit,title,report_type,begin_date,find_date,end_date,report_date,cause_type,detail_desc,handle_status,cause_desc," +
                "is_others,others_remark,is_haphazard,haphazard_remark,is_creditrisk,creditrisk_remark,is_marketrisk,marketrisk_remark,loss_begin_sum," +
                "loss_other_sum,re_other_sum,re_other_date,re_source,loss_sum,other_effect,measure,report_charge_man,report_man,report_tel").Split(',') },
            { "tb_rpt_outer", ("title,corp,begin_date,find_date,end_date,cause_type,type1,type2,type3,detail_desc,cause_desc,is_creditrisk," +
                "creditrisk_remark,is_marketrisk,marketrisk_remark,begin_loss_sum,other_loss_sum,retrieve_sum,retrieve_date,retrieve_source,loss_sum," +
                "other_affect,enlighten,report_man,tel,fill_date").Split(',') },
            { "tb_rpt_rcsa", "dept_code,report_year,group_id,report_title,remark".Split(',') }
        };

        /// <summary>
        /// The signed-in user, sent by the client in the UserCode header.
        /// </summary>
        private static string UserCode
        {
            get { return HttpContext.Current.Request.Headers["UserCode"] ?? ""; }
        }

        private static string Today
        {
            get { return DateTime.Now.ToString("yyyyMMdd"); }
        }

        /// <summary>
        /// Audit busi_type of a report type, as the client maps it.
        /// </summary>
        private static string CheckBusiType(string rptType)
        {
            return rptType == "inner" || rptType == "outer" ? "loss" : (rptType == "instant" ? "instant" : "rcsa");
        }

        [WebMethod]
        public DataSet GetDictionary()
        {
            return Db.Set(Db.Query("tb_dictionary", "select dic_code, value, text, ordinal from tb_dictionary"));
        }

        [WebMethod]
        public DataSet GetGroupCode(string groupType, string userCode)
        {
            return Db.Set(Db.Query("tb_group", "select d.dept_code value, d.dept_name text from tb_user_dept u join tb_dept d on d.dept_code = u.dept_code " +
                "where u.user_code = @user and @type = 'i' order by d.dept_code", "@user", userCode, "@type", groupType));
        }

        [WebMethod]
        public DataSet OpGetCustomCols()
        {
            return Db.Set(Db.Query("tb_custom_cols", "select busi_type, col_name, col_text, col_type, dic_code from tb_custom_cols order by busi_type, ordinal"));
        }

        [WebMethod]
        public DataSet OpGetDeptList()
        {
            // A department outside the tree has no level (NULL, as '' is stored); the client reads it as ''.
            return Db.Set(Db.Query("tb_dept", "select dept_code, dept_name, dept_name text, coalesce(dept_level, space(0)) dept_level from tb_dept order by dept_code"));
        }

        [WebMethod]
        public void OpSaveDeptList(DataSet depts)
        {
            DataTable changes = depts.Tables[0].GetChanges(DataRowState.Modified);
            if (changes == null) return;
            foreach (DataRow dr in changes.Rows)
                Db.Exec("update tb_dept set dept_level = @level where dept_code = @code", "@level", dr["dept_level"].ToString(), "@code", dr["dept_code"].ToString());
        }

        [WebMethod]
        public DataSet OpGetBusiType()
        {
            return Db.Set(Db.Query("tb_busi_type", "select dept_code, value, text from tb_busi_type order by dept_code, value"));
        }

        [WebMethod]
        public void OpSaveBusiType(string deptCode, DataSet changes)
        {
            foreach (DataRow dr in changes.Tables[0].Rows)
            {
                if (dr.RowState == DataRowState.Added)
                    Db.Exec("insert into tb_busi_type(dept_code, value, text) values(@dept, @value, @text)", "@dept", deptCode, "@value", dr["value"], "@text", dr["text"]);
                else if (dr.RowState == DataRowState.Modified)
                    Db.Exec("update tb_busi_type set text = @text where dept_code = @dept and value = @value", "@dept", deptCode, "@value", dr["value"], "@text", dr["text"]);
                else if (dr.RowState == DataRowState.Deleted)
                    Db.Exec("delete from tb_busi_type where dept_code = @dept and value = @value", "@dept", deptCode, "@value", dr["value", DataRowVersion.Original]);
            }
        }

        [WebMethod]
        public DataSet OpGetCheckUser()
        {
            return Db.Set(Db.Query("tb_check_user", "select c.user_code, d.dept_name, u.user_name, c.busi_type from tb_check_user c " +
                "join tb_user u on u.user_code = c.user_code join tb_dept d on d.dept_code = u.dept_code order by c.busi_type, c.user_code"));
        }

        [WebMethod]
        public DataSet OpGetCheckStatus(string userCode)
        {
            return Db.Set(Db.Query("tb_check_status", "select value, text, busi_type from tb_check_status where user_code = @user order by busi_type, value", "@user", userCode));
        }

        [WebMethod]
        public DataSet OpGetCheckMemo(string rptType, string rptID, string fileType)
        {
            return Db.Set(Db.Query("tb_check_memo", "select m.memo_id, m.user_code, m.check_user, u.user_name check_user_name, m.check_status, " +
                "(select max(s.text) from tb_check_status s where s.value = m.check_status and s.busi_type = m.busi_type) status_text, m.memo, m.check_date, " +
                "(select count(*) from tb_file f where f.busi_type = @fileType and f.busi_id = m.memo_id) file_counts " +
                "from tb_check_memo m left join tb_user u on u.user_code = m.check_user where m.rpt_type = @type and m.report_id = @id order by cast(m.memo_id as decimal(20))",
                "@fileType", fileType, "@type", rptType, "@id", rptID));
        }

        [WebMethod]
        public string OpSaveCheck(string rptType, string rptID, string userCode, string checkUser, string checkStatus, string memo)
        {
            string memoId = Db.Scalar("select seq_memo.nextval from dual");
            Db.Exec("insert into tb_check_memo(memo_id, rpt_type, report_id, busi_type, user_code, check_user, check_status, memo, check_date) " +
                "values(@memo, @type, @id, @busi, @user, @checkUser, @status, @text, @date)", "@memo", memoId, "@type", rptType, "@id", rptID,
                "@busi", CheckBusiType(rptType), "@user", userCode, "@checkUser", checkUser, "@status", checkStatus, "@text", memo, "@date", Today);
            Db.Exec("update " + reportTables[rptType] + " set check_status = @status where report_id = @id and rpt_type = @type",
                "@status", checkStatus, "@id", rptID, "@type", rptType);
            return memoId;
        }

        [WebMethod]
        public string OpSaveReport(string rptType, string[] values)
        {
            string table = reportTables[rptType];
            string[] cols = reportColumns[table];
            List<object> args = new List<object> { "@id", values[0], "@type", rptType, "@user", UserCode };
            string sets = "operator = @user";
            for (int i = 0; i < cols.Length; i++)
            {
                args.Add("@" + cols[i]);
                args.Add(values[i + 1]);
                sets += ", " + cols[i] + " = @" + cols[i];
            }
            string id = values[0];
            // A modified report is updated; a new one, or one saved under another type, is inserted.
            if (id.Length == 0 || Db.Exec("update " + table + " set " + sets + " where report_id = @id and rpt_type = @type", args.ToArray()) == 0)
            {
                id = Db.Scalar("select seq_report.nextval from dual");
                args[1] = id;
                Db.Exec("insert into " + table + "(report_id, rpt_type, check_status, operator, " + string.Join(", ", cols) + ") values(@id, @type, '', @user, @" +
                    string.Join(", @", cols) + ")", args.ToArray());
            }
            string[] fields = values[values.Length - 2].Split(',');
            string[] fieldValues = values[values.Length - 1].Split('\t');
            Db.Exec("delete from tb_report_custom where rpt_type = @type and report_id = @id", "@type", rptType, "@id", id);
            for (int i = 0; i < fields.Length && fields[i].Length > 0; i++)
                Db.Exec("insert into tb_report_custom(rpt_type, report_id, col_name, col_value) values(@type, @id, @col, @value)",
                    "@type", rptType, "@id", id, "@col", fields[i], "@value", i < fieldValues.Length ? fieldValues[i] : "");
            return id;
        }

        [WebMethod]
        public DataSet OpGetFileList(string busiID, string busiType)
        {
            return Db.Set(Db.Query("File_List", "select file_id, ordinal, file_name, upload_date, upload_user from tb_file " +
                "where busi_id = @id and busi_type = @type order by ordinal", "@id", busiID ?? "", "@type", busiType ?? ""));
        }

        [WebMethod]
        public string OpUploadFile(string busiType, string busiID, string fileName, byte[] content)
        {
            string fileId = Db.Scalar("select seq_file.nextval from dual");
            Db.Exec("insert into tb_file(file_id, busi_type, busi_id, ordinal, file_name, upload_date, upload_user, content) values(@file, @type, @id, " +
                "(select coalesce(max(f.ordinal), 0) + 1 from tb_file f where f.busi_type = @type and f.busi_id = @id), @name, @date, @user, @content)",
                "@file", fileId, "@type", busiType, "@id", busiID, "@name", fileName, "@date", Today, "@user", UserCode, "@content", content);
            return fileId;
        }

        [WebMethod]
        public byte[] OpGetFileData(string fileId)
        {
            DataTable table = Db.Query("tb_file", "select content from tb_file where file_id = @file", "@file", fileId);
            return (byte[])table.Rows[0][0];
        }

        [WebMethod]
        public void OpDeleteFile(string fileId)
        {
            Db.Exec("delete from tb_file where file_id = @file", "@file", fileId);
        }

        [WebMethod]
        public DataSet GetInterFace(string functionId)
        {
            return Db.Set(
                Db.Query("tb_function", "select function_id, function_name from tb_function where function_id = @f", "@f", functionId),
                Db.Query("tb_function_input", "select param_name, caption from tb_function_input where function_id = @f order by ordinal", "@f", functionId),
                OutputControl(functionId),
                Db.Query("tb_function_operation", "select caption, form_name, args, need_row from tb_function_operation where function_id = @f order by ordinal", "@f", functionId));
        }

        private static DataTable OutputControl(string functionId)
        {
            return Db.Query("TB_RESULT_OUTPUT_CONTROL", "select field_name, caption, is_total, group_flag, visible from tb_output_control " +
                "where function_id = @f order by ordinal", "@f", functionId);
        }

        /// <summary>
        /// Runs the function's SQL with the inputs as parameters (empty when not given); for a
        /// report register the custom fields of its busi_type are added as columns.
        /// </summary>
        [WebMethod]
        public DataSet GetSearchResult(string functionId, string[] paramNames, string[] paramValues)
        {
            DataRow func = Db.Query("tb_function", "select sql_text, busi_type from tb_function where function_id = @f", "@f", functionId).Rows[0];
            string sql = func["sql_text"].ToString();
            Dictionary<string, object> param = new Dictionary<string, object>();
            foreach (DataRow dr in Db.Query("t", "select param_name from tb_function_input where function_id = @f", "@f", functionId).Rows)
                param["@" + dr[0]] = "";
            for (int i = 0; i < paramNames.Length; i++)
                if (sql.Contains("@" + paramNames[i])) param["@" + paramNames[i]] = paramValues[i] ?? "";
            List<object> args = new List<object>();
            foreach (KeyValuePair<string, object> p in param) { args.Add(p.Key); args.Add(p.Value); }
            DataTable result = Db.Query("tb_result", sql, args.ToArray());
            DataTable output = OutputControl(functionId);

            // busi_type lists the report types whose custom fields the register shows.
            foreach (string busiType in func["busi_type"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DataTable custom = Db.Query("t", "select c.report_id, c.col_name, c.col_value from tb_report_custom c where c.rpt_type = @type", "@type", busiType);
                foreach (DataRow col in Db.Query("t", "select col_name, col_text from tb_custom_cols where busi_type = @type order by ordinal", "@type", busiType).Rows)
                {
                    string name = col["col_name"].ToString();
                    if (!result.Columns.Contains(name))
                    {
                        result.Columns.Add(name, typeof(string));
                        output.Rows.Add(name, col["col_text"], 0, 0, 1);
                    }
                    foreach (DataRow dr in result.Rows)
                    {
                        DataRow[] found = custom.Select("report_id = '" + dr["report_id"] + "' and col_name = '" + name + "'");
                        if (found.Length > 0) dr[name] = found[0]["col_value"];
                    }
                }
            }
            return Db.Set(result, output);
        }

        [WebMethod]
        public DataSet OpGetAlarm(string functionId)
        {
            return Db.Set(Db.Query("tb_func_alarm", "select min_value, max_value, alarm_color from tb_func_alarm where function_id = @f", "@f", functionId));
        }

        [WebMethod]
        public string UploadTemplateFile(string fileName, byte[] content)
        {
            string id = "templates/" + Db.Scalar("select seq_file.nextval from dual") + "/" + fileName;
            Db.Exec("insert into tb_template_file(file_path, content) values(@path, @content)", "@path", id, "@content", content);
            return id;
        }

        [WebMethod]
        public byte[] GetTemplateFile(string storedPath)
        {
            return (byte[])Db.Query("t", "select content from tb_template_file where file_path = @path", "@path", storedPath).Rows[0][0];
        }
    }
}
