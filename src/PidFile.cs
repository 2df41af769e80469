/*
 * Lists a directory's files as full paths and deletes one file named within it.
 */
using System.IO;

namespace Weldetix.Common
{
	public class PidFile
	{
		public static string[] GetPidFiles(string path)
		{
			return Directory.GetFiles(path);
		}

		public static void DeletePidFile(string path, string pid)
		{
			File.Delete(Path.Combine(path, pid));
		}
	}
}
