/*
 * Loads, scores and stores one filled-in questionnaire for a template, sending SQL strings through
 * one DBConnect. A save calls SaveAnswers first, which draws a new questionnaire number and writes
 * one tb_answers row per answer. SaveCustomerInfo then records the customer under that number
 * together with the Score computed from those rows. Score and GetAdvice read the saved answers
 * back, and TableAnswers caches the matching answer-model rows that GetAnswers filters per
 * question. Several queries switch their string concatenation or their numbering on the configured
 * QnaireVersion.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Fenbevel.Data;
using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
	public class Qnaire
	{
		/// <summary>
		/// The connection is obtained in Initialize, and every query in this class goes through it:
		/// first SetCommand, then an execute call.
		/// </summary>
		private DBConnect dbc = null;
		private Template tm;
        /// <summary>
        /// Stays -1 until a constructor supplies a number or SaveAnswers draws a new one.
        /// </summary>
        private int qnaireNo = -1;
        private bool isAnonymous = false;
        /// <summary>
        /// Filled on the first read of TableAnswers and cleared by SaveAnswers, so the next read
        /// sees the new answers.
        /// </summary>
        private DataTable tableAnswers;
        private bool isOracle = false;

        #region 构造函数
        public Qnaire(Template tm)
        {
            Initialize(tm);
        }

        public Qnaire(Template tm, int qnaireNo)
        {
            Initialize(tm);
            this.qnaireNo = qnaireNo;
        }
        
        public Qnaire(int qnaireNo)
        {
            // Looks up the stored questionnaire to find the template it was answered against, and
            // loads that template before the connection is set up.
            DataRow dr = QnaireQuery.GetQnaireInfo(qnaireNo);
            tm = new Template(int.Parse(dr["template_no"].ToString()));
            Initialize(tm);
            this.qnaireNo = qnaireNo;
        }

        private void Initialize(Template tm)
        {
            VersionInfo vf = new VersionInfo();
            dbc = vf.DBC;
            isOracle = (dbc.GetDataBaseType() == DataBaseType.Oracle);
            this.tm = tm;
        }
        #endregion

        #region 属性
        public int QnaireNo
        {
            get { return qnaireNo; }
        }

        public Template TM
        {
            get { return tm; }
        }

        public bool IsAnonymous
        {
            set { isAnonymous = value; }
            get { return isAnonymous; }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Removes the customer row and then the answers for the given number within this object's
        /// template. Unlike DeleteCustomerInfo, it ignores the qnaireNo field.
        /// </summary>
        public void DeleteQnaire(int qnaireNo)
        {
            string sql = "delete from " + VersionInfo.TablePrefix + "tb_customer_info where template_no = " + tm.TemplateNo + " and qnaire_no = " + qnaireNo;
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
            sql = "delete from " + VersionInfo.TablePrefix + "tb_answers where template_no = " + tm.TemplateNo + " and qnaire_no = " + qnaireNo;
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
        }

        /// <summary>
        /// 得到分数
        /// </summary>
        public int Score
        {
            get
            {
                // Sums the scores of the model answers whose number plus a comma appears in the
                // stored answer_value for the same title and sub-title. With answer_value "1,3,",
                // the rows for answers 1 and 3 count. The Online version joins strings with ||,
                // the others with +.
                string sql = "select sum(a.answer_score) from " +
                             "(select title_no,sub_title_no,answer_no,answer_score from " + VersionInfo.TablePrefix + "tb_answer_model where template_no = " + tm.TemplateNo + ") a " +
                             "inner join (select qnaire_no,title_no,sub_title_no,answer_value from " + VersionInfo.TablePrefix + "tb_answers where qnaire_no = " + this.QnaireNo + ") b " +
                             "on a.title_no = b.title_no and a.sub_title_no = b.sub_title_no " +
                              (new ParamsConfQnaire().Version == QnaireVersion.Online ? "where instr(b.answer_value,a.answer_no || ',') > 0 " : "where instr(b.answer_value,a.answer_no + ',') > 0 ");
                dbc.SetCommand(sql);
                DataTable dt = dbc.ExecuteQuery();
                // An empty sum comes back as an empty string and counts as 0, and a negative total
                // is also raised to 0.
                int score = dt.Rows[0][0].ToString() == "" ? 0 : int.Parse(dt.Rows[0][0].ToString());
                return score > 0 ? score : 0;
            }
        }

        /// <summary>
        /// 得到建议
        /// </summary>
        /// <returns>建议名称和建议内容</returns>
        public string[] GetAdvice()
        {
            // Score runs its own query here. The chosen advice band is the one whose lower and
            // upper limits enclose that score, so a score of 35 matches a band from 30 to 40.
            string sql = "select advice_name,advice_content from " + VersionInfo.TablePrefix + "tb_advice where  template_no = " + tm.TemplateNo + " and " + Score + " between lower_limit and upper_limit";
            dbc.SetCommand(sql);
            DataTable adviceTable = dbc.ExecuteQuery();
            // If no band matches, both entries stay null. If several match, only the first row
            // returned is used.
            string[] adviceArr = new string[2];
            if (adviceTable.Rows.Count > 0)
            {
                adviceArr[0] = adviceTable.Rows[0][0].ToString();
                adviceArr[1] = adviceTable.Rows[0][1].ToString();
            }
            return adviceArr;
        }

        public DataTable TableAnswers
        {
            get
            {
                if (tableAnswers == null)
                {
                    bool isOracle = (dbc.GetDataBaseType() == DataBaseType.Oracle);
                    // Joins every answer-model row with the stored answers and the sub-title
                    // names, keeps this questionnaire's rows whose answer number appears in
                    // answer_value, and orders them by title, sub-title and answer. A comma is
                    // appended to both sides so that "1,3" matches answers 1 and 3.
                    string sql = "select a.template_no,a.title_no,a.sub_title_no,a.answer_no,c.sub_title_name,a.answer_content,a.answer_score from " +
                                 "(select a.template_no,a.title_no,a.sub_title_no,a.answer_no,a.answer_content,a.answer_score,b.qnaire_no,b.answer_value from " + VersionInfo.TablePrefix + "tb_answer_model a " +
                                 "left join " + VersionInfo.TablePrefix + "tb_answers b on a.template_no = b.template_no and a.title_no = b.title_no and a.sub_title_no = b.sub_title_no ) a " +
                                 "left join " + VersionInfo.TablePrefix + "tb_sub_title c on a.template_no = c.template_no and a.title_no = c.title_no and a.sub_title_no = c.sub_title_no " +
                                 "where a.qnaire_no = " + this.QnaireNo.ToString() + (new ParamsConfQnaire().Version == QnaireVersion.Online ? " and instr(a.answer_value || ',', a.answer_no || ',') > 0" : " and instr(a.answer_value + ',', a.answer_no + ',') > 0") + " order by a.title_no, a.sub_title_no, a.answer_no";
                    dbc.SetCommand(sql);
                    tableAnswers = dbc.ExecuteQuery();
                }
                return tableAnswers;
            }
        }

        public int GetTotal(string sqlWhere)
        {
            // sqlWhere is appended right after the template condition, so it must be empty or
            // start with a space and a connector such as " and ...". The result is the number of
            // rows returned.
            string sql = "select b.qnaire_no from " + VersionInfo.TablePrefix + "tb_customer_info b where b.template_no=" + tm.TemplateNo + sqlWhere;
            dbc.SetCommand(sql);
            DataTable tbInfo = dbc.ExecuteQuery();
            return tbInfo.Rows.Count;
        }

        /// <summary>
        /// 保存回答
        /// </summary>
        /// <param name="result">回答列表</param>
        public void SaveAnswers(string[] result)
        {
            // The new number replaces qnaireNo, so SaveCustomerInfo and Score refer to these
            // answers afterwards.
            qnaireNo = GetNewQnaireNo(TM.TemplateNo);
            // Clears any rows that already carry this number before inserting, so answers are not
            // doubled.
            string sql = "delete from " + VersionInfo.TablePrefix + "tb_answers where template_no = " + tm.TemplateNo + " and qnaire_no = " + QnaireNo;
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
            for (int i = 0; i < result.Length; i++)
            {
                // Each entry has the form "title:subtitle value". For example, "3:2 1,4," becomes
                // title 3, sub-title 2 and answer_value "1,4,". Text after a second space is
                // dropped, and a missing colon or space throws.
                string[] answerParts = result[i].Split(' ');
                string[] questionNos = answerParts[0].Split(':');
                sql = "insert into " + VersionInfo.TablePrefix + "tb_answers(template_no, qnaire_no, title_no, sub_title_no, answer_value) values(" + tm.TemplateNo + "," + QnaireNo + "," + int.Parse(questionNos[0]) + "," + int.Parse(questionNos[1]) + ",'" + EscapeSql(answerParts[1]) + "')";
                dbc.SetCommand(sql);
                dbc.ExecuteUpdate();
            }
            tableAnswers = null;
        }

        /// <summary>
        /// 删除某一客户信息及回答记录
        /// </summary>
        public void DeleteCustomerInfo()
        {
            // Uses the qnaireNo field, so it acts on the number set by a constructor or by the
            // latest SaveAnswers.
            string sql = "delete from " + VersionInfo.TablePrefix + "tb_customer_info where template_no = " + tm.TemplateNo + " and qnaire_no = " + qnaireNo;
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
            sql = "delete from " + VersionInfo.TablePrefix + "tb_answers where template_no = " + tm.TemplateNo + " and qnaire_no = " + QnaireNo;
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
        }



        /// <summary>
        /// 保存客户信息
        /// </summary>
        /// <param name="custNo">客户编号</param>
        /// <param name="clientName">客户姓名</param>
        /// <param name="openDate">开户日期</param>
        /// <param name="email">邮箱</param>
        /// <param name="sex">性别号</param>
        /// <param name="tel">电话</param>
        public void SaveCustomerInfo(string branchCode, string custNo, string clientName, string openDate, string email, string sex, string tel)
        {
            // The old answers are found through the customer rows, so they go first.
            string sql = "delete from " + VersionInfo.TablePrefix + "tb_answers a where a.qnaire_no in (select qnaire_no from " + VersionInfo.TablePrefix + "tb_customer_info where cust_no = '" + EscapeSql(custNo.ToString()) + "' and template_no = " + tm.TemplateNo.ToString() + ")";
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
            // Removes every earlier customer row for this customer number under the template, so
            // one row per customer and template remains after the insert below.
            sql = "delete from " + VersionInfo.TablePrefix + "tb_customer_info where cust_no = '" + EscapeSql(custNo.ToString()) + "' and template_no = " + tm.TemplateNo.ToString();
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
            // Records the current qnaireNo with the Score computed from its stored answers, so
            // SaveAnswers must run first. make_date is today as yyyyMMdd and operator is the
            // logged-in user code. sex must parse as an integer; otherwise int.Parse throws after
            // the deletions above have already run.
            sql = "insert into " + VersionInfo.TablePrefix + "tb_customer_info(template_no," +
                                                                       "branch_code," +
                                                                       "qnaire_no," +
                                                                       "cust_no," +
                                                                       "client_name," +
                                                                       "client_type," +
                                                                       "open_date," +
                                                                       "sex," +
                                                                       "score," +
                                                                       "make_date," +
                                                                       "operator," +
                                                                       "email," +
                                                                       "tel) values(" +
                                                                       tm.TemplateNo.ToString() + ",'" +
                                                                       EscapeSql(branchCode) + "'," +
                                                                       qnaireNo.ToString() + ",'" +
                                                                       EscapeSql(custNo) + "','" +
                                                                       EscapeSql(clientName) + "','" +
                                                                       tm.ClientType + "','" +
                                                                       EscapeSql(openDate) + "'," +
                                                                       int.Parse(sex) + "," +
                                                                       Score + ",'" +
                                                                       DateTime.Now.ToString("yyyyMMdd") + "','" +
                                                                       ClientInfo.user_code + "','" +
                                                                       EscapeSql(email) + "','" +
                                                                       EscapeSql(tel) + "')";
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
        }

        public void SaveCustomerInfo(string custNo, string clientName, string sex)
        {
            // Inserts without removing earlier rows for the customer. The branch code comes from
            // Reg().GetRegInfo(), and client type, open date, operator, email and telephone are
            // stored as empty strings.
            string sql = "insert into " + VersionInfo.TablePrefix + "tb_customer_info(template_no," +
                                                                "branch_code," +
                                                                "qnaire_no," +
                                                                "cust_no," +
                                                                "client_name," +
                                                                "client_type," +
                                                                "open_date," +
                                                                "sex," +
                                                                "score," +
                                                                "make_date," +
                                                                "operator," +
                                                                "email," +
                                                                "tel) values(" +
                                                                tm.TemplateNo.ToString() + ",'" +
                                                                new Reg().GetRegInfo()["branch_code"].ToString() + "'," +
                                                                qnaireNo.ToString() + ",'" +
                                                                EscapeSql(custNo) + "','" +
                                                                EscapeSql(clientName) + "','',''," +
                                                                int.Parse(sex) + "," +
                                                                Score + ",'" +
                                                                DateTime.Now.ToString("yyyyMMdd") + "','','','')";
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
        }

        /// <summary>
        /// 得到问卷号
        /// </summary>
        private int GetNewQnaireNo(int templateNo)
        {
            string sql;
            // The Single version takes the highest qnaire_no in tb_customer_info for the template
            // plus one, starting at 1 when there is none. Other versions take the next value of a
            // sequence from dual.
            if (new ParamsConfQnaire().Version == QnaireVersion.Single)
            {
                // The maximum grows only once a customer row holds the number. So two SaveAnswers
                // calls without a SaveCustomerInfo between them get the same number.
                sql = "select iif(IsNull(max(qnaire_no) ),0, max(qnaire_no))+1 as max_no from tb_customer_info where template_no = " + templateNo;
                dbc.SetCommand(sql);
            }
            else
            {
                sql = "select " + VersionInfo.TablePrefix + "seq_customer_info.nextval as max_no from dual";
                dbc.SetCommand(sql);
            }
            return int.Parse(dbc.ExecuteQuery().Rows[0]["max_no"].ToString());
        }

        /// <summary>
        /// 得到回答信息数组
        /// </summary>
        public DataRow[] GetAnswers(int titleNo, int subTitleNo)
        {
            // Filters the cached TableAnswers in memory, loading it first if needed. A question
            // with no chosen answer gives an empty array.
            DataRow[] drs = this.TableAnswers.Select("title_no = " + titleNo + " and sub_title_no = " + subTitleNo);
            return drs;
        }

        public bool CheckExist(string custNo)
        {
            // Returns true when at least one customer row exists for this customer number under
            // the template.
            string sql = "select 1 from " + VersionInfo.TablePrefix + "tb_customer_info where cust_no = '" + EscapeSql(custNo.ToString()) + "' and template_no = " + tm.TemplateNo.ToString();
            dbc.SetCommand(sql);
            DataTable tb = dbc.ExecuteQuery();
            if (tb.Rows.Count > 0)
                return true;
            return false;
        }

        public void WriteLog(string custNo, bool isExist, string templateName)
        {
            // Writes to a fixed schema and table, using Oracle's sysdate and to_char for the date
            // and time. The message says modify or add depending on isExist, and it names the
            // customer number and the template.
            string sql = "insert into ksmanage.tb_op_log(op_date,op_time,user_code,subsystem_code,function_name,tablename,log) values(to_char(sysdate,'yyyyMMdd'),to_char(sysdate,'hh24:mi:ss'),'" + ClientInfo.user_code + "','90','问卷测评系统','evaluation.tb_customer_info','" + (isExist ? "修改客户号：" + EscapeSql(custNo) + "的问卷信息" : "添加新客户：" + EscapeSql(custNo) + "的问卷信息") + " 对应模板为：" + EscapeSql(templateName) + "')";
            dbc.SetCommand(sql);
            dbc.ExecuteUpdate();
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, it's becomes it''s. null is returned unchanged and concatenates as empty
            // text.
            return value == null ? value : value.Replace("'", "''");
        }


        

        #endregion
	}
}
