using System;
using System.Windows.Forms;
using Fenbevel.Data;
using Fenbevel.Questionnaire;

namespace Fenbevel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 单机版须先通过注册检查
            if (new ParamsConfQnaire().Version == QnaireVersion.Single && !new Reg().CheckReg())
                return;
            Application.Run(new FrmMain());
        }
    }
}
