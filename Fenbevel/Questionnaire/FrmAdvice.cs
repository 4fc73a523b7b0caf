/*
 * Displays a questionnaire's risk-tolerance advice and exports it to a Word file. A SetParams
 * overload must run first. It builds an Advice from a Qnaire and hands its result tables to the
 * QuestionInfo control. The export button later copies those tables, adds signature lines and
 * saves them through DocPrintQuestionnaire.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
	public partial class FrmAdvice : Form
	{
		Advice advice;

		public FrmAdvice()
		{
			InitializeComponent();
		}

		public void SetParams(string qnaire_no)
		{
            Qnaire qnaire = new Qnaire(int.Parse(qnaire_no));
			advice = new Advice(qnaire);
			questionInfo.SetParams(advice.TableAdviceResult);
		}

        public void SetParams(Qnaire qnaire)
        {
            advice = new Advice(qnaire);
            questionInfo.SetParams(advice.TableAdviceResult);
        }

		private void btnPrint_Click(object sender, EventArgs e)
		{
            saveFileDialogAdvice.Filter = "Word 文档|*.doc";
            if (saveFileDialogAdvice.ShowDialog().Equals(DialogResult.OK))
            {
                using (Fenbevel.Doc.DocPrintQuestionnaire doc = new Fenbevel.Doc.DocPrintQuestionnaire(saveFileDialogAdvice.FileName, "风险承受能力测评结果"))
                {
                    try
                    {
                        // Working on copies keeps the signature rows out of the tables that the
                        // QuestionInfo control shows. Before SetParams, advice is null, and the
                        // catch below reports the resulting error.
                        DataTable[] myTableAdviceResult = new DataTable[advice.TableAdviceResult.Length];
                        for (int i = 0; i < myTableAdviceResult.Length; i++)
                        {
                            myTableAdviceResult[i] = advice.TableAdviceResult[i].Copy();
                        }
                        // Blank, signature, blank and date rows are added to the last table, each
                        // with 8 in its second column.
                        myTableAdviceResult[myTableAdviceResult.Length - 1].Rows.Add(new object[] { "", 8 });
                        myTableAdviceResult[myTableAdviceResult.Length - 1].Rows.Add(new object[] { "签名：______________________", 8 });
                        myTableAdviceResult[myTableAdviceResult.Length - 1].Rows.Add(new object[] { "", 8 });
                        myTableAdviceResult[myTableAdviceResult.Length - 1].Rows.Add(new object[] { "日期：________年____月____日", 8 });
                        doc.SetAdviceParams(myTableAdviceResult);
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

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
