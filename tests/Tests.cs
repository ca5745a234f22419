/*
 * Runs the program's entry point with console output captured, checks the printed name for uid
 * 501, then checks what unmanagedAuto.Invoke returns for two uids.
 */
using System;
using System.IO;
using System.Linq;
using alleTo;
using Xunit;

public class Tests
{
    [Fact]
    public void MainPrintsNameOfUid501()
    {
        // The expected name is field 0 of the first passwd line whose uid field is 501; First
        // throws if no line matches, failing the test.
        string name = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[2] == "501")[0];
        var output = new StringWriter();
        Console.SetOut(output);
        typeof(unmanagedAuto).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        Assert.Equal("pw_name w/Marshal.PtrToStringAuto(): " + name + "\npw_name w/Marshal.PtrToStringAnsi(): " + name + "\n", output.ToString());
    }

    [Fact]
    public void InvokeReturnsName()
    {
        Assert.Equal("root", unmanagedAuto.Invoke(0).pw_name);
        // A uid expected to have no passwd entry should give null.
        Assert.Null(unmanagedAuto.Invoke(4000000000));
    }
}
