/*
 * Covers the questionnaire screens for template type QA against the database. It builds and
 * deletes templates, enters advice ranges in a grid, fills and saves questionnaires, shows and
 * exports advice and statistics, and checks registration and the data-layer calls. Private
 * controls are reached through Ui.Get, and follow-up dialogs are answered by handlers passed to
 * Ui.Answering, mostly from Name. SaveQuestionnaire is the shared setup: it answers every question
 * with its first option, so FirstOptionScore gives the score such a saved questionnaire should
 * have. Unique suffixes keep names and customer numbers distinct between runs that share one
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fenbevel.Data;
using Fenbevel.Questionnaire;
using Xunit;

namespace Fenbevel.Tests
{
    /// <summary>
    /// The questionnaire part, template type QA, against its database.
    /// </summary>
    public class QnaireTests : UiTest
    {
        /// <summary>
        /// Eight hex characters of a new GUID appended to the prefix.
        /// </summary>
        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Builds a dialog handler for Ui.Answering that types the name into txtName and submits,
        /// as the add and modify dialogs expect.
        /// </summary>
        static Action<Form> Name(string name)
        {
            return g => { Ui.Get<TextBox>(g, "txtName").Text = name; Ui.Click(g, "btnSubmit"); };
        }

        /// <summary>
        /// Flattens the questions of all groups in group order. Position plus one is the question
        /// number that save messages cite; the last question's number equals the count.
        /// </summary>
        static List<Question> Questions(Form f)
        {
            return Ui.Get<QuestionGroup[]>(f, "questionGroups").SelectMany(g => g.Questions.Cast<Question>()).ToList();
        }

        /// <summary>
        /// Calls the protected Control.OnClick through reflection on the option control, raising
        /// its Click as a user click would. Clicking an already chosen option clears it again.
        /// </summary>
        static void Choose(Question q, int option)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Ui.Get<Control[]>(q, "options")[option], new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Answers every question with its first option and saves for a customer; returns its questionnaire number.
        /// </summary>
        static int SaveQuestionnaire(string custNo, bool anonymous)
        {
            FrmQnaireSingleNew f = new FrmQnaireSingleNew();
            // A questionnaire for type QA, as opposed to one opened from a saved Qnaire.
            f.SetParams("QA");
            f.Show();
            Questions(f).ForEach(q => Choose(q, 0));
            Ui.Get<CheckBox>(f, "cbxAnonymous").Checked = anonymous;
            Ui.Get<TextBox>(f, "txtCustNo").Text = custNo;
            // The client name is left empty when anonymous.
            Ui.Get<TextBox>(f, "txtClientName").Text = anonymous ? "" : "王小明";
            // This radio value is what the database stores in the customer's sex column, checked
            // as 1 in a later test.
            Ui.Get<UCRadioGroup>(f, "ucRadioGroup1").Value = "1";
            // A successful save shows no box and opens an FrmAdvice, which is closed here.
            Assert.Empty(Ui.Answering(() => Ui.Click(f, "btnSave")));
            FrmAdvice advice = Application.OpenForms.OfType<FrmAdvice>().Last();
            advice.Close();
            f.Close();
            // The number is read from the form's qnaire field after closing, so the save must have
            // set it.
            return Ui.Get<Qnaire>(f, "qnaire").QnaireNo;
        }

        /// <summary>
        /// Sums the answer_score of option 0 over every sub-title row. For example, first options
        /// scored 1 and 2 on two questions give 3.
        /// </summary>
        static int FirstOptionScore(Template tm)
        {
            return tm.TableSubTitle.Rows.Cast<DataRow>().Sum(s => (int)tm.GetAnswerModel((int)s["title_no"], (int)s["sub_title_no"])[0]["answer_score"]);
        }

        [Fact]
        public void TemplateIsBuiltWithGroupsQuestionsAndScoredOptionsSavedUploadedAndDeleted()
        {
            FrmQnaireTemplate f = new FrmQnaireTemplate();
            f.SetParams("QA");
            f.Show();
            ComboBox templates = Ui.Get<ComboBox>(f, "cmbTemplateNo");
            TabControl tabs = Ui.Get<TabControl>(f, "tabCtrlQuestions");
            // Template 1 is preselected, with its two groups as tabs.
            Assert.Equal(1, templates.SelectedValue);
            Assert.Equal(new[] { "基本情况", "投资经验" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

            string name = Unique("模板");
            // A new template becomes the selection and starts with no groups.
            Ui.Answering(() => Ui.Click(f, "btnAddTemplate"), DialogResult.OK, Name(name));
            int no = (int)templates.SelectedValue;
            Assert.Equal(0, tabs.TabPages.Count);
            Ui.Answering(() => Ui.Click(f, "btnAddGroup"), DialogResult.OK, Name("风险偏好"));
            tabs.SelectedIndex = 0;
            string prefilled = null;
            // The modify dialog opens prefilled with the group's current name before it is
            // renamed.
            Ui.Answering(() => Ui.Click(f, "btnModifyGroup"), DialogResult.OK, g => { prefilled = Ui.Get<TextBox>(g, "txtName").Text; Name("风险偏好调查")(g); });
            Assert.Equal("风险偏好", prefilled);
            Assert.Equal("风险偏好调查", tabs.TabPages[0].Text);

            QuestionGroup group = tabs.TabPages[0].Controls.OfType<QuestionGroup>().Single();
            FrmAddQuestion blank = new FrmAddQuestion();
            blank.Show();
            // An empty name shows a box, and DialogResult stays None, so the dialog does not
            // close.
            Assert.Equal("名称不能为空！", Ui.Box(() => Ui.Click(blank, "btnSubmit")));
            Assert.Equal(DialogResult.None, blank.DialogResult);
            blank.Close();
            Ui.Answering(() => Ui.Click(group, "btnAdd"), DialogResult.OK, Name("您能承受的最大亏损？"));
            Question q = Ui.Get<FlowLayoutPanel>(group, "panelMain").Controls.OfType<Question>().Single();
            // Two options are added with scores 1 and 5.
            foreach (var option in new[] { Tuple.Create("10%以内", 1), Tuple.Create("30%以上", 5) })
            {
                Ui.Get<TextBox>(q, "txtAnswer").Text = option.Item1;
                Ui.Get<NumericUpDown>(q, "numScore").Value = option.Item2;
                Ui.Click(q, "btnAddAnswer");
            }
            Ui.Answering(() => Ui.Click(group, "btnAdd"), DialogResult.OK, Name("多余的问题"));
            Question extra = Ui.Get<FlowLayoutPanel>(group, "panelMain").Controls.OfType<Question>().Last();
            // Clicking the question makes it current, so the group's modify and delete act on it
            // and not on q.
            Ui.Call(extra, "Question_Click", extra, EventArgs.Empty);
            string question = null;
            Ui.Answering(() => Ui.Click(group, "btnModify"), DialogResult.OK, g => { question = Ui.Get<TextBox>(g, "txtName").Text; Name("改名的问题")(g); });
            Assert.Equal("多余的问题", question);
            Assert.Equal("改名的问题", extra.SubTitle);
            Ui.Click(group, "btnDelete");
            Assert.Single(Ui.Get<FlowLayoutPanel>(group, "panelMain").Controls.OfType<Question>());
            Ui.Answering(() => Ui.Click(f, "btnAddGroup"), DialogResult.OK, Name("临时组"));
            // The second tab is the temporary group; deleting it leaves the renamed one.
            tabs.SelectedIndex = 1;
            Ui.Click(f, "btnDeleteGroup");
            Assert.Single(tabs.TabPages);

            // The second option becomes 50% or more with score 8, and the first is then deleted.
            // The survivor keeps answer number 2, shown as number, text and score in points;
            // numbers are not closed up after a delete.
            Choose(q, 1);
            Ui.Get<TextBox>(q, "txtAnswer").Text = "50%以上";
            Ui.Get<NumericUpDown>(q, "numScore").Value = 8;
            Ui.Click(q, "btnModifyAnswer");
            Choose(q, 0);
            Ui.Click(q, "btnDeleteAnswer");
            Assert.Equal(new[] { "2、50%以上  (8分)" }, Ui.Get<Control[]>(q, "options").Select(c => c.Text));
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));

            // Reloads from the database. GetSubTitle and GetAnswerModel take zero-based group and
            // question indexes.
            Template saved = new Template(no);
            Assert.Equal("风险偏好调查", saved.TableTitle.Rows.Cast<DataRow>().Single()["title_name"]);
            Assert.Single(saved.TableSubTitle.Rows);
            Assert.Equal("您能承受的最大亏损？", saved.GetSubTitle(0, 0)["sub_title_name"]);
            Assert.Equal(new object[] { "2", "50%以上", 8 }, saved.GetAnswerModel(0, 0).Select(r => new[] { r["answer_no"], r["answer_content"], r["answer_score"] }).Single());

            Ui.Answering(() => Ui.Click(f, "btnAddGroup"), DialogResult.OK, Name("未保存的组"));
            // Switching templates with unsaved changes asks to save. Answering No switches anyway:
            // template 1's two tabs show, and the new template still has only one saved group.
            Assert.Equal("模板已更改，是否保存?", Ui.Box(() => templates.SelectedValue = 1, DialogResult.No));
            Assert.Equal(2, tabs.TabPages.Count);
            Assert.Single(new Template(no).TableTitle.Rows);

            templates.SelectedValue = no;
            string file = Path.Combine(Ui.Dir, Unique("模板文件") + ".doc");
            File.WriteAllBytes(file, new byte[] { 9, 8, 7 });
            // Uploading attaches the file to the selected template. GetTemplate returns its name
            // and bytes as elements 0 and 1.
            Assert.Equal("上传成功！", Ui.Box(() => Ui.Click(f, "btnUpload"), DialogResult.OK, Ui.PickFile(file)));
            object[] downloaded = new Template(no).GetTemplate();
            Assert.Equal(Path.GetFileName(file), downloaded[0]);
            Assert.Equal(new byte[] { 9, 8, 7 }, downloaded[1]);

            // Deletes the selected template. Collected texts that begin with the confirmation
            // prompt map to empty, and others are cut at the first '|'. A successful delete gives
            // an empty string and then the success message.
            Func<IEnumerable<string>> delete = () => Ui.Answering(() => Ui.Click(f, "btnDeleteTemplate")).Select(t => t.StartsWith("确定") ? "" : t.Split('|')[0]);
            Assert.Equal(new[] { "", "删除成功！" }, delete());
            Assert.False(new Template("QA").CheckExist(no.ToString()));

            // Another client type: deleting the first of two templates loads the other, still unsaved, which saves later;
            // deleting the only one, after an upload, leaves no template and no groups.
            Ui.Get<ComboBox>(f, "cmbClientType").SelectedValue = "3";
            Ui.Answering(() => Ui.Click(f, "btnAddTemplate"), DialogResult.OK, Name(Unique("机构模板")));
            int first = (int)templates.SelectedValue;
            Ui.Answering(() => Ui.Click(f, "btnAddGroup"), DialogResult.OK, Name("机构情况"));
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            Ui.Answering(() => Ui.Click(f, "btnAddTemplate"), DialogResult.OK, Name(Unique("机构模板")));
            int second = (int)templates.SelectedValue;
            templates.SelectedValue = first;
            Assert.Single(tabs.TabPages);
            // Deleting the saved first template selects the unsaved second one, which shows no
            // groups but can still be saved.
            Assert.Equal(new[] { "", "删除成功！" }, delete());
            Assert.Equal(second, templates.SelectedValue);
            Assert.Empty(tabs.TabPages);
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            Assert.True(new Template("QA").CheckExist(second.ToString()));
            Assert.Equal("上传成功！", Ui.Box(() => Ui.Click(f, "btnUpload"), DialogResult.OK, Ui.PickFile(file)));
            Assert.Equal(new[] { "", "删除成功！" }, delete());
            // With no template left the combo has no selection.
            Assert.Equal(-1, templates.SelectedIndex);
            Assert.False(new Template("QA").CheckExist(second.ToString()));
            f.Close();
        }

        /// <summary>
        /// Types text into the grid's current cell and presses key, as the grid processes it.
        /// </summary>
        static void Type(DataGridView dgv, string text, Keys key)
        {
            // Starts editing when needed, puts the text in the editing control, and marks the cell
            // dirty so the grid commits it. The key then goes through ProcessDialogKey as the
            // keyboard would send it; Tab moves to the next cell.
            if (!dgv.IsCurrentCellInEditMode) dgv.BeginEdit(true);
            dgv.EditingControl.Text = text;
            dgv.NotifyCurrentCellDirty(true);
            Ui.Call(dgv, "ProcessDialogKey", key);
        }

        [Fact]
        public void AdviceRangesTypedIntoTheGridRefuseNonNumbersAreNumberedChangedDeletedAndSaved()
        {
            FrmQnaireAdvice f = new FrmQnaireAdvice();
            f.SetParams("QA");
            f.Show();
            Ui.Get<ComboBox>(f, "cmbTemplateNo").SelectedValue = 1;
            DataGridView dgv = Ui.Get<DataGridView>(f, "dgvAdvice");
            string first = Unique("激进"), second = Unique("进取"), changed = Unique("建议");
            dgv.Focus();
            // Typing starts in the new row's name cell.
            dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells["advice_name"];
            Type(dgv, first, Keys.Tab);
            // A non-number in the lower limit shows a box, and the current cell stays on that
            // column.
            Assert.Equal("请输入数值！", Ui.Box(() => Type(dgv, "abc", Keys.Tab)));
            Assert.Equal("lower_limit", dgv.CurrentCell.OwningColumn.Name);
            // Cells go name, lower limit, upper limit, content. Tab after the content moves to the
            // next row's name; Enter commits the last row.
            Type(dgv, "101", Keys.Tab);
            Type(dgv, "102", Keys.Tab);
            Type(dgv, "可投资高风险产品。", Keys.Tab);
            Type(dgv, second, Keys.Tab);
            Type(dgv, "103", Keys.Tab);
            Type(dgv, "110", Keys.Tab);
            Type(dgv, "可投资高风险产品。", Keys.Enter);
            // advice_no is a long; this existing row's number identifies it after saving.
            long kept = (long)dgv.Rows[0].Cells["advice_no"].Value;
            dgv.CurrentCell = dgv.Rows[0].Cells["advice_content"];
            Type(dgv, changed, Keys.Enter);
            // Selecting the row named first and pressing delete removes it before the save.
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["advice_name"].Value == first);
            dgv.CurrentCell = row.Cells["advice_name"];
            row.Selected = true;
            Ui.Click(f, "btnDelete");
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));

            DataRow[] saved = new Template(1).TableAdvice.Rows.Cast<DataRow>().ToArray();
            Assert.DoesNotContain(saved, r => (string)r["advice_name"] == first);
            DataRow added = saved.Single(r => (string)r["advice_name"] == second);
            // Limits are stored as longs, 103 and 110 here.
            Assert.Equal(new object[] { 103L, 110L }, new[] { added["lower_limit"], added["upper_limit"] });
            // The added range gets the highest advice_no of all saved rows.
            Assert.Equal(saved.Max(r => (long)r["advice_no"]), added["advice_no"]);
            Assert.Equal(changed, saved.Single(r => (long)r["advice_no"] == kept)["advice_content"]);

            // The saved last range is deleted while it holds the current cell, then the user goes on to 保存.
            row = dgv.Rows[dgv.NewRowIndex - 1];
            dgv.CurrentCell = row.Cells["lower_limit"];
            row.Selected = true;
            Ui.Click(f, "btnDelete");
            // Focus moves to the save button first, taking it off the deleted row's cell before
            // saving.
            Ui.Get<Button>(f, "btnSave").Focus();
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave")));
            f.Close();
            Assert.DoesNotContain(new Template(1).TableAdvice.Rows.Cast<DataRow>(), r => (string)r["advice_name"] == second);
        }

        [Fact]
        public void QuestionnaireReportsAMissingAnswerByNumberThenSavesAndShowsItsAdvice()
        {
            FrmQnaireSingleNew f = new FrmQnaireSingleNew();
            f.SetParams("QA");
            f.Show();
            List<Question> questions = Questions(f);
            questions.ForEach(q => Choose(q, 0));
            // Choosing the last question's option a second time clears it, and its Result then
            // ends with a space.
            Choose(questions[questions.Count - 1], 0);
            Assert.EndsWith(" ", questions[questions.Count - 1].Result);
            string custNo = Unique("C");
            Ui.Get<TextBox>(f, "txtCustNo").Text = custNo;
            Ui.Get<TextBox>(f, "txtClientName").Text = "王小明";
            Ui.Get<UCRadioGroup>(f, "ucRadioGroup1").Value = "1";
            // Save names the unanswered question by number; here that is the last one.
            Assert.Equal("请确认第" + questions.Count + "题是否已填写！", Ui.Box(() => Ui.Click(f, "btnSave")));

            Choose(questions[questions.Count - 1], 0);
            Assert.Empty(Ui.Answering(() => Ui.Click(f, "btnSave")));
            FrmAdvice shown = Application.OpenForms.OfType<FrmAdvice>().Last();
            shown.Close();
            f.Close();

            Template tm = new Template("QA");
            // The saved customer is looked up by the unique customer number.
            DataRow customer = new QnaireQuery(tm).GetCustomersInfo(" and b.cust_no = '" + custNo + "'").Rows.Cast<DataRow>().Single();
            Assert.Equal("王小明", customer["client_name"]);
            DBConnect dbc = new VersionInfo().DBC;
            // The radio value is checked straight in the customer table.
            dbc.SetCommand("select sex from evaluation.tb_customer_info where cust_no = :cust");
            dbc.AddParameterIn("cust", custNo, SqlDbType.NVarChar);
            Assert.Equal("1", dbc.ExecuteQuery().Rows[0][0]);
            int score = FirstOptionScore(tm);
            Assert.Equal(score, Convert.ToInt32(customer["score"]));
            // The stored advice is the range holding the score. For example, a score of 7 matches
            // a row with lower_limit 5 and upper_limit 10.
            Assert.Equal(tm.TableAdvice.Select("lower_limit <= " + score + " and upper_limit >= " + score)[0]["advice_name"], customer["advice_name"]);

            // An anonymous save has no customer number, and its advice shows the customer as
            // anonymous.
            int anonymous = SaveQuestionnaire("", true);
            FrmAdvice advice = new FrmAdvice();
            advice.SetParams(anonymous.ToString());
            Assert.Equal("客户：匿名", Ui.Get<Advice>(advice, "advice").TableAdviceResult[0].Rows[0][0]);
            advice.Close();
        }

        [Fact]
        public void SavedQuestionnaireOpensWithItsAnswersKeepsThemWhenAnEditIsRefusedAndItsAdviceExportsToWord()
        {
            string custNo = Unique("E");
            int no = SaveQuestionnaire(custNo, false);
            Qnaire qnaire = new Qnaire(no);
            FrmQnaireSingleNew f = new FrmQnaireSingleNew();
            // Opened from a saved Qnaire, the form reloads the answers and makes the customer
            // number read-only.
            f.SetParams(qnaire);
            Assert.Equal(custNo, Ui.Get<TextBox>(f, "txtCustNo").Text);
            Assert.True(Ui.Get<TextBox>(f, "txtCustNo").ReadOnly);
            Assert.All(Questions(f), q => Assert.EndsWith(" 1,", q.Result));
            f.Show();
            // Toggling anonymous on and off restores the saved customer number.
            Ui.Get<CheckBox>(f, "cbxAnonymous").Checked = true;
            Ui.Get<CheckBox>(f, "cbxAnonymous").Checked = false;
            Assert.Equal(custNo, Ui.Get<TextBox>(f, "txtCustNo").Text);
            Ui.Get<TextBox>(f, "txtClientName").Text = "王小明";
            // Clearing question 1 refuses the save. The stored questionnaire still exists with one
            // answer per question.
            Choose(Questions(f)[0], 0);
            Assert.Equal("请确认第1题是否已填写！", Ui.Box(() => Ui.Click(f, "btnSave")));
            Assert.True(qnaire.CheckExist(custNo));
            Assert.Equal(Questions(f).Count, new Qnaire(no).TableAnswers.Rows.Count);
            f.Close();

            FrmAdvice advice = new FrmAdvice();
            advice.SetParams(no.ToString());
            advice.Show();
            string[] expected = qnaire.GetAdvice();
            Assert.Equal("测评结果：" + expected[0], Ui.Get<Advice>(advice, "advice").TableAdviceResult[1].Rows[0][0]);
            Assert.Contains("测评得分：" + qnaire.Score + "分", Ui.Get<Advice>(advice, "advice").TableAdviceResult[0].Rows.Cast<DataRow>().Select(r => r[0]));
            string doc = Path.Combine(Ui.Dir, Unique("建议") + ".doc");
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(advice, "btnPrint"), DialogResult.OK, Ui.PickFile(doc)));
            string rtf = File.ReadAllText(doc);
            Assert.StartsWith(@"{\rtf1", rtf);
            Assert.Contains(string.Concat(expected[0].Select(c => @"\u" + (short)c + "?")), rtf);
            Assert.Contains("____", rtf);
        }

        [Fact]
        public void StatisticsShowRespondentsOptionSharesAndAdviceDistributionAndExport()
        {
            SaveQuestionnaire(Unique("S"), false);
            Template tm = new Template("QA");
            QnaireQuery query = new QnaireQuery(tm);
            // The respondent total is read before the form opens, after this test's own save, so
            // the label must match it.
            int total = query.GetTotal("");
            FrmStatistic f = new FrmStatistic();
            f.SetParams(query, "");
            f.Show();
            Assert.Equal("总计有" + total + "人回答问题", Ui.Get<Label>(f, "labelTotal").Text);
            QuestionGroup[] groups = Ui.Get<QuestionGroup[]>(f, "questionGroups");
            DataTable first = ((Question)groups[0].Questions[0]).tableStatistic;
            string[] counts = query.GetCount(0, 0, tm.GetAnswerModel(0, 0).Select(r => r["answer_no"].ToString()).ToArray(), "");
            // The share is the option's count times 100 over the total, rounded to 2 places, for
            // example 3 of 8 gives 37.5. It is compared as text in the row after the first.
            Assert.Equal(Math.Round(int.Parse(counts[0]) * 100.0 / total, 2).ToString(), first.Rows[1]["HeaderCount"]);
            DataTable distribution = ((Question)groups[groups.Length - 1].Questions[0]).tableStatistic;
            // The last group's first question holds the advice distribution, with one row per
            // advice range plus one more.
            Assert.Equal(tm.TableAdvice.Rows.Count + 1, distribution.Rows.Count);

            string doc = Path.Combine(Ui.Dir, Unique("统计") + ".doc");
            Assert.Equal("保存成功！", Ui.Box(() => Ui.Click(f, "btnSave"), DialogResult.OK, Ui.PickFile(doc)));
            Assert.Contains(string.Concat("总计有".Select(c => @"\u" + (short)c + "?")), File.ReadAllText(doc));
            string heading = string.Concat("测评建议分布".Select(c => @"\u" + (short)c + "?"));
            // Splitting on the heading gives exactly two parts, so the heading appears once.
            Assert.Single(File.ReadAllText(doc).Split(new[] { heading }, StringSplitOptions.None).Skip(1));
            f.Close();
        }

        [Fact]
        public void RegistrationStoresTheBranchAndRefusesWithoutAValidKey()
        {
            Reg reg = new Reg();
            DataRow info = reg.GetRegInfo();
            // The stored registration belongs to branch 0001.
            Assert.Equal("0001", info["branch_code"]);
            bool ok = true;
            // Without a valid key CheckReg shows a box and returns false. The two-argument
            // overload throws instead.
            Assert.Equal("未注册或注册信息错误！", Ui.Box(() => ok = reg.CheckReg()));
            Assert.False(ok);
            Assert.Equal("注册信息错误！", Assert.Throws<Exception>(() => reg.CheckReg("0001", "not a key")).Message);
            reg.Save("0002", "分部", "");
            Assert.Equal("分部", reg.GetRegInfo()["branch_name"]);
            // The original branch and key are written back, so later runs see the same
            // registration.
            reg.Save(info["branch_code"].ToString(), info["branch_name"].ToString(), info["reg_key"].ToString());
        }

        [Fact]
        public void OtherScreensCallsScoreLogCheckAndDeleteAQuestionnaire()
        {
            string custNo = Unique("O");
            int no = SaveQuestionnaire(custNo, false);
            Qnaire qnaire = new Qnaire(no);
            Assert.True(qnaire.CheckExist(custNo));
            // The same score comes from the Qnaire and from the query, and the customer filter
            // finds exactly one questionnaire.
            Assert.Equal(FirstOptionScore(qnaire.TM), qnaire.Score);
            Assert.Equal(qnaire.Score, new QnaireQuery(qnaire.TM).GetScore(no));
            Assert.Equal(1, qnaire.GetTotal(" and b.cust_no = '" + custNo + "'"));

            // The log line embeds the customer number and the template name passed in.
            qnaire.WriteLog(custNo, true, "问卷");
            DBConnect dbc = new VersionInfo().DBC;
            dbc.SetCommand("select log from ksmanage.tb_op_log where log like :cust");
            dbc.AddParameterIn("cust", "%" + custNo + "%", SqlDbType.NVarChar);
            Assert.Equal("修改客户号：" + custNo + "的问卷信息 对应模板为：问卷", dbc.ExecuteQuery().Rows[0][0]);

            qnaire.DeleteQnaire(no);
            // Once deleted, the questionnaire is no longer found for that customer.
            Assert.False(qnaire.CheckExist(custNo));
        }
    }
}
