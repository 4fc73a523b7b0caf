/*
 * Exposes a bitmap as a static property, and each read builds a new 16 by 16 bitmap.
 */
using System.Drawing;

namespace Fenbevel.Questionnaire.Properties
{
    /// <summary>
    /// 项目资源。图片为空白占位图。
    /// </summary>
    internal class Resources
    {
        internal static Bitmap WarningHS
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
