/*
 * Loads a questionnaire template's version, title, sub-title, answer option and advice rows into
 * DataTables, lets callers edit them in memory, and writes the edits back with SQL built from the
 * row values. The connection, version table and client type table are static, so every instance
 * shares one cached copy of each. Title, sub-title, answer and advice tables belong to the
 * instance and load lazily for TemplateNo, which defaults to the highest template number of the
 * instance's type. Edits only change DataRow states; the Save methods read those states with
 * GetChanges, run delete, update and insert statements in that order, then call AcceptChanges.
 * Several edit methods read the table fields directly, so the matching table properties must be
 * read first.
 */
using System;
using System.Data;
using Fenbevel.Data;
using Fenbevel.Services;
using System.Windows.Forms;
using System.IO;
namespace Fenbevel.Questionnaire
{
	/// <summary>
	/// 模板处理.
	/// </summary>
	public class Template
{

		/// <summary>
		/// Shared by all instances; Init recreates it if it has been set to null.
		/// </summary>
		private static DBConnect dbc = new VersionInfo().DBC;
		/// <summary>
		/// -1 means no number has been chosen yet; the TemplateNo getter then resolves it to the
		/// newest template of templateType.
		/// </summary>
		private int templateNo=-1;
		/// <summary>
		/// Static cache of every version row, shared by all instances; Added, Modified and Deleted
		/// rows wait here until SaveVersion, and setting it to null (UploadTemplate, DropChanged)
		/// forces a reload that discards them.
		/// </summary>
		private static DataTable tableVersion;
		/// <summary>
		/// Copy of the version rows matching this instance's type and client type, rebuilt on each
		/// read of ViewVersionFiltered.
		/// </summary>
		private DataTable tableVersionFiltered;
		/// <summary>
		/// Per-template caches filled on the first read of their properties; the TemplateNo setter
		/// clears them so they reload for the new number.
		/// </summary>
		private DataTable tableTitle;
		private DataTable tableSubTitle;
		private DataTable tableAnswerModel;
		private DataTable tableAdvice;
		public string templateType ;
		private string clientType ;
		/// <summary>
		/// Built once and then shared by every instance.
		/// </summary>
		private static DataTable tableClientType;

		/// <summary>
		/// The template number is not looked up here; TemplateNo resolves it on first use.
		/// </summary>
		public Template(string templateType)
		{
			Init(templateType);
		}
		private void Init(string templateType)
		{
			if(dbc == null)
				dbc = new VersionInfo().DBC;
			this.templateType = templateType;
		}
		public Template (int templateNo)
		{
		   this.templateNo = templateNo;
		   // The template number must exist in the cached version table; if it does not, rows[0]
		   // throws.
		   DataRow[] rows = TableVersion.Select("template_no = "+templateNo);
		   // Type and client type are taken from the cached version row, not queried again.
		   Init(rows[0]["template_type"].ToString());
		   ClientType = rows[0]["client_type"].ToString();
		}

