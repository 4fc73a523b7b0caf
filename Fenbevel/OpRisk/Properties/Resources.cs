using System.Drawing;

namespace Fenbevel.OpRisk.Properties
{
    /// <summary>
    /// 项目资源。图片为空白占位图。
    /// </summary>
    internal class Resources
    {
        internal static Bitmap paramflag
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
