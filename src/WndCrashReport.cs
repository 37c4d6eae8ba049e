/*
 * Crash dialog that shows an exception's message and stack frames and echoes them to Root.Console.
 * On close it compresses the program's log file into a timestamped gzip dump under the user's
 * application data folder.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
	public partial class WndCrashReport : Form
	{
		/// <summary>
		/// Directory of the running assembly, with a trailing backslash.
		/// </summary>
		String SelfPath;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WndCrashReport(Exception e)
		{
			SelfPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";

			System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;

			InitializeComponent();

			PictBox_Bug.Image = xrServerManager.Properties.Resources.bug.ToBitmap();
			Icon = xrServerManager.Properties.Resources.bug;

			ErrorInfoTextBox.Text = "Ошибка: " + e.Message + "\r\n\r\nНе пытайтесь запускать игру дважды кликом по \"fsgame.ltx\". Только при помощи файла \"xr_3da.exe\".";

			System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(e, true);
			System.Diagnostics.StackFrame[] sf = st.GetFrames();

			for (int i = 0; i < sf.Length; i++)
			{
				if (sf[i].GetFileLineNumber() != 0)
					ErrorInfoTextBox.AppendText( "\r\nМетод: " + sf[i].GetMethod().ToString() + " файл: " + sf[i].GetFileName() + " строка: " + sf[i].GetFileLineNumber().ToString() );
				else 
					ErrorInfoTextBox.AppendText("\r\nМетод: " + sf[i].GetMethod().ToString());

			}

			st = null;
			sf = null;

			Root.Console.Log("CrashReport information");
			// Copies the finished text, line by line, into the console log.
			for (int i = 0; i < ErrorInfoTextBox.Lines.Length; i++)
			{
				Root.Console.Log(ErrorInfoTextBox.Lines[i]);
			}

			// Clears the selection so the text box opens with nothing highlighted.
			ErrorInfoTextBox.Select(0, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CrashReport_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
			    // Root.Console is destroyed before the log file is opened for reading. Any
			    // exception in this block is swallowed, and closing goes on.
			    Root.Console.Destroy();
			    string path = Environment.GetEnvironmentVariable("appdata") + @"\xrServerManager\Dumps\";
			    if (!Directory.Exists(path))
			    {
			        Directory.CreateDirectory(path);
			    }

			    // The name uses a two-digit year, month, day, hour, minute and second, so dumps
			    // from closes at least a second apart get distinct names.
			    string archive = path + "DUMP_" + System.DateTime.Now.ToString("yy-MM-dd_HH-mm-ss") + ".gz";

			    FileStream fileIn = new FileStream(Root.SelfPath + Root.LogFileName, FileMode.Open);
			    BinaryReader readerIn = new BinaryReader(fileIn, System.Text.Encoding.Default);

			    FileStream fileOut = new FileStream(archive, FileMode.Create);
			    // leaveOpen is true, so fileOut must be closed separately after gz. Closing gz
			    // first writes the gzip trailer into fileOut.
			    GZipStream gz = new GZipStream(fileOut, CompressionMode.Compress, true);

			    byte[] buf = new byte[1024];
			    int size = 0;

			    while (true)
			    {
			        size = readerIn.Read(buf, 0, 1024);
			        if (size == 0)
			        {
			            break;
			        }
			        gz.Write(buf, 0, size);
			    }

			    readerIn.Close();
			    fileIn.Close();

			    gz.Flush();
			    gz.Close();
			    fileOut.Close();
			}
			catch
			{
			}
		}
	}
}
