using System.Data;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 测评建议：按问卷得分取建议，行为 [文字, 样式]
    /// </summary>
    public class Advice
    {
        private readonly DataTable[] tableAdviceResult;

        public Advice(Qnaire qnaire)
        {
            DataRow customer = new QnaireQuery(qnaire.TM).GetCustomerInfo(qnaire.QnaireNo);
            int score = qnaire.Score;
            string[] advice = qnaire.GetAdvice();

            DataTable info = NewTable();
            info.Rows.Add("客户：" + (customer == null ? "" : customer["client_name"].ToString()), "1");
            info.Rows.Add("测评得分：" + score + "分", "1");

            DataTable result = NewTable();
            result.Rows.Add("测评结果：" + advice[0], "0");
            result.Rows.Add(advice[1], "8");
            result.Rows.Add("本测评结果仅供参考。", "9");

            tableAdviceResult = new DataTable[] { info, result };
        }

        private static DataTable NewTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("text");
            table.Columns.Add("style");
            return table;
        }

        public DataTable[] TableAdviceResult
        {
            get { return tableAdviceResult; }
        }
    }
}
