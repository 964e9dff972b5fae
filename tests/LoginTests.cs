using System.Data;
using DalvaTor.Permission;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoginTests
{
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
}
