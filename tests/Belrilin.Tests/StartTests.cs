/*
 * Checks the program's start-up: the main window comes up with its menus in demo mode, and a data
 * file passed as an argument is opened on a later start.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Belrilin.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReachesTheMainWindowWithItsMenusAsTheDemo()
        {
            string[] menus = null;
            TheProgram.Run(view =>
            {
                // Ampersands are stripped because they mark menu mnemonics in the menu item text.
                menus = TheProgram.All(view).OfType<MenuStrip>().First().Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray();
            });
            Assert.Contains("File", menus);
            Assert.Contains("Analysis", menus);
            // bDVersion is true when the program runs as the demo.
            Assert.True(Program.bDVersion);
            Assert.NotNull(Program.optionsInUse);
        }

        [Fact]
        public void ADataFileGivenAsTheArgumentIsOpenedOnAFirstStart()
        {
            string site = null, first = null, opened = null;
            // The first run shows no data file in the title and imports the sample, and Import
            // returns the site name that the second run uses.
            TheProgram.Run(view => { first = view.Text; site = DataFile.Import(view, DataFile.Sample); });
            // The site is passed as the start argument, and the 18 rows are the 9 Arsenic and 9
            // Chloride observations of the sample.
            TheProgram.Run(view => opened = Program.currentDataFile + " " + DataFile.Rows("SELECT * FROM data").Count, site);
            Assert.Contains("No data file selected", first);
            Assert.Equal("Site 18", opened);
        }
    }
}
