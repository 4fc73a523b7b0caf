/*
 * Builds an RTF document in memory, one paragraph per AddParagraph call, and writes it as ASCII to
 * the given file on Save. The constructor puts the title first. The two Set methods then append
 * rows of advice or statistic tables, in table order and row order.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Fenbevel.Doc
{
    /// <summary>
    /// 问卷结果导出为 Word 可打开的文档（RTF 格式，以 .doc 保存）
    /// </summary>
    public class DocPrintQuestionnaire : IDisposable
    {
        private readonly string fileName;
        private readonly StringBuilder body = new StringBuilder();

        public DocPrintQuestionnaire(string fileName, string title)
        {
            this.fileName = fileName;
            AddParagraph(title, @"\qc\b\fs32 ");
        }

        /// <summary>
        /// 建议表：每行为 [文字, 样式]，样式 0 为小标题
        /// </summary>
        public void SetAdviceParams(DataTable[] tables)
        {
            foreach (DataTable table in tables)
                foreach (DataRow dr in table.Rows)
                    AddParagraph(dr[0].ToString(), dr[1].ToString() == "0" ? @"\b\fs24 " : @"\fs21 ");
        }

        /// <summary>
        /// 统计表：每行为 [文字, 数值]，数值为 -1 的行是标题，其余为百分比
        /// </summary>
        public void SetStatisticParams(DataTable[] tables)
        {
            foreach (DataTable table in tables)
                foreach (DataRow dr in table.Rows)
                {
                    if (dr[1].ToString() == "-1")
                        AddParagraph(dr[0].ToString(), @"\b\fs24 ");
                    else
                        AddParagraph(dr[0].ToString() + "：" + dr[1].ToString() + "%", @"\fs21 ");
                }
        }

        private void AddParagraph(string text, string format)
        {
            body.Append(@"\pard" + format);
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') body.Append('\\').Append(c);
                else if (c > 127) body.Append(@"\u" + (short)c + "?");
                else body.Append(c);
            }
            body.Append(@"\par" + "\r\n");
        }

        public void Save()
        {
            File.WriteAllText(fileName, @"{\rtf1\ansi\ansicpg936\deff0{\fonttbl{\f0 SimSun;}}" + "\r\n" + body + "}", Encoding.ASCII);
        }

        public void Dispose()
        {
            body.Clear();
        }
    }
}
