/*
 * Radio button that, while AutoCheck is off, reverts any checked-state change raised during its
 * own click, leaving selection to outside Click handlers.
 */
using System;
using System.Windows.Forms;

namespace Fenbevel.Questionnaire
{
    /// <summary>
    /// 单选按钮：AutoCheck 为 false 时单击不改变选中状态（Mono 的 RadioButton 会先自行切换），
    /// 由单选题工厂的 Click 处理切换
    /// </summary>
    public class QuestionRadioButton : RadioButton
    {
        private bool undo;

        protected override void OnClick(EventArgs e)
        {
            undo = !AutoCheck;
            base.OnClick(e);
            undo = false;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (undo)
            {
                // Cleared first, so the change raised by the revert passes to the base handler.
                undo = false;
                Checked = !Checked;
                return;
            }
            base.OnCheckedChanged(e);
        }
    }
}
