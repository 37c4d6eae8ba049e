/*
 * Checks what the program loads at start: rows from the settings file, sections numbered with a
 * gap, and a settings file path that can't be written. The last case runs in a separate runner
 * process because the program ends its own process there.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static xrServerManager.Tests.TestProgram;

namespace xrServerManager.Tests
{
    public class StartupTests
    {
        [Fact]
        public void RowsComeFromTheSettingsFile()
        {
            Reset();
            DataGridView grid = Control<DataGridView>("ServerListBox");
            Assert.Equal(2, Run(() => grid.Rows.Count));
            Assert.Equal("First", Run(() => grid.Rows[0].Cells[0].Value));
            Assert.Equal("Second", Run(() => grid.Rows[1].Cells[0].Value));
            Assert.Equal("Остановлен", Run(() => grid.Rows[1].Cells[2].Value));
        }

        /// <summary>
        /// A settings file that can't be created (here a folder stands in its place) ends the
        /// start with its message and the saved event log; this runs in a second test runner.
        /// </summary>
        [Fact]
        public void SettingsFileThatCantBeCreatedEndsTheStart()
        {
            // This variable is set only in the child runner started by RunInCopy below, which
            // takes this branch instead of the check.
            if (System.Environment.GetEnvironmentVariable("XRSM_NOCFG_RUN") != null)
            {
                File.Delete(CfgFile);
                File.Delete(Path.Combine(Path.GetDirectoryName(CfgFile), "xrServerManager_" + System.Environment.UserName + ".log"));
                // A folder at the settings file's path makes creating the file fail. The old file
                // and log are deleted first, so the log read later is this run's.
                Directory.CreateDirectory(CfgFile);
                // Answers every modal box each 200 ms so that the failure message doesn't hold up
                // the start.
                new System.Threading.Thread(() =>
                {
                    while (true)
                    {
                        foreach (Form box in Application.OpenForms)
                            if (box.Modal) box.BeginInvoke(new System.Action(() => box.DialogResult = DialogResult.OK));
                        System.Threading.Thread.Sleep(200);
                    }
                }) { IsBackground = true }.Start();
                // Starts on this thread; the program is expected to end the process here.
                ProgramStart.Start();
                return;
            }
            // The child runner must exit with 137 and print no summary. Its game folders use their
            // own name, so they don't share this run's folders.
            string copy = RunInCopy("nocfg", typeof(StartupTests).FullName + "." + nameof(SettingsFileThatCantBeCreatedEndsTheStart), "XRSM_NOCFG_RUN", 137);
            Assert.Contains("FATAL ERROR: Can't create config file [", File.ReadAllText(Path.Combine(copy, "xrServerManager_" + System.Environment.UserName + ".log")));
        }

        [Fact]
        public void SectionNumbersWithAGapLoadEveryServer()
        {
            // [server_1] becomes [server_2], and both servers must still load in order, with the
            // second one's priority of 4.
            Reset(Settings().Replace("[server_1]", "[server_2]"));
            DataGridView grid = Control<DataGridView>("ServerListBox");
            Assert.Equal(2, Run(() => grid.Rows.Count));
            Assert.Equal("Second", Run(() => grid.Rows[1].Cells[0].Value));
            Assert.Equal(4, Run(() => Program.ServerPriorities[1]));
        }
    }
}
