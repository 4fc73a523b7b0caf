/*
 * Turns a table of hierarchical codes into TreeView nodes whose Tag is their DataRow, and sets or
 * reads check marks by a column value. Both bind methods collect rows and hand them to AddNodes,
 * which places each row under the node whose code equals its own minus the last lvStep characters.
 * SetStatus and GetChecked walk every node depth-first through AllNodes and cast each Tag to
 * DataRow, so they expect a tree built here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Fenbevel.OpRisk.Controls
{
    /// <summary>
    /// 层级代码表绑定到树：节点 Tag 为数据行；级别代码每 lvStep 位一级，父节点的代码为去掉最后一级的代码
    /// </summary>
    public static class TreeViewDataBind
    {
        /// <summary>
        /// 绑定有级别代码的行，以及 filterExp 选出的行（如级别为空的根）
        /// </summary>
        public static void DataBind(TreeView tv, DataTable src, string idCol, string txtCol, string lvCol, int lvStep, string filterExp)
        {
            tv.Nodes.Clear();
            List<DataRow> rows = new List<DataRow>();
            // Rows picked by the filter come first; rows that also have a level code are not added
            // twice.
            if (!string.IsNullOrEmpty(filterExp))
                rows.AddRange(src.Select(filterExp));
            foreach (DataRow dr in src.Select("len(isnull(" + lvCol + ",'')) > 0", "" + lvCol))
                if (!rows.Contains(dr)) rows.Add(dr);
            AddNodes(tv.Nodes, rows, txtCol, lvCol, lvStep);
        }

        /// <summary>
        /// 全部行挂在标题为 textAll 的根下，根的 Tag 是代码为空的行
        /// </summary>
        public static void DataBindAll(TreeView tv, DataTable src, string idCol, string txtCol, string lvCol, int lvStep, string textAll)
        {
            tv.Nodes.Clear();
            // NewRow gives a row shaped like the table's columns without adding it to the table.
            DataRow rootRow = src.NewRow();
            rootRow[idCol] = "";
            rootRow[lvCol] = "";
            rootRow[txtCol] = textAll;
            TreeNode root = new TreeNode(textAll);
            root.Tag = rootRow;
            tv.Nodes.Add(root);
            AddNodes(root.Nodes, new List<DataRow>(src.Select("", lvCol)), txtCol, lvCol, lvStep);
        }

        private static void AddNodes(TreeNodeCollection top, List<DataRow> rows, string txtCol, string lvCol, int lvStep)
        {
            // Maps a level code to the first node created for it; later rows with the same code
            // attach their children to that first node.
            Dictionary<string, TreeNode> nodes = new Dictionary<string, TreeNode>();
            // Shorter codes sort first, so a parent's node exists before its children are placed.
            rows.Sort((a, b) => a[lvCol].ToString().Length.CompareTo(b[lvCol].ToString().Length));
            foreach (DataRow dr in rows)
            {
                string level = dr[lvCol].ToString().Trim();
                TreeNode node = new TreeNode(dr[txtCol].ToString());
                node.Tag = dr;
                TreeNode parent;
                // With lvStep 2, code '0102' looks for '01', and '01' looks for ''. The empty code
                // is found only when a row with an empty level was bound, such as a
                // filter-selected root; otherwise '01' goes to the top. A code shorter than
                // lvStep, or one whose parent code is absent, is placed at the top.
                string parentLevel = level.Length >= lvStep ? level.Substring(0, level.Length - lvStep) : null;
                if (parentLevel != null && nodes.TryGetValue(parentLevel, out parent))
                    parent.Nodes.Add(node);
                else
                    top.Add(node);
                if (!nodes.ContainsKey(level))
                    nodes.Add(level, node);
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>
        /// 勾选 id 在列表（逗号分隔）中的节点
        /// </summary>
        public static void SetStatus(TreeView tv, string valuesList, string idCol)
        {
            // Ids are matched as exact strings and nothing is trimmed, so '01, 02' checks '01' but
            // not '02'.
            List<string> values = new List<string>((valuesList ?? "").Split(','));
            foreach (TreeNode node in AllNodes(tv.Nodes))
                node.Checked = values.Contains(((DataRow)node.Tag)[idCol].ToString());
        }

        public static string GetValues(TreeView tv, string idCol)
        {
            return GetChecked(tv, idCol);
        }

        public static string GetTexts(TreeView tv, string txtCol)
        {
            return GetChecked(tv, txtCol);
        }

        private static string GetChecked(TreeView tv, string col)
        {
            List<string> list = new List<string>();
            foreach (TreeNode node in AllNodes(tv.Nodes))
                if (node.Checked) list.Add(((DataRow)node.Tag)[col].ToString());
            // Values are listed in depth-first tree order; with nothing checked, the result is ''.
            return string.Join(",", list.ToArray());
        }
    }
}
