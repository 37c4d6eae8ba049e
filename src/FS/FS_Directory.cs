/*
 * Wraps directory creation so that failures are logged through Root.g_Main.Log with the path and
 * exception message instead of being thrown. Callers choose between a bool result with an out
 * parameter and a null-returning form.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace xrServerManager.FS
{
	public static class FS_Directory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Create(string path, out DirectoryInfo info)
		{
			try
			{
				info = Directory.CreateDirectory(path);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось создать папку: " + path + ".", "Ошибка: " + E.Message);
				info = null;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns null on failure. An existing directory is not an error, since CreateDirectory
		/// then returns its info.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DirectoryInfo Create(string path)
		{
			DirectoryInfo info = null;
			try
			{
				info = Directory.CreateDirectory(path);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось создать папку: " + path + ".", "Ошибка: " + E.Message);
			}

			return info;
		}
	}
}
