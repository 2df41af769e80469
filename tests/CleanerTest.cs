/*
 * Runs the ExecuterCleaner program on a folder of pid-named files, given as an argument or as the
 * working directory, and checks that it kills only the process whose executable is named
 * PDFExecuter and deletes the stale pid files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class CleanerTest
{
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void KillsExecutersAndDeletesStaleFiles(bool folderArgument)
	{
		string dir = Directory.CreateTempSubdirectory().FullName;
		string executer = Path.Combine(Directory.CreateTempSubdirectory().FullName, "PDFExecuter");
		File.Copy("/bin/sleep", executer);
		Process job = Process.Start(executer, "60"), other = Process.Start("sleep", "60");
		foreach (string name in new[] { job.Id + "", other.Id + "", "999999999", "notes" })
			File.WriteAllText(Path.Combine(dir, name), "");
		var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folderArgument ? "" : dir };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ExecuterCleaner.dll"));
		if (folderArgument)
			start.ArgumentList.Add(dir);
		Process.Start(start).WaitForExit();
		Assert.True(job.HasExited);
		Assert.False(other.HasExited);
		other.Kill();
		// Only the surviving process's file and the non-numeric file should remain; Order makes
		// the listing order irrelevant.
		Assert.Equal(new[] { other.Id + "", "notes" }, Directory.GetFiles(dir).Select(Path.GetFileName).Order());
	}
}
