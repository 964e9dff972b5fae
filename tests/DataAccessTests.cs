/*
 * Builds throwaway SQLite databases under Data with the sqlite3 tool and checks that
 * DataAccess.GetData reads rows from them and throws when the file is absent.
 */
using System;
using System.Diagnostics;
using System.IO;
using DalvaTor;
using Xunit;

public class DataAccessTests
{
    internal static void MakeDatabase(string Name, string Rows)
    {
        string FileName = Path.Combine("Data", Name, "DatabaseLogin.accdb");
        // The folder must exist before File.Delete, which ignores a missing file but throws on a
        // missing directory.
        Directory.CreateDirectory(Path.GetDirectoryName(FileName));
        File.Delete(FileName);
        var Info = new ProcessStartInfo("sqlite3", FileName + " \".read UserSecurity.sql\" \"" + Rows + "\"") { UseShellExecute = false };
        Process.Start(Info).WaitForExit();
        DataAccess.DatabaseLogin = Name;
    }

    [Fact]
    public void GetDataReadsTheMatchingRow()
    {
        MakeDatabase("Read", LoginTests.Users);
        var Access = new DataAccess();
        Access.GetData("SELECT * FROM UserSecurity WHERE USERNAME = 'sam'", "UserSecurity");
        var dt = Access.GetData("SELECT * FROM UserSecurity WHERE USERNAME = 'sam'", "UserSecurity").Tables[0];
        Assert.Single(dt.Rows);
        Assert.Equal("pw", dt.Rows[0]["PASSWORD"]);
    }

    [Fact]
    public void GetDataThrowsWithoutADatabase()
    {
        // No database was built under this name, and the stub's FailIfMissing makes opening it
        // fail.
        DataAccess.DatabaseLogin = "Missing";
        Assert.ThrowsAny<Exception>(() => new DataAccess().GetData("SELECT * FROM UserSecurity", "UserSecurity"));
    }
}
