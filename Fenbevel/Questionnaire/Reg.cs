/*
 * Checks and stores a registration key held in the tb_reg table. The check decrypts the stored key
 * with SymmetricEncode and compares the result with the stored branch code joined to this
 * machine's MAC address. Save replaces the stored record, and GetRegInfo reads it back.
 */
using System;
using System.Data;
using Fenbevel.Data;
using Fenbevel.Client;

namespace Fenbevel.Questionnaire
{
    public class Reg
    {
        DBConnect dbc = null;

        public Reg() 
        {
            dbc = new VersionInfo().DBC;
        }

        /// <summary>
        /// Returns true only when the decrypted key equals info exactly. Any decryption failure is
        /// rethrown as a new exception carrying a registration-error message.
        /// </summary>
        public bool CheckReg(string info, string key)
        {
            bool flag = false;
            SymmetricEncode se = new SymmetricEncode();
            try
            {
                if (se.Decrypt(key) == info)
                    flag = true;
            }
            catch (Exception)
            {
                throw new Exception("注册信息错误！");
            }
            return flag;
        }
        /// <summary>
        /// Only the first tb_reg row is used. With no rows, it returns false without a message.
        /// </summary>
        public bool CheckReg()
        {
            bool flag = false;
            try
            {
                string strSql = "select branch_code,reg_key from "+VersionInfo.TablePrefix+"tb_reg ";
                dbc.SetCommand(strSql);
                DataTable table = dbc.ExecuteQuery();
                string macNo = ComputerInfo.GetMacAddress();
                if (table.Rows.Count > 0)
                    flag = CheckReg(table.Rows[0]["branch_code"].ToString() + macNo, table.Rows[0]["reg_key"].ToString());
            }
            catch(Exception) 
            {
                // Any failure, including the one rethrown by the two-argument CheckReg, is
                // reported to the user, and the method returns false.
                ClientInfo.ShowInfo("未注册或注册信息错误！");
            }
            return flag;
        }

        /// <summary>
        /// Deletes every tb_reg row before inserting the new one, so the table holds at most one
        /// registration. Null arguments are stored as empty strings.
        /// </summary>
        public void Save(string branchCode,string branchName,string regKey) 
        {
            string strSql = "delete from "+VersionInfo.TablePrefix+"tb_reg ";
            dbc.SetCommand(strSql);
            dbc.ExecuteUpdate();
            strSql = "insert into " + VersionInfo.TablePrefix + "tb_reg(branch_code,branch_name,reg_key) values(:branch_code,:branch_name,:reg_key)";
            dbc.SetCommand(strSql);
            dbc.AddParameterIn("branch_code", branchCode ?? "", System.Data.SqlDbType.NVarChar);
            dbc.AddParameterIn("branch_name", branchName ?? "", System.Data.SqlDbType.NVarChar);
            dbc.AddParameterIn("reg_key", regKey ?? "", System.Data.SqlDbType.NVarChar);
            dbc.ExecuteUpdate();
        }

        /// <summary>
        /// Returns the first tb_reg row, or null when none has been saved.
        /// </summary>
        public DataRow GetRegInfo() 
        {
            DataRow regInfo=null;
            string strSql = "select branch_code,branch_name,reg_key from " + VersionInfo.TablePrefix + "tb_reg ";
            dbc.SetCommand(strSql);
            DataTable table = dbc.ExecuteQuery();
            if (table.Rows.Count > 0)
                regInfo = table.Rows[0];
            return regInfo;
        }             
    }
}
