/*
 * Holds lazily created shared objects for the remote service: one KsService proxy, one data
 * dictionary that downloads every entry on first lookup and filters them by code, and helpers that
 * bind such tables to list controls.
 */
using System.Data;
using System.Windows.Forms;

namespace Fenbevel.Services
{
    public class BaseService
    {
        private static KsService instance;

        /// <summary>
        /// 共用的服务代理
        /// </summary>
        public static KsService service
        {
            get
            {
                // Created on first access and then reused, so every caller shares one proxy and
                // its settings.
                if (instance == null)
                    instance = new KsService();
                return instance;
            }
        }
    }

    /// <summary>
    /// 数据字典（服务端 GetDictionary 全部字典项，按字典代码取 value/text 表）
    /// </summary>
    public class WSDataDictionary
    {
        private DataTable tbDictionary;

        public DataTable this[string dicCode]
        {
            get
            {
                // Fetched once; later lookups filter the cached table without another call.
                if (tbDictionary == null)
                    tbDictionary = BaseService.service.GetDictionary().Tables["tb_dictionary"];
                // Single quotes are doubled for the filter expression, so the code O'K becomes
                // 'O''K'; matching rows are sorted by ordinal.
                DataView view = new DataView(tbDictionary, "dic_code = '" + dicCode.Replace("'", "''") + "'", "ordinal", DataViewRowState.CurrentRows);
                // The result is a new table holding only value and text, and it is empty when the
                // code has no entries.
                return view.ToTable("dic_" + dicCode, false, "value", "text");
            }
        }

        public void DataBind(string dicCode, ComboBox combo)
        {
            ListDataBind(this[dicCode].DefaultView, combo);
        }

        public void DataBind(DataView view, ComboBox combo)
        {
            ListDataBind(view, combo);
        }

        /// <summary>
        /// 显示 text 列、取值 value 列；没有这两列时取第二列显示、第一列取值
        /// </summary>
        public static void ListDataBind(DataView view, ListControl list)
        {
            DataColumnCollection cols = view.Table.Columns;
            // A table with columns id and name shows name and stores id; this fallback needs at
            // least two columns.
            list.DisplayMember = cols.Contains("text") ? "text" : cols[1].ColumnName;
            list.ValueMember = cols.Contains("value") ? "value" : cols[0].ColumnName;
            list.DataSource = view;
        }
    }

    public static class DataDictionaryBuilder
    {
        private static WSDataDictionary dictionary;

        public static WSDataDictionary Build()
        {
            if (dictionary == null)
                dictionary = new WSDataDictionary();
            return dictionary;
        }
    }
}
