/*
 * Fills an .xls template with NPOI: call the constructor, then SetDataSource, BuildSheet for each
 * sheet, and Save. The whole workbook is held in memory.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Fenbevel.XLS
{
    /// <summary>
    /// Excel 模板填充：模板单元格中的 {列名} 换成数据源第一行该列的值
    /// </summary>
    public class ExportExcel
    {
        private readonly HSSFWorkbook workbook;
        private DataTable dataSource;

        public ExportExcel(string templatePath)
        {
            using (FileStream fs = File.OpenRead(templatePath))
            {
                // The template file is read fully and then closed; Save writes a new file.
                workbook = new HSSFWorkbook(fs);
            }
        }

        public void SetDataSource(DataTable table)
        {
            dataSource = table;
        }

        /// <summary>
        /// 填充第 sheet 个工作表（从 1 开始）
        /// </summary>
        public void BuildSheet(int sheet, string s1, string s2)
        {
            // sheet counts from 1, so 1 selects the first sheet.
            ISheet st = workbook.GetSheetAt(sheet - 1);
            // Only rows and cells that exist in the template are visited.
            foreach (IRow row in st)
            {
                foreach (ICell cell in row)
                {
                    if (cell.CellType != CellType.String) continue;
                    string text = cell.StringCellValue;
                    foreach (DataColumn col in dataSource.Columns)
                        text = text.Replace("{" + col.ColumnName + "}", dataSource.Rows[0][col].ToString());
                    // Only cells whose text changed are rewritten.
                    if (text != cell.StringCellValue)
                        cell.SetCellValue(text);
                }
            }
        }

        public void Save(string fileName)
        {
            using (FileStream fs = File.Create(fileName))
            {
                workbook.Write(fs);
            }
        }
    }
}
