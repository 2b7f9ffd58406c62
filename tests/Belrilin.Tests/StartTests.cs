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
                menus = TheProgram.All(view).OfType<MenuStrip>().First().Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray();
            });
            Assert.Contains("File", menus);
            Assert.Contains("Analysis", menus);
            Assert.True(Program.bDVersion);
            Assert.NotNull(Program.optionsInUse);
        }
    }
}
