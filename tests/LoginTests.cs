/*
 * Checks LoginDatabase against freshly built databases and reads back the caption of any message
 * box Authentication shows, closing it on a timer so the modal box cannot block the test. Tests
 * share the Data folder and the static DatabaseLogin, hence no parallel runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DalvaTor.Permission;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoginTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with Role null and LoginTry
    /// 3.
    /// </summary>
    string Role;
    int LoginTry = 3;

    static string Shown(Action Login)
    {
        string Caption = null;
        // A Windows Forms timer ticks only while messages are pumped, which a shown message box
        // does; if nothing is shown, Caption stays null.
        var Clicker = new Timer { Interval = 100 };
        Clicker.Tick += (s, e) =>
        {
            // ToArray copies the list first because closing a form removes it from OpenForms
            // during the loop.
            foreach (Form Box in Application.OpenForms.Cast<Form>().ToArray())
            {
                Caption = Box.Text;
                Box.Close();
            }
        };
        Clicker.Start();
        Login();
        Clicker.Stop();
        return Caption;
    }

    string LogIn(string Rows, string Username, string Password)
    {
        DataAccessTests.MakeDatabase("Login", Rows);
        return Shown(() => new LoginDatabase().Authentication(Username, Password, ref Role, ref LoginTry));
    }

    public const string Users = "INSERT INTO UserSecurity VALUES ('admin','secret',1),('sam','pw',2)";

    [Fact]
    public void GetAuthenticationFindsTheMatchingRow()
    {
        var dt = new DataTable();
        dt.Columns.Add("USERNAME");
        dt.Columns.Add("PASSWORD");
        dt.Columns.Add("ROLE_ID");
        dt.Rows.Add("admin", "secret", "1");
        dt.Rows.Add("sam", "pw", "2");
        string Role = "none";
        Assert.False(new LoginDatabase().GetAuthentication(dt, "sam", "wrong", ref Role));
        Assert.Equal("none", Role);
        Assert.True(new LoginDatabase().GetAuthentication(dt, "sam", "pw", ref Role));
        Assert.Equal("2", Role);
    }

    [Fact]
    public void AuthenticationGreetsAdministratorAndUser()
    {
        Assert.Equal("Login Security", LogIn(Users, "admin", "secret"));
        Assert.Equal("1", Role);
        Assert.Equal(3, LoginTry);
        LogIn(Users, "sam", "pw");
        Assert.Equal("2", Role);
    }

    [Fact]
    public void WrongPasswordCostsATry()
    {
        Assert.Equal("Login Security", LogIn(Users, "sam", "wrong"));
        Assert.Null(Role);
        Assert.Equal(2, LoginTry);
    }

    [Fact]
    public void EmptyTableShowsNothingAndCostsNoTry()
    {
        Assert.Null(LogIn("", "sam", "pw"));
        Assert.Equal(3, LoginTry);
    }
}
