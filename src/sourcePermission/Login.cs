/*
 * Checks a user name and password against every row of the UserSecurity table and reports the
 * outcome in a message box. Authentication loads the whole table through DataAccess and hands it
 * to GetAuthentication to find a match. On a match it greets the user by role; otherwise it lowers
 * the caller's remaining tries. Role and LoginTry are passed by reference so both results reach
 * the caller.
 */
using System;
using System.Windows.Forms;
using System.Data;
namespace DalvaTor.Permission
{
    public delegate void Authentication(string Username, string Password, ref string Role, ref int LoginTry);
    public delegate bool GetAuthentication(DataTable dt, string UserName, string Password, ref string Role);
    public class LoginDatabase
    {
        DataAccess Access = new DataAccess();
        DataSet ds;

        public void Authentication(string Username, string Password, ref string Role, ref int LoginTry)
        {
            ds = Access.GetData("SELECT * FROM UserSecurity", "UserSecurity");
            // If the query returns no table or no rows, no message is shown and LoginTry is left
            // unchanged.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (GetAuthentication(ds.Tables[0], Username, Password, ref Role))
                {
                    // Role ID "1" gets the administrator greeting; any other matched role gets the
                    // plain one.
                    if (Role == "1")
                    {
                        MessageBox.Show("Hi: " + Username + " Your an Administrator", "Login Security");
                    }
                    else
                    {
                        MessageBox.Show("Hi User " + Username, "Login Security");
                    }
                }
                else
                {
                    // Counts down from the caller's value, for example 3 becomes 2 after one wrong
                    // attempt.
                    LoginTry -= 1;
                    MessageBox.Show("Please Try Again!", "Login Security");
                }
            }
        }

        public bool GetAuthentication(DataTable dt, string UserName, string Password, ref string Role)
        {
           
            string _username, _password, _role = null;
            bool autho = false;
            try
            {
                if (dt.Rows.Count > 0)
                {
                    // The loop does not stop at a match, so if several rows share the same name
                    // and password, Role ends as the role of the last one.
                    for (int r = 0; r < dt.Rows.Count; r++)
                    {
                        _username   = dt.Rows[r]["USERNAME"].ToString();
                        _password   = dt.Rows[r]["PASSWORD"].ToString();
                        _role       = dt.Rows[r]["ROLE_ID"].ToString();
                        // Exact, case-sensitive comparison of each column's string form with the
                        // given values.
                        if (_username == UserName && _password == Password)
                        {
                            autho = true;
                            Role = _role;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed because: " + ex);
            }
            return autho;
        }
        
    }
}
