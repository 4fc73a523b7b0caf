/*
 * Runs the database queries behind the questionnaire screens: customer lists, per-answer counts,
 * totals per advice score band, and a questionnaire's score. Each instance is bound to one
 * Template and keeps one DBConnect. Every method uses that connection by calling SetCommand, then
 * optionally AddParameterIn, then ExecuteQuery or ExecuteUpdate, so calls on one instance must not
 * interleave. Most filters arrive as raw SQL text (sqlWhere) and are appended to the statement
 * unchanged. Two static lookup tables for sex and client type are built on first use and shared by
 * all instances.
 */
using System;
using System.Data;
using Fenbevel.Data;
using Fenbevel.Services;
using Fenbevel.Common;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// Binds the query methods to one Template. Its TemplateNo filters most queries, and its
    /// TableAdvice supplies the score bands.
    /// </summary>
    public class QnaireQuery
    {
        private Template tmplate;

        public Template Tmplate
        {
            get { return tmplate; }
        }
        /// <summary>
        /// These tables stay null until the matching View property first builds them. After that,
        /// every caller shares the same instance.
        /// </summary>
        static DataTable tableSex = null;
        static DataTable tableClientType = null;
        DBConnect dbc = null;
        public QnaireQuery(Template tmplate)
        {
            dbc = new VersionInfo().DBC;
            this.tmplate = tmplate;
        }

        /// <summary>
        /// Static, so it opens its own connection rather than using an instance's. The returned row
        /// holds only template_no, and the method throws when no customer record has that
        /// questionnaire number.
        /// </summary>
        public static DataRow GetQnaireInfo(int qnaireNo)
        {
            DBConnect conn = new VersionInfo().DBC;
            bool isOracle = conn.GetDataBaseType() == DataBaseType.Oracle;
            string strSql = "select template_no from " + VersionInfo.TablePrefix + "tb_customer_info where qnaire_no = " + qnaireNo;
            conn.SetCommand(strSql);
            DataTable table = conn.ExecuteQuery();
            if (table.Rows.Count == 0)
                throw new Exception("未找到相关记录！");
            return table.Rows[0];
        }

        /// <summary>
        /// sqlWhere is appended after "where 1=1" and must begin with "and". On Oracle an empty
        /// client name is replaced by coalesce; otherwise iif replaces it, and sex is cast to text
        /// in both branches. The advice join matches the band whose lower_limit..upper_limit range
        /// contains the score. A score outside every band gets a null advice_name, and overlapping
        /// bands would repeat the customer row.
        /// </summary>
        public DataTable GetCustomersInfo(string sqlWhere)
        {
            bool isOracle = dbc.GetDataBaseType() == DataBaseType.Oracle;
            string strSql = "select b.open_date,b.template_no,b.branch_code,d.branch_name,b.qnaire_no,b.cust_no,b.client_name,b.sex,b.score,b.advice_name,b.make_date,b.tel,b.email,b.client_type,b.operator " +
                " from (select a.open_date,a.template_no,a.branch_code,a.qnaire_no,a.cust_no, "+ (isOracle ? "coalesce(a.client_name, '匿名')" : "iif(a.client_name='', '匿名',a.client_name)") +" as client_name, "+ (isOracle ? "to_char(a.sex)" : "cstr(a.sex)") + " as sex,a.score,c.advice_name,a.make_date,a.tel,a.email,a.client_type,a.operator from " 
               +VersionInfo.TablePrefix + "tb_customer_info a left join " 
               + VersionInfo.TablePrefix + "tb_advice c on a.template_no = c.template_no and (a.score between c.lower_limit and c.upper_limit)) b "+(isOracle?" left join params.tb_branch d":" left join tb_reg d ")+" on b.branch_code = d.branch_code where 1=1 " + sqlWhere;
            dbc.SetCommand(strSql);
            return dbc.ExecuteQuery();
        }

        public DataRow GetCustomerInfo(int qnaireNo)
        {
            // Reuses the customer-list query with a one-questionnaire filter. It returns null
            // instead of throwing when nothing matches.
            DataTable table = GetCustomersInfo("and qnaire_no = " + qnaireNo);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// Returns one count per entry of itemNames, in the same order. sqlWhere is concatenated
        /// straight after the sub_title_no value, so it must start with a space.
        /// </summary>
        public string[] GetCount(int title_no, int sub_title_no, string[] itemNames, string sqlWhere)
        {
            string strSql = "select count(a.qnaire_no) as count_alias,a.title_no,a.sub_title_no,a.answer_value from " +
                VersionInfo.TablePrefix + "tb_answers a inner join " +
                VersionInfo.TablePrefix + "tb_customer_info b on a.template_no=b.template_no and a.qnaire_no = b.qnaire_no where a.template_no=" + Tmplate.TemplateNo +
                " and a.title_no=" + title_no + " and a.sub_title_no = " + sub_title_no + sqlWhere + " group by title_no,sub_title_no,answer_value";
            dbc.SetCommand(strSql);
            DataTable table=dbc.ExecuteQuery();
            string []countNum=new string[itemNames.Length];
            for (int i = 0; i < countNum.Length; i++)
            {
                // Stored answers end with a comma, so item "A" matches the value "A,". For
                // example, with itemNames {"A","B"} and a group of 5 rows for "A,", the result is
                // {"5","0"}.
                DataRow[] rows = table.Select("answer_value = '" + itemNames[i] + ",'");
                countNum[i] =rows.Length==0? "0":rows[0]["count_alias"].ToString();
            }
            return countNum;
        }

        /// <summary>
        /// Counts the rows on the client side, so every matching qnaire_no is fetched just to be
        /// counted.
        /// </summary>
        public int GetTotal(string sqlWhere)
        {
            string strSql = "select b.qnaire_no from " +
                VersionInfo.TablePrefix + "tb_customer_info b where b.template_no=" + Tmplate.TemplateNo + sqlWhere;
            dbc.SetCommand(strSql);
            DataTable table = dbc.ExecuteQuery();
            return table.Rows.Count;
        }

        /// <summary>
        /// Runs one count query per advice band, and the result array follows TableAdvice row
        /// order. For example, bands 0–59 and 60–100 give two queries and two counts.
        /// </summary>
        public string[] GetTotalCount(string sqlWhere)
        {
            int countAdvice = Tmplate.TableAdvice.Rows.Count;
            string strSql = "select count(b.qnaire_no) as count_alias from " +
                VersionInfo.TablePrefix + "tb_customer_info b where b.template_no=" + Tmplate.TemplateNo + sqlWhere;
            string[] countNum = new string[countAdvice];
            for (int i = 0; i < countAdvice; i++)
            {
                dbc.SetCommand(strSql + "  and score between " + Tmplate.TableAdvice.Rows[i]["lower_limit"].ToString() + " and " + Tmplate.TableAdvice.Rows[i]["upper_limit"].ToString());
                countNum[i] = dbc.ExecuteQuery().Rows[0]["count_alias"].ToString();
            }
            return countNum;
        }

        /// <summary>
        /// The first row has empty value and text, so a bound list can show "no selection". Value
        /// "0" is shown as male and "1" as female.
        /// </summary>
        public static DataView ViewSex
        {
            get
            {
                if (tableSex == null)
                {
                    tableSex = new DataTable();
                    tableSex.Columns.Add("value");
                    tableSex.Columns.Add("text");
                    tableSex.Rows.Add("", "");
                    tableSex.Rows.Add("0", "男");
                    tableSex.Rows.Add("1", "女");
                }
                return tableSex.DefaultView;
            }
        }

        public static DataView ViewClientType
        {
            get
            {
                if (tableClientType == null)
                {
                    tableClientType = new DataTable();
                    tableClientType.Columns.Add("value");
                    tableClientType.Columns.Add("text");
                    // Here the empty value is labelled "all", which serves as the no-filter
                    // choice.
                    tableClientType.Rows.Add("", "全部");
                    tableClientType.Rows.Add("0", "个人");
                    tableClientType.Rows.Add("1", "机构");
                }
                return tableClientType.DefaultView;
            }
        }
        /// <summary>
        /// 计算分数
        /// </summary>
        public int GetScore(int QnaireNo)
        {
            // Sums answer_score for every model answer of the same title and sub-title whose
            // answer_no appears inside the stored answer_value (instr > 0). For example, a stored
            // "A,C," with A worth 2 and C worth 3 gives 5.
            int score=0;
            string strSql = "select sum(a.answer_score) from (select title_no,sub_title_no,answer_no,answer_score from " + VersionInfo.TablePrefix + "tb_answer_model where template_no = " + Tmplate.TemplateNo + ") a inner join " +
                "(select qnaire_no,title_no,sub_title_no,answer_value from " + VersionInfo.TablePrefix + "tb_answers where template_no = " + Tmplate.TemplateNo + ") b on a.title_no = b.title_no and a.sub_title_no = b.sub_title_no " +
                "where instr(b.answer_value,a.answer_no) > 0 and b.qnaire_no = :qnaire_no";
            dbc.SetCommand(strSql);
            dbc.AddParameterIn("qnaire_no", QnaireNo, System.Data.SqlDbType.Int);
            DataTable table = dbc.ExecuteQuery();
            if (table.Rows.Count > 0)
                score = table.Rows[0][0].ToString() == "" ? 0 : int.Parse(table.Rows[0][0].ToString());
            return score;
        }
    }
}
