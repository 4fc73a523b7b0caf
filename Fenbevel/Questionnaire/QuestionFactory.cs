using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 问题题目选项等所有元素的抽象工厂类
    /// 子类实现不同的问题类型
    /// </summary>
    public class QuestionFactory
    {
        /// <summary>
        /// Every control made by CreateItem is added here in creation order; Clear does not empty
        /// it.
        /// </summary>
        public ArrayList items;
        /// <summary>
        /// In the radio subclass this is the chosen option's Tag text plus a comma. It is empty
        /// once the choice is unticked, and null before any choice or after Clear.
        /// </summary>
        public String result;
        public Control selectedItem;
        public QuestionFactory()
        { 
            items = new ArrayList();
        }
        /// <summary>
        /// 创建标题文本
        /// </summary>
        /// <param name="text">标题文本文本</param>
        /// <returns>标题</returns>
        public virtual Label CreateLabel(String text)
        {
            Label label = new Label();
            label.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            label.Text = text;
            label.Name = "@fill";
            label.AutoSize = true;
            return label;
        }

        /// <summary>
        /// 创建多个选项数组
        /// </summary>
        /// <param name="itemNames">选项名列表</param>
        /// <param name="itemTexts">选项标题列表</param>
        /// <param name="isChecked">选项是否选中</param>
        /// <param name="isQuery">是否用作查询</param>
        /// <returns>选项数组</returns>
        public virtual Control[] CreateItems(String[] itemNames, String[] itemTexts,
            Boolean[] isChecked, Boolean isQuery, int maxLength)
        {
            // The base returns null from all three factory methods, so only a subclass builds real
            // controls.
            return null;
        }
        /// <summary>
        /// 创建返回空白的选项数组
        /// </summary>
        /// <param name="itemNames">选项名列表</param>
        /// <param name="itemTexts">选项标题列表</param>
        /// <param name="itemPercents">选项比例列表</param>
        /// <returns>选项反显数组</returns>
        public virtual Control[,] CreateShows(String[] itemNames, String[] itemTexts, string[] itemPercents)
        {
            return null;
        }
        /// <summary>
        /// 创建单个选项
        /// </summary>
        /// <param name="itemName">选项名</param>
        /// <param name="itemText">选项标题</param>
        /// <param name="isChecked">选项是否选中</param>
        /// <param name="isQuery">是否用作查询</param>
        /// <returns></returns>
        public virtual Control CreateItem(String itemName, String itemText,
            Boolean isChecked, Boolean isQuery, int maxLength)
        {
            return null;
        }
    }
}
