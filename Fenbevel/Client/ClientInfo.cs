/*
 * Client-wide helpers: the current user code, read once from the UserCode app setting, plus
 * message boxes, yyyyMMdd date conversion and a number check. StatusMessage writes to whatever
 * status item the main window assigns it. GroupFunc queries the service with ClientInfo.user_code,
 * so both depend on that setup.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Fenbevel.Services;

namespace Fenbevel.Client
{
    /// <summary>
    /// 客户端信息：登录用户（由设置 UserCode 给出，代替登录）及提示框
    /// </summary>
    public static class ClientInfo
    {
        /// <summary>
        /// Read once, when the class is first used; it is null if the setting is absent.
        /// </summary>
        public static string user_code = ConfigurationManager.AppSettings["UserCode"];

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(Exception ex)
        {
            // A null exception still shows a box, with a fixed text.
            ShowError(ex == null ? "未知错误！" : ex.Message);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message ?? "", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DateTime StrToDateTime(string s)
        {
            // Only the first 8 characters are parsed, so a 14-digit value with a trailing time
            // part still yields the date. Fewer than 8 characters, or a null string, throws.
            return DateTime.ParseExact(s.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public static string DateFormat(DateTime d)
        {
            return d.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public static bool IsNumber(string s)
        {
            decimal d;
            // NumberStyles.Number with the invariant culture accepts a sign, spaces, ',' group
            // separators and a '.' decimal point. So '-1,234.50' is true, while '1e3' and '12%'
            // are false.
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d);
        }
    }

    /// <summary>
    /// 状态栏信息，主窗口设置 Label 后显示
    /// </summary>
    public static class StatusMessage
    {
        public static ToolStripItem Label;

        public static void ShowStaticMessage(int key, string message)
        {
            // Until the main window assigns Label, messages are dropped.
            if (Label != null) Label.Text = message;
        }

        public static void ShowDynamicMessage(int key, string message)
        {
            ShowStaticMessage(key, message);
        }
    }

    public static class PublicMethods
    {
        public static void StartFile(string path)
        {
            // Off Windows the desktop's opener is handed the file.
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + path + "\"");
            else Process.Start(path);
        }
    }

    /// <summary>
    /// 用户组：i 为当前用户所属部门
    /// </summary>
    public class GroupFunc
    {
        public DataView GetGroupCode(string groupType)
        {
            return BaseService.service.GetGroupCode(groupType, ClientInfo.user_code).Tables[0].DefaultView;
        }
    }
}
