/*
 * Computes the report template folder once, joining the ReportPath setting to the application base
 * directory and ending with a separator so file names can be appended.
 */
using System;
using System.Configuration;
using System.IO;

namespace Fenbevel.Reports
{
    /// <summary>
    /// 报表设置：模板目录（设置 ReportPath，相对于程序目录）
    /// </summary>
    public class IndiReport
    {
        private static readonly string reportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ReportPath"]) + Path.DirectorySeparatorChar;

        public static string ReportPath
        {
            get { return reportPath; }
        }
    }
}
