/*
 * Runs the SyreRex executable as a child Mono process, each test with its own temporary home
 * folder that holds the registry store, the config folder and the log, and deletes it afterwards.
 * Run builds the Mono command line, collects stdout and stderr together and requires exit code 0.
 * Tests then check that combined output, including Mono's trace of RalbevelProtocol method
 * entries, or they check the log file or the registry's values.xml files. A registry app-path
 * entry written by one test decides which program the start-excel link launches.
 */
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SyreRex.Tests;

/// <summary>
/// Runs SyreRex.exe under Mono from its Main, with a home folder of its own (Mono's registry store and the log live
/// there). Mono's method trace shows the RalbevelProtocol method each link reaches and the arguments it gets. It runs
/// under Mono's interpreter, as the README starts it: Mono's JIT aborts the runtime when COM cannot start Excel, where
/// the interpreter throws the exception that SyreRex catches and logs.
/// </summary>
public sealed class SyreRexTests : IDisposable
{
    /// <summary>
    /// Single throws when the "SyreRexExe" metadata attribute is missing or repeated, so the type
    /// fails to initialize and no test runs.
    /// </summary>
    private static readonly string Exe = typeof(SyreRexTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
        .Single(a => a.Key == "SyreRexExe").Value!;

    // The workbook path as RalbevelLink (BellaTro.RiskFinder.Inspections) encodes it: "ralbevel://" + method + "/" + the arguments joined by "/",
    // each through WebUtility.UrlEncode. The links below are made that way, without referencing that project.
    private const string FilePath = @"C:\Users\Ann\Risk Models\Q1 #2 (50%).xlsx";
    /// <summary>
    /// F must stay the encoded form of FilePath, because the link theory expects the first traced
    /// argument to equal FilePath exactly.
    /// </summary>
    private const string F = "C%3A%5CUsers%5CAnn%5CRisk+Models%5CQ1+%232+(50%25).xlsx";

    /// <summary>
    /// xUnit makes one instance per test case, so every case gets a fresh folder, which Dispose
    /// removes recursively.
    /// </summary>
    private readonly string _home = Directory.CreateTempSubdirectory("syrerex-").FullName;

    public void Dispose() => Directory.Delete(_home, true);

    private string Run(params string[] args)
    {
        var start = new ProcessStartInfo("mono") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add("--interpreter");
        start.ArgumentList.Add("--trace=T:SyreRex.RalbevelProtocol");
        start.ArgumentList.Add(Exe);
        foreach (var arg in args) start.ArgumentList.Add(arg);
        // HOME, XDG_CONFIG_HOME and MONO_REGISTRY_PATH all point inside the temp home, so the user
        // registry lands under .mono and the machine registry under "machine".
        start.Environment["HOME"] = _home;
        start.Environment["XDG_CONFIG_HOME"] = Path.Combine(_home, ".config");
        start.Environment["MONO_REGISTRY_PATH"] = Path.Combine(_home, "machine");
        using var process = Process.Start(start)!;
        // Stderr drains asynchronously while stdout is read to its end, so neither pipe can fill
        // and stall the child; the result is stdout then stderr, not interleaved.
        var stderr = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd() + stderr.Result;
        process.WaitForExit();
        // Refused links must still exit with 0, because the program catches and logs the
        // exception.
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    private string ReadLog() => File.ReadAllText(Path.Combine(_home, ".config", "SyreRex", "logs", "SyreRex.log"));

    [Fact]
    public void Register_WritesProtocolHandlerKeys()
    {
        Run("--register");

        var key = Path.Combine(_home, ".mono", "registry", "CurrentUser", "software", "classes", "ralbevel");
        // The default value is the one with an empty name; a missing name gives null.
        string? Value(string folder, string name) => XDocument.Load(Path.Combine(folder, "values.xml")).Root!
            .Elements("value").SingleOrDefault(v => (string?)v.Attribute("name") == name)?.Value;
        Assert.Equal("BellaTro Handler", Value(key, ""));
        Assert.Equal("", Value(key, "URL Protocol"));
        Assert.Equal($"\"{Exe}\" \"%1\"", Value(Path.Combine(key, "shell", "open", "command"), ""));
    }

    [Theory]
    [InlineData(null, "No link given.")]
    [InlineData("not a link", "Invalid link.")]
    [InlineData("https://example.com/go-to-cell/a", "Only the ralbevel:// scheme is handled.")]
    [InlineData("ralbevel://go-to-nowhere/" + F, "Method 'ralbevel://go-to-nowhere' is unknown.")]
    public void FollowLink_RefusesWhatItCannotFollow(string? link, string message)
    {
        // A null link starts the program with no arguments, and the log then shows an empty link
        // after INFO [0].
        var output = link == null ? Run() : Run(link);

        Assert.Contains("System.ArgumentException: " + message, output);
        // A missing ENTER trace line shows the link was refused before any protocol method ran.
        Assert.DoesNotContain("ENTER: SyreRex.RalbevelProtocol", output);
        // Without Singleline, ".*" cannot cross a newline, so the ERROR entry must be on the line
        // right after the INFO line with the link.
        Assert.Matches($@"INFO \[0\] {Regex.Escape(link ?? "")}\r?\n.* ERROR \[0\] System.ArgumentException: {Regex.Escape(message)}", ReadLog());
    }

    [Theory]
    [InlineData("go-to-cell/" + F + "/Q1+Plan/B2%3AC10", "GoToCell", "Q1 Plan", "B2:C10")]
    [InlineData("go-to-chart/" + F + "/Q1+Plan/Chart+3", "GoToChart", "Q1 Plan", "Chart 3")]
    [InlineData("go-to-ole-object/" + F + "/Q1+Plan/Object+1", "GoToOleObject", "Q1 Plan", "Object 1")]
    [InlineData("go-to-picture/" + F + "/Q1+Plan/Picture+2", "GoToPicture", "Q1 Plan", "Picture 2")]
    [InlineData("go-to-worksheet/" + F + "/Q1+Plan", "GoToWorksheet", "Q1 Plan")]
    [InlineData("open-conditional-formats/" + F + "/Q1+Plan", "OpenConditionalFormats", "Q1 Plan", null)]
    [InlineData("open-data-model/" + F, "OpenDataModel")]
    [InlineData("open-data-validation/" + F + "/Q1+Plan/B2%3AC10", "OpenDataValidation", "Q1 Plan", "B2:C10")]
    [InlineData("open-defined-names/" + F, "OpenDefinedNames")]
    [InlineData("open-external-links/" + F, "OpenExternalLinks")]
    [InlineData("open-number-format/" + F + "/Q1+Plan/B2%3AC10", "OpenNumberFormat", "Q1 Plan", "B2:C10")]
    [InlineData("open-queries-connections/" + F + "/Query+-+Sales", "OpenQueriesConnections", "Query - Sales")]
    [InlineData("open-options/" + F + "/formulas", "OpenOptions", "formulas")]
    [InlineData("open-vba/" + F + "/Module1/12%3A15", "OpenVba", "Module1", "12:15")]
    public void FollowLink_HandsTheLinkArgumentsToItsCommand_UpToExcel(string link, string method, params string?[] arguments)
    {
        var output = Run("ralbevel://" + link);

        // The Multiline flag with \r?$ lets the pattern match the ENTER line inside the whole
        // output, capturing the method name and its argument list.
        var entered = Regex.Match(output, @"ENTER: SyreRex\.RalbevelProtocol:(\w+) \([^)]*\)\((.*)\)\r?$", RegexOptions.Multiline);
        Assert.True(entered.Success, output);
        // A string argument appears as [STRING:0x…:text] and a null as (nil); the lazy text ends
        // only at a "]" followed by ", " or the end, so a "]" inside the text does not cut it
        // short.
        var received = Regex.Matches(entered.Groups[2].Value, @"\[STRING:0x[0-9a-f]+:(.*?)\](?=, |$)|\(nil\)")
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : null);
        Assert.Equal(method, entered.Groups[1].Value);
        // For go-to-cell, "Q1+Plan" arrives as "Q1 Plan" and "B2%3AC10" as "B2:C10";
        // open-conditional-formats passes an explicit null to expect (nil).
        Assert.Equal(new[] { FilePath }.Concat(arguments), received);
        // Its own code ran on until it asked for Excel, which cannot run here.
        Assert.Contains("at SyreRex.ExcelHelper..ctor", output);
    }

    [Theory]
    [InlineData(F, FilePath + "\n")]
    [InlineData(F + "%22+%2Fx+%22", null)] // a quote would end the quoted file name and add switches
    [System.Runtime.Versioning.UnsupportedOSPlatform("windows")]
    public void StartExcel_StartsExcelFromAppPathsWithTheFile(string file, string? expected)
    {
        var excel = Path.Combine(_home, "excel");
        var received = Path.Combine(_home, "excel-arguments.txt");
        // The script writes each argument on its own line to a .part file and then renames it, so
        // the test never reads a half-written file.
        File.WriteAllText(excel, $"#!/bin/sh\nprintf '%s\\n' \"$@\" > '{received}.part' && mv '{received}.part' '{received}'\n");
        File.SetUnixFileMode(excel, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        // Mono keeps registry key folders in lower case; the default value of the excel.exe key
        // names the script.
        var appPath = Directory.CreateDirectory(Path.Combine(_home, "machine", "LocalMachine", "software", "microsoft", "windows", "currentversion", "app paths", "excel.exe"));
        new XElement("values", new XElement("value", new XAttribute("name", ""), new XAttribute("type", "string"), excel))
            .Save(Path.Combine(appPath.FullName, "values.xml"));

        var output = Run("ralbevel://start-excel/" + file);

        if (expected == null)
        {
            // A decoded quote must be refused before anything is launched, so no arguments file
            // may appear.
            Assert.Contains("System.ArgumentException: Invalid file name.", output);
            Assert.False(File.Exists(received));
            return;
        }
        // The launched program is not awaited, so this polls for up to 100 × 100 ms, ten seconds;
        // the expected text means exactly one argument arrived, the decoded path.
        for (var i = 0; i < 100 && !File.Exists(received); i++) Thread.Sleep(100);
        Assert.Equal(expected, File.ReadAllText(received));
    }
}
