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
    }
}
