/*
 * Shows answer statistics for the questionnaires that match a SQL filter and exports them to a
 * Word file. SetParams stores the query and the filter. InitGroups then builds one QuestionGroup
 * per template title, plus one extra group set up without a title number, and all of them share
 * that filter. The export button gathers every question's statistic table through
 * GetTableStatistic and saves them with DocPrintQuestionnaire.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
	public partial class FrmStatistic : FrmQnaireBase
	{
		private QnaireQuery query;
        private Template tm;
        private string sqlWhere;
		public FrmStatistic()
		{
			InitializeComponent();
			flpanelGroup.Visible = false;
            this.Text += "风险承受能力统计信息";
            btnSave.Text = "导出";
            btnSave.Click += new EventHandler(btnPrint_Click);
		}

        public void SetParams(QnaireQuery query, string sqlWhere)
		{
            this.query = query;
            this.sqlWhere = sqlWhere;
            tm = query.Tmplate;
			// query, sqlWhere and tm must be assigned before this call, because each group is
			// built from them.
			InitGroups();
            int total = query.GetTotal(sqlWhere);
            // This appends to the text set in the designer, so a total of 120 gives "总计有120人回答问题".
            // A second SetParams call would append again.
            labelTotal.Text += total + "人回答问题";
		}

		protected override void InitGroups()
		{
			DataRowCollection drColl = tm.TableTitle.Rows;
			// The array has one slot more than there are titles. The last group gets only the
			// query and filter, and GetTableStatistic handles it separately.
			questionGroups = new QuestionGroup[drColl.Count + 1];
			for (int i = 0; i < drColl.Count; i++)
			{
				questionGroups[i] = new QuestionGroup();
                questionGroups[i].SetParams(query, int.Parse(tm.TableTitle.Rows[i]["title_no"].ToString()), sqlWhere);
			}
            questionGroups[drColl.Count] = new QuestionGroup();
            questionGroups[drColl.Count].SetParams(query, sqlWhere);
			groupContainers = questionGroups;
			InitQnire();
		}

        private void btnPrint_Click(object sender, EventArgs e)
        {
            saveFileDialogAdvice.Filter = "Word 文档|*.doc";
            if (saveFileDialogAdvice.ShowDialog().Equals(DialogResult.OK))
            {
                using (Fenbevel.Doc.DocPrintQuestionnaire doc = new Fenbevel.Doc.DocPrintQuestionnaire(saveFileDialogAdvice.FileName, "投资者风险承受能力统计"))
                {
                    try
                    {
                        doc.SetStatisticParams(GetTableStatistic());
                        doc.Save();
                        ClientInfo.ShowInfo("保存成功！");
                    }
                    catch (Exception ex)
                    {
                        ClientInfo.ShowError(ex);
                    }
                }
            }
        }

        private DataTable[] GetTableStatistic()
        {
            ArrayList tableArray = new ArrayList();
            DataTable dt = new DataTable();
            dt.Columns.Add("HeaderText");
            dt.Columns.Add("HeaderCount");
            // The first exported table holds only the label text, so the document opens with the
            // total count.
            dt.Rows.Add(new object[] { labelTotal.Text, -1 });
            tableArray.Add(dt);
            // Every title group adds all of its question tables in order, while the last group
            // adds only its first question. For example, two titles with 3 and 4 questions give 1
            // + 7 + 1 = 9 tables.
            for (int i = 0; i < questionGroups.Length - 1; i++)
            {
                for (int j = 0; j < questionGroups[i].Questions.Count; j++)
                {
                    Question question = (Question)questionGroups[i].Questions[j];
                    tableArray.Add(question.tableStatistic);
                }
            }
            Question q = (Question)(questionGroups[questionGroups.Length - 1].Questions[0]);
            tableArray.Add(q.tableStatistic);
            DataTable[] dtArray = new DataTable[tableArray.Count];
            for (int i = 0; i < tableArray.Count; i++)
            {
                dtArray[i] = (DataTable)tableArray[i];
            }
            return dtArray;
        }
	}
}
