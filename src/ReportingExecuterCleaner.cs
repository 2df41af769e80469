/*
 * Kills ReportingExecutor or PDFExecuter processes listed as pid files in the current directory or
 * the first argument's, deleting each file once its process ends.
 */
using System;
using System.Diagnostics;
using System.IO;

using Weldetix.Common;

namespace ExecuterCleaner
{
	class ReportingExecuterCleaner
	{
		static void Main(string[] args)
		{
			string path = Directory.GetCurrentDirectory();

			if (args.Length > 0)
				path = args[0];

			foreach(string pidFile in PidFile.GetPidFiles(path))
			{
				// Each file's name is the process id.
				string pid = Path.GetFileName(pidFile);
				try
				{
					using Process process = Process.GetProcessById(Int32.Parse(pid));
					if (process.ProcessName.Equals("ReportingExecutor") || process.ProcessName.Equals("PDFExecuter"))
					{
						process.Kill();
						process.WaitForExit();
						PidFile.DeletePidFile(path, pid);
						Trace.WriteLine("[ExecuterCleaner][Destroy Process] PID=" + pid);
					}
				}
				catch(ArgumentException e)
				{
					// No process has this id, so the stale file is dropped; other failures keep
					// the file.
					PidFile.DeletePidFile(path, pid);
					Trace.WriteLine("[ExecuterCleaner] Could not kill process (" + pid + ")\r\n" + e.ToString());
				}
				catch(Exception ex)
				{
					Trace.WriteLine("[ExecuterCleaner] Could not kill process (" + pid + ")\r\n" + ex.ToString());
				}
			}
		}
	}
}