		//转义字符串中的单引号
		private static string Esc(string value)
		{
			// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. it's
			// becomes it''s; null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		public string ClientType
		{
			get
			{
				return this.clientType;
			}
			set
			{
				this.clientType = value;
			}
		}
		public static DataView ViewClientType
		{
			get
			{
				if(tableClientType == null)
				{
					// Keeps only dictionary rows whose value is '0' or '3'; ToTable copies just
					// those rows into a new table, which is what gets cached.
					DataTable t = DataDictionaryBuilder.Build()["1101"];
					t.DefaultView.RowFilter = "value in ('0','3')";
					tableClientType = t.DefaultView .ToTable();
					// Leaves every copied row Unchanged.
					tableClientType.AcceptChanges();
				}
				return tableClientType.DefaultView;
			}
			
		}
		
		public int TemplateNo
		{

			get
			{
				// Without a set number, the newest template of this type is used: rows numbered 3
				// and 8 give 8. MAX over no rows yields one row with a null value, whose string is
				// empty, so that case throws.
				if(templateNo < 0)
				{
					dbc.SetCommand("select max(template_no) as max_template_no from "+VersionInfo.TablePrefix+"tb_version where template_type = '"+Esc(templateType)+"'");
					DataTable t = dbc.ExecuteQuery();
					if(t.Rows.Count > 0 && t.Rows[0]["max_template_no"].ToString() != "")
					{
						templateNo = int.Parse(t.Rows[0]["max_template_no"].ToString());
					}else
					{
						throw new Exception("没有可用模版！");
					}
				}
				return templateNo;
			}
			set 
			{
				// Clearing the four per-template caches makes each table query rows for the new
				// number on its next read; unsaved edits in them are lost. The advice cache is
				// cleared too.
				templateNo = value;
				tableAdvice = null;
				tableAnswerModel = null;
				tableSubTitle = null;
				tableTitle = null;
			}
		}
		public static DataTable TableVersion
		{
			get
			{
				// Loaded once, ordered by template_no. The column order must match the object
				// array built in AddTemplate.
				if(tableVersion == null)
				{
					dbc.SetCommand("select template_no,template_name,template_content,template_type,template_file,client_type from "+VersionInfo.TablePrefix +"tb_version order by template_no");
					tableVersion = dbc.ExecuteQuery();
				}
				return tableVersion;	
			}
		}		
		public DataView ViewVersionFiltered
		{
			get
			{
				// The RowFilter is set on the shared TableVersion default view, so it stays there
				// for every other reader of that view. ToTable then copies only the matching rows.
				TableVersion.DefaultView.RowFilter = "template_type = '"+Esc(templateType)+"' and client_type = '"+Esc(this.clientType)+"'";

				tableVersionFiltered = TableVersion.DefaultView.ToTable();

				return tableVersionFiltered.DefaultView;
				 
			}
		}		
		public DataTable TableTitle
		{
			get
			{
				if(tableTitle == null)
				{
					// Reading TemplateNo here may trigger the newest-template lookup.
					// AcceptChanges makes the loaded rows Unchanged, so GetChanges later reports
					// only edits.
					dbc.SetCommand("select template_no,title_no,title_name,title_content from "+VersionInfo.TablePrefix +"tb_title where template_no = "+TemplateNo+" order by title_no");
					tableTitle = dbc.ExecuteQuery();
					tableTitle.AcceptChanges();
				}
				return tableTitle;
			}
		}		
		public DataTable TableSubTitle
		{
			get
			{
				if(tableSubTitle == null)
				{
					// Loaded the same way as the titles, ordered by title and then sub-title.
					dbc.SetCommand("select template_no,title_no,sub_title_no,sub_title_name,sub_title_content,answer_type,sub_title_visible,required from "+VersionInfo.TablePrefix +"tb_sub_title where template_no = "+TemplateNo+" order by title_no,sub_title_no");
					tableSubTitle = dbc.ExecuteQuery();
					tableSubTitle.AcceptChanges();
				}
				return tableSubTitle;
			}
		}
		public DataTable TableAnswerModel
		{
			get
			{
				if(tableAnswerModel == null)
				{
					// Ordered by title, sub-title and answer number.
					dbc.SetCommand("select template_no,title_no,sub_title_no,answer_no,answer_content,answer_score from "+VersionInfo.TablePrefix +"tb_answer_model where template_no = "+TemplateNo+" order by title_no,sub_title_no,answer_no");
					tableAnswerModel = dbc.ExecuteQuery();
					tableAnswerModel.AcceptChanges();
				}
				return tableAnswerModel;
			}
		}	
		public DataTable TableAdvice
		{
			get
			{
				if(tableAdvice == null)
				{
					// Loaded without ordering; advice numbers come from GetNewAdviceNo.
					dbc.SetCommand("select template_no,advice_no,advice_name,lower_limit,upper_limit,advice_content from "+VersionInfo.TablePrefix +"tb_advice where template_no = "+TemplateNo);
					tableAdvice = dbc.ExecuteQuery();
					tableAdvice.AcceptChanges();
				}
				return tableAdvice;
			}
		}

		//添加模板不提交数据库
		public int AddTemplate(string name,string content)//version number.
		{
			int iMaxNo = 0;
			// In single-version mode the number is the cached maximum plus one. Otherwise it comes
			// from the database sequence.
			if(new ParamsConfQnaire().Version == QnaireVersion.Single)
			{
				object o  = TableVersion.Compute("max(template_no)","true");
				// Compute over no rows returns DBNull, whose string is empty, so an empty cache
				// gives number 0. A maximum of 4 gives 5.
				int nCur = o.ToString() =="" ? -1 : int.Parse(o.ToString());
				iMaxNo = nCur + 1;
			}
			else
			{
				string sql = "select "+VersionInfo.TablePrefix+"seq_template.nextval as max_no from dual";
				dbc.SetCommand(sql);
				iMaxNo = int.Parse(dbc.ExecuteQuery().Rows[0]["max_no"].ToString());
			}
			
			// Values follow the version columns in order, and template_file starts empty. The row
			// stays Added until Save writes it.
			TableVersion.Rows.Add(new object[]{iMaxNo,name,content,templateType,"",clientType});
			return iMaxNo;
		}
		//删除模板
		public void DeleteTemplate()
		{
			
			// Customer data and answers are removed before the version and its titles, sub-titles,
			// answer options and advice rows.
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_customer_info where template_no = "+this.templateNo);
			dbc.ExecuteUpdate();
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_answers where template_no = "+this.templateNo);
			dbc.ExecuteUpdate();
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_version where template_no = "+this.templateNo);
			dbc.ExecuteUpdate();
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_title where template_no = "+this.templateNo);
			dbc.ExecuteUpdate();
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_sub_title where template_no = "+this.templateNo);
			dbc.ExecuteUpdate();
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_answer_model where template_no = "+this.templateNo);
			dbc.ExecuteUpdate();
			// This delete binds the number as a parameter. All of these statements use the raw
			// templateNo field, so none triggers the TemplateNo lookup, and the number must
			// already be set.
			dbc.SetCommand("delete from "+VersionInfo.TablePrefix +"tb_advice where template_no = :template_no");
			dbc.AddParameterIn("template_no", this.templateNo, SqlDbType.Int);
			dbc.ExecuteUpdate();

			// The cached rows are deleted and accepted at once, so SaveVersion will not delete
			// them again; other pending version changes stay for SaveVersion.
			DataRow [] rows = TableVersion.Select("template_no = "+templateNo);
			for(int i=0;i<rows.Length;i++)
			{
				rows[i].Delete();
				// Deleting a row that was only Added detaches it, so its state is no longer
				// Deleted and AcceptChanges is skipped for it.
				if (rows[i].RowState == DataRowState.Deleted) rows[i].AcceptChanges();
			}
		}
		//添加标题
		public DataRow AddTitle(string titleName)
		{
			// Reading TableTitle loads the table, so the later use of the tableTitle field is not
			// null. The next number is the maximum plus one: titles 0, 1 and 2 give 3, and an
			// empty table gives 0.
			object o  = TableTitle.Compute("max(title_no)","true");
			int nCur = o.ToString() =="" ? -1 : int.Parse(o.ToString());
			int iNew = nCur + 1;
			return tableTitle.Rows.Add(new object[]{TemplateNo,iNew,titleName,""});
		}
		//修改标题
		public void ModifyTitle(int titleNo,string titleName)
		{
			// Reads the field, so TableTitle must have been read already. An unknown number
			// changes nothing.
			DataRow[] rows = tableTitle.Select("title_no = "+titleNo);
			if(rows.Length > 0)
				rows[0]["title_name"] = titleName;
		}
		//删除标题
		public void DeleteTitle(int titleNo)
		{
			// The title row and all of its sub-titles are marked deleted, and DeleteSubTitle also
			// marks their answer rows. tableSubTitle and tableAnswerModel must already be loaded.
			// Select skips rows already marked deleted, so a repeat pass finds none.
			DataRow [] rows = tableTitle.Select("title_no = "+titleNo);
			for(int i=0;i<rows.Length;i++)
			{
				rows[i].Delete();
				DataRow [] subTitles = tableSubTitle.Select("title_no = "+titleNo);
				for(int j=0;j<subTitles.Length;j++)
				{
					DeleteSubTitle(titleNo,int.Parse(subTitles[j]["sub_title_no"].ToString()));
				}
			}
		}
		
		//增加子标题
		public int AddSubTitle(int titleNo,string subTitlename,bool required)
		{
			
			// Numbers restart within each title: if title 2 has sub-titles 0 and 1, the new one is
			// 2, and a title with none gets 0.
			object o  = TableSubTitle.Compute("max(sub_title_no)","title_no = "+titleNo);
			int nCur = o.ToString() =="" ? -1 : int.Parse(o.ToString());
			int nNew = nCur + 1;
			// answer_type starts at 0, sub_title_visible at 1, and required is stored as "1" or
			// "0".
			tableSubTitle.Rows.Add(new object[]{TemplateNo,titleNo,nNew,subTitlename,"",0,1,required?"1":"0"});
			
			return nNew;
		}
		//修改子标题
		public void ModifySubTitle(int titleNo,int subTitleNo,string subTitleName,bool required)
		{
			DataRow [] rows = tableSubTitle.Select("title_no = "+titleNo + " and sub_title_no = "+subTitleNo);
			if(rows.Length > 0 )
			{
				rows[0]["sub_title_name"] = subTitleName;
				rows[0]["required"] = required?"1":"0";
			}
		}
		//删除子标题
		public void DeleteSubTitle(int titleNo,int subTitleNo)
		{
			// Uses the fields, so the sub-title and answer tables must be loaded. The answers are
			// removed with their sub-title.
			DataRow [] rows = tableSubTitle.Select("title_no = "+titleNo +" and sub_title_no = "+subTitleNo);
			for(int i=0;i<rows.Length;i++)
			{
				rows[i].Delete();
			}
			DataRow[] answers = tableAnswerModel.Select("title_no = "+titleNo +" and sub_title_no = "+subTitleNo);
			for(int i=0;i<answers.Length;i++)
			{
				answers[i].Delete();
			}
		}
		//增加答案
		public void AddAnswer(int titleNo,int subTitleNo,string answerNo,string answerContent,int answerScore)
		{
			// Existing answer numbers are not checked. A duplicate answerNo adds a second row with
			// the same key, and ModifyAnswer then changes only the first.
			this.TableAnswerModel.Rows.Add(new object[]
				{
					this.TemplateNo,titleNo,subTitleNo,answerNo,answerContent,answerScore
				});	
		}
		//修改答案
		public void ModifyAnswer(int titleNo,int subTitleNo,string answerNo,string answerContent,int answerScore)
		{
			// answer_no is matched as a quoted string because it is passed as text.
			DataRow[] rows = TableAnswerModel.Select("title_no  ="+titleNo+" and sub_title_no = "+subTitleNo +" and answer_no = '"+Esc(answerNo)+"'");
			if(rows.Length > 0)
				{
					rows[0]["answer_content"] = answerContent;
					rows[0]["answer_score"] = answerScore;
				}
		}	
		//删除答案
		public void DeleteAnswer(int titleNo,int subTitleNo,string answerNo)
		{
			// Reads the field, so TableAnswerModel must have been read already.
			DataRow[] rows = tableAnswerModel.Select("title_no = "+titleNo +" and sub_title_no = "+subTitleNo +" and answer_no = '"+Esc(answerNo)+"'");
			for(int i=0;i<rows.Length;i++)
			{
				rows[i].Delete();
			}
		}
		//保存数据
		public void Save()
		{
			// Saves versions, titles, sub-titles and answers in that order. Advice rows are not
			// included; SaveAdvice is called on its own.
			SaveVersion();
			SaveTitle();
			SaveSubTitle();
			SaveAnswerModel();
		}
		//保存版本
		private void SaveVersion()
		{
			// Each GetChanges call returns a copy holding only rows in that state, or null when
			// there are none.
			DataTable added = TableVersion.GetChanges(DataRowState.Added);
			DataTable deleted = tableVersion.GetChanges(DataRowState.Deleted);
			DataTable modified = tableVersion.GetChanges(DataRowState.Modified);
			
			string sql = "";
			string condition = "";
			int i;
			string deleteSql;
			if(deleted != null)
			{
				// A Deleted row's current values cannot be read. Rejecting changes on the copy
				// restores them, so template_no is available. Deleted numbers 3 and 7 build
				// ",3,7", and Substring(1) gives "in (3,7)".
				deleted.RejectChanges();
				sql = "delete from "+VersionInfo.TablePrefix +"tb_version where template_no in (";
				condition = "";
				for(i=0;i<deleted.Rows.Count;i++)
				{
					condition = condition+","+deleted.Rows[i]["template_no"].ToString();
				}
				dbc.SetCommand(sql+condition.Substring(1)+")");
				dbc.ExecuteUpdate();
			}
			//修改
			if(modified != null)
			{
				// A modified version is rewritten by deleting its row and inserting all six
				// columns. The unnamed insert depends on the table's column order.
				deleteSql = "delete from "+VersionInfo.TablePrefix +"tb_version where template_no = ";
				sql = "insert into "+VersionInfo.TablePrefix +"tb_version values(";
				for(i=0;i<modified.Rows.Count;i++)
				{
					dbc.SetCommand(deleteSql+modified.Rows[i]["template_no"].ToString());
					dbc.ExecuteUpdate();
					condition = "";
					condition = condition+","+modified.Rows[i]["template_no"].ToString();
					condition = condition+",'"+Esc(modified.Rows[i]["template_name"].ToString())+"'";
					condition = condition+",'"+Esc(modified.Rows[i]["template_content"].ToString())+"'";
					condition = condition+",'"+Esc(modified.Rows[i]["template_type"].ToString())+"'";
					condition = condition+",'"+Esc(modified.Rows[i]["template_file"].ToString())+"'";
					condition = condition+",'"+Esc(modified.Rows[i]["client_type"].ToString())+"'";
					
					dbc.SetCommand(sql+condition.Substring(1)+")");
					dbc.ExecuteUpdate();
				}
			}
			//新增
			if(added != null)
			{
				
				sql = "insert into "+VersionInfo.TablePrefix +"tb_version values(";
				for(i=0;i<added.Rows.Count;i++)
				{
					condition = "";
					condition = condition+","+added.Rows[i]["template_no"].ToString();
					condition = condition+",'"+Esc(added.Rows[i]["template_name"].ToString())+"'";
					condition = condition+",'"+Esc(added.Rows[i]["template_content"].ToString())+"'";
					condition = condition+",'"+Esc(added.Rows[i]["template_type"].ToString())+"'";
					condition = condition+",'"+Esc(added.Rows[i]["template_file"].ToString())+"'";
					condition = condition+",'"+Esc(added.Rows[i]["client_type"].ToString())+"'";
					
					dbc.SetCommand(sql+condition.Substring(1)+")");
					dbc.ExecuteUpdate();
				}
			}
			//修改完数据之后
			TableVersion.AcceptChanges();
		}
		//保存标题
		private void SaveTitle()
		{
			DataTable added = TableTitle.GetChanges(DataRowState.Added);
			DataTable modified = TableTitle.GetChanges(DataRowState.Modified);
			DataTable deleted = TableTitle.GetChanges(DataRowState.Deleted);
			
			string sql = "";
			string condition = "";
			int i;
			if(deleted != null)
			{
				deleted.RejectChanges();
				// Deleted title numbers are joined into one IN list, limited to this template.
				sql = "delete from "+VersionInfo.TablePrefix +"tb_title where template_no = "+TemplateNo+" and title_no in (";
				condition = "";
				for(i=0;i<deleted.Rows.Count;i++)
				{
					condition = condition+","+deleted.Rows[i]["title_no"].ToString();
				}
				dbc.SetCommand(sql+condition.Substring(1)+")");
				dbc.ExecuteUpdate();
			}
			//修改
			if(modified != null)
			{
				
				// Only title_name is written for modified titles. title_content is left as stored.
				sql = "update "+VersionInfo.TablePrefix +"tb_title set";
				string whereSql = " where template_no = "+TemplateNo+" and title_no = ";
				for(i=0;i<modified.Rows.Count;i++)
				{
					condition = sql + " title_name = '"+Esc(modified.Rows[i]["title_name"].ToString())+"'";
					string _where = whereSql + modified.Rows[i]["title_no"].ToString() ;
					dbc.SetCommand(condition+_where);
					dbc.ExecuteUpdate();
				}
			}
			//新增
			if(added != null)
			{
				
				// The insert already starts with TemplateNo, so each condition begins with a comma
				// and needs no Substring.
				sql = "insert into "+VersionInfo.TablePrefix+"tb_title values("+TemplateNo;
				for(i=0;i<added.Rows.Count;i++)
				{
					condition = "";
					condition = condition+","+added.Rows[i]["title_no"].ToString();
					condition = condition+",'"+Esc(added.Rows[i]["title_name"].ToString())+"'";
					condition = condition+",'"+Esc(added.Rows[i]["title_content"].ToString())+"'";
					
					
					dbc.SetCommand(sql+condition+")");
					dbc.ExecuteUpdate();
				}
			}
			//修改完数据之后
			TableTitle.AcceptChanges();
		}
		//保存子标题
		public void SaveSubTitle()
		{
			DataTable added = TableSubTitle.GetChanges(DataRowState.Added);
			DataTable modified = TableSubTitle.GetChanges(DataRowState.Modified);
			DataTable deleted = TableSubTitle.GetChanges(DataRowState.Deleted);
			
			string sql = "";
			string condition;
			int i;
			//删除
			if(deleted != null)
			{
				deleted.RejectChanges();
				for(i=0;i<deleted.Rows.Count;i++)
				{
					// Each deleted sub-title gets its own statement, keyed by title and sub-title
					// number.
					sql = "delete from "+VersionInfo.TablePrefix+"tb_sub_title where template_no = "+TemplateNo+" and title_no = ";
					sql = sql + deleted.Rows[i]["title_no"].ToString();
					sql = sql + " and sub_title_no = "+deleted.Rows[i]["sub_title_no"].ToString();
					dbc.SetCommand(sql);
					dbc.ExecuteUpdate();
				}
			}
			//修改
			if(modified != null)
			{
				sql = "update "+VersionInfo.TablePrefix+"tb_sub_title set";
				string whereSql = " where template_no = "+TemplateNo+" and title_no = ";
				for(i=0;i<modified.Rows.Count;i++)
				{
					// Only the name and the required flag are written for modified sub-titles.
					condition = sql + " sub_title_name = '"+Esc(modified.Rows[i]["sub_title_name"].ToString())+"'" +",required = '"+Esc(modified.Rows[i]["required"].ToString())+"'";
					string _where = whereSql + modified.Rows[i]["title_no"].ToString()+" and sub_title_no = "+modified.Rows[i]["sub_title_no"].ToString();
					dbc.SetCommand(condition+_where);
					dbc.ExecuteUpdate();
				}
			}
			//新增
			if(added != null)
			{
				for(i=0;i<added.Rows.Count;i++)
				{
					sql = "insert into "+VersionInfo.TablePrefix+"tb_sub_title values("+TemplateNo;
					sql = sql+","+added.Rows[i]["title_no"].ToString();
					sql = sql+","+added.Rows[i]["sub_title_no"].ToString();
					sql = sql+",'"+Esc(added.Rows[i]["sub_title_name"].ToString())+"'";
					sql = sql+",'"+Esc(added.Rows[i]["sub_title_content"].ToString())+"'";
					// answer_type and sub_title_visible are written as '0' and '1', whatever the
					// row holds.
					sql = sql+",'0','1','"+Esc(added.Rows[i]["required"].ToString())+"')";
					dbc.SetCommand(sql);
					dbc.ExecuteUpdate();
				}
			}
			//修改完数据之后
			TableSubTitle.AcceptChanges();
			
		}
		//保存答案
		public void SaveAnswerModel()
		{
			DataTable added = TableAnswerModel.GetChanges(DataRowState.Added);
			DataTable modified = TableAnswerModel.GetChanges(DataRowState.Modified);
			DataTable deleted = TableAnswerModel.GetChanges(DataRowState.Deleted);
			
			string sql = "";
			int i;
			if(deleted != null)
			{
				deleted.RejectChanges();
				for(i=0;i<deleted.Rows.Count;i++)
				{
					// Answers are deleted one by one by title, sub-title and the quoted answer_no.
					sql = "delete from "+VersionInfo.TablePrefix+"tb_answer_model where template_no = "+TemplateNo+" and title_no = ";
					sql = sql+deleted.Rows[i]["title_no"].ToString();
					sql = sql+" and sub_title_no = "+deleted.Rows[i]["sub_title_no"].ToString();
					sql = sql+" and answer_no = '"+Esc(deleted.Rows[i]["answer_no"].ToString())+"'";
					dbc.SetCommand(sql);
					dbc.ExecuteUpdate();
				}
			}
			if(modified != null)
			{
				string updateSql = "update "+VersionInfo.TablePrefix+"tb_answer_model set";
				string whereSql = " where template_no = "+TemplateNo+" and title_no = ";

				for(i=0;i<modified.Rows.Count;i++)
				{
					
					sql = updateSql+ " answer_content = '"+Esc(modified.Rows[i]["answer_content"].ToString())+"'";
					// The score is written unquoted as a number.
					sql = sql+ ", answer_score = "+modified.Rows[i]["answer_score"].ToString();
					String condition = whereSql + modified.Rows[i]["title_no"].ToString();
					condition = condition+ " and sub_title_no = "+modified.Rows[i]["sub_title_no"].ToString();
					condition = condition+" and answer_no = '"+Esc(modified.Rows[i]["answer_no"].ToString())+"'";
					dbc.SetCommand(sql+condition);
					dbc.ExecuteUpdate();
				}
			}
			if(added != null)
			{
				for(i=0;i<added.Rows.Count;i++)
				{
					// Column order is template, title, sub-title, answer number, content and
					// score.
					sql = "insert into "+VersionInfo.TablePrefix+"tb_answer_model values("+TemplateNo;
					sql = sql+","+added.Rows[i]["title_no"].ToString();
					sql = sql+","+added.Rows[i]["sub_title_no"].ToString();
					sql = sql+",'"+Esc(added.Rows[i]["answer_no"].ToString())+"'";
					sql = sql+",'"+Esc(added.Rows[i]["answer_content"].ToString())+"'";
					sql = sql+","+added.Rows[i]["answer_score"].ToString();
					sql=sql+")";
					dbc.SetCommand(sql);
					dbc.ExecuteUpdate();
				}
			}
			//修改完数据之后
			TableAnswerModel.AcceptChanges();
			
		}
		//保存咨询信
		public void SaveAdvice()
		{
			// Added rows need an advice_no before this runs; UpdateTableAdvice fills in the empty
			// ones.
			DataTable added = TableAdvice.GetChanges(DataRowState.Added);
			DataTable modified = TableAdvice.GetChanges(DataRowState.Modified);
			DataTable deleted = TableAdvice.GetChanges(DataRowState.Deleted);
			
			string sql = "";
			string condition = "";
			int i;
			if(deleted != null)
			{
				deleted.RejectChanges();
				// Deleted advice numbers are joined into one IN list, as SaveVersion does for
				// versions.
				sql = "delete from "+VersionInfo.TablePrefix+"tb_advice where template_no = "+TemplateNo+" and advice_no in (";
				condition = "";
				for(i=0;i<deleted.Rows.Count;i++)
				{
					condition = condition+","+deleted.Rows[i]["advice_no"].ToString();
				}
				dbc.SetCommand(sql+condition.Substring(1)+")");
				dbc.ExecuteUpdate();
			}
			if(modified != null)
			{
				string updateSql = "update "+VersionInfo.TablePrefix+"tb_advice set";
				string whereSql = " where template_no = "+TemplateNo+" and advice_no = ";
				for(i=0;i<modified.Rows.Count;i++)
				{
					sql = updateSql + " advice_name = '"+Esc(modified.Rows[i]["advice_name"].ToString())+"'";
					// The limits are written unquoted as numbers.
					sql = sql + ", lower_limit = "+modified.Rows[i]["lower_limit"].ToString();
					sql = sql + ", upper_limit = "+modified.Rows[i]["upper_limit"].ToString();
					sql = sql + ", advice_content = '"+Esc(modified.Rows[i]["advice_content"].ToString())+"'";
					condition = whereSql + modified.Rows[i]["advice_no"].ToString();
					dbc.SetCommand(sql+condition);
					dbc.ExecuteUpdate();
				}
			}
			if(added != null )
			{
				for(i=0;i<added.Rows.Count;i++)
				{
					// The insert writes the advice number, name, both limits and content after
					// TemplateNo.
					sql = "insert into "+VersionInfo.TablePrefix+"tb_advice values("+TemplateNo;
					sql = sql+","+added.Rows[i]["advice_no"].ToString();
					sql = sql+",'"+Esc(added.Rows[i]["advice_name"].ToString());
					sql = sql+"',"+added.Rows[i]["lower_limit"].ToString();
					sql = sql+","+added.Rows[i]["upper_limit"].ToString();
					sql = sql+",'"+Esc(added.Rows[i]["advice_content"].ToString())+"')";
					dbc.SetCommand(sql);
					dbc.ExecuteUpdate();
				}
			}
			//修改完数据之后
			TableAdvice.AcceptChanges();
		}
		//更新咨询信编号
		public void UpdateTableAdvice()
		{
			// Only Added rows with an empty advice_no get a number; rows that already have one
			// keep it.
			for(int i=0;i<TableAdvice.Rows.Count;i++)
			{
				if(TableAdvice.Rows[i].RowState == DataRowState.Added && TableAdvice.Rows[i]["advice_no"].ToString() == "")
					TableAdvice.Rows[i]["advice_no"] = GetNewAdviceNo();
			}
		}
		//获取新的咨询信编号
		private int GetNewAdviceNo()
		{
			// Each call recomputes the maximum, including numbers just assigned, so new rows get
			// consecutive numbers: a maximum of 2 and two new rows give 3, then 4. An empty table
			// starts at 0.
			object o  = TableAdvice.Compute("max(advice_no)","true");
			int nCur = o.ToString() =="" ? -1 : int.Parse( o.ToString() );
			return nCur + 1;
		}
		//根据标题编号获得子标题
		public DataRow [] GetSubTitle(int titleNo)
		{
			// Select skips rows marked deleted, so removed sub-titles are not returned.
			DataRow[] rows = this.TableSubTitle.Select("title_no = "+titleNo);
			return rows;
		}
		//根据标题编号与子标题编号获得一行子标题数据
		public DataRow GetSubTitle(int titleNo,int subTitleNo)
		{
			DataRow[] rows = this.TableSubTitle.Select("title_no = "+titleNo+" and sub_title_no = "+subTitleNo);
			// Returns null when no sub-title matches.
			return rows.Length == 0 ? null : rows[0];
		}
		//根据标题编号与子标题编号获得答案
		public DataRow[] GetAnswerModel(int titleNo,int subTitleNo)
		{
			DataRow[] rows = this.TableAnswerModel.Select("title_no = "+titleNo+" and sub_title_no = "+subTitleNo);
			return rows;
		}
		//检查模板是否已存在.
		public bool CheckExist(string templateNo)
		{
			
			// int.Parse throws on a non-numeric string before any query runs.
			string sql = "select * from "+VersionInfo.TablePrefix+"tb_version where template_no = "+int.Parse(templateNo);
			dbc.SetCommand(sql);
			DataTable rows = dbc.ExecuteQuery();
			return rows.Rows.Count > 0;
			
		}
		//写入数据库
		public void UploadTemplate(string templateNo,string filePath)
		{
			// Stores the file path on the version row in the database.
			string sql = "update "+VersionInfo.TablePrefix+"tb_version set template_file = '"+ Esc(filePath)+"' where template_no = "+int.Parse(templateNo);
			dbc.SetCommand(sql);
			dbc.ExecuteUpdate();
			// Clearing the static cache makes the next TableVersion read pick up the new path.
			// Unsaved version edits are discarded with it.
			tableVersion = null;
		}
		//获取模板内容
		public object[] GetTemplate()
		{
			object[] result =new object[2];
			
			// Uses the templateNo field. If no row matches, both result slots stay null.
			DataRow[] rows = TableVersion.Select("template_no = "+templateNo);
			if(rows.Length > 0 )
			{
				string templateFile = rows[0]["template_file"].ToString();
				if(templateFile.Length <= 0)
					throw new Exception("该模板没有上传相应文件！");
				// result[0] is the file name without its directory.
				FileInfo fi= new FileInfo(rows[0]["template_file"].ToString());
				result[0] = fi.Name;
				// result[1] is whatever the service returns for the stored path.
				result[1] = BaseService.service.GetTemplateFile(rows[0]["template_file"].ToString());
			}
			return result;
		}

		//判断模板是否已修改
		public bool IsChanged()
		{
			// Reading these properties may query the database if the tables are not loaded yet.
			// Version and advice changes are not checked.
			DataTable changes = TableTitle.GetChanges();
			if(changes != null) return true;
			changes = TableSubTitle.GetChanges();
			if(changes != null) return true;
			changes = TableAnswerModel.GetChanges();
			if(changes != null) return true;
			return false;
		}
		public void DropChanged()
		{
			// Discards the shared version cache and any pending version edits. The next
			// TableVersion read reloads it; the per-template tables are left as they are.
			tableVersion = null;
		}
	}
}
