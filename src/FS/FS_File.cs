/*
 * Wraps whole-file text reads and writes so that any I/O exception is logged through
 * Root.g_Main.Log with the path and message, then turned into a false result. The read overloads
 * set the out buffer to null on failure, so callers must check the return value before using it.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;

namespace xrServerManager.FS
{
	public static class FS_File
	{
		/// <summary>
		/// Without an encoding argument, File.WriteAllText writes UTF-8 without a byte-order mark.
		/// The Encoding overloads below let the caller choose the encoding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool WriteAllText(string path, string content)
		{
			try
			{
				File.WriteAllText(path, content);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось записать файл: " + path + ".", "Ошибка: " + E.Message);
				return false;
			}

			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool WriteAllText(string path, string content, Encoding encoding)
		{
			try
			{
				File.WriteAllText(path, content, encoding);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось записать файл: " + path + ".", "Ошибка: " + E.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each array element becomes one line followed by a newline, so an empty array produces an
		/// empty file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool WriteAllLines(string path, string[] content)
		{
			try
			{
				File.WriteAllLines(path, content);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось записать файл: " + path + ".", "Ошибка: " + E.Message);
				return false;
			}

			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool WriteAllLines(string path, string[] content, Encoding encoding)
		{
			try
			{
				File.WriteAllLines(path, content, encoding);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось записать файл: " + path + ".", "Ошибка: " + E.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Without an encoding, File.ReadAllLines detects a byte-order mark and otherwise reads
		/// UTF-8. Each line comes back without its terminator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ReadAllLines(string path, out string[] buffer)
		{
			try
			{
				buffer = File.ReadAllLines(path);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось прочитать файл: " + path + ".", "Ошибка: " + E.Message);
				buffer = null;
				return false;
			}

			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ReadAllLines(string path, Encoding encoding, out string[] buffer)
		{
			try
			{
				buffer = File.ReadAllLines(path, encoding);
			}
			catch (Exception E)
			{
				Root.g_Main.Log("Не удалось прочитать файл: " + path + ".", "Ошибка: " + E.Message);
				buffer = null;
				return false;
			}

			return true;
		}
	}
}
