/*
 * Opens a new main window and checks its start state: Turtle as export and CONSTRUCT format,
 * autodetect for uploads, more than one result file format, three recent server URLs and ten tabs.
 */
using System.Windows.Forms;
using Xunit;

namespace SesameWindowsClient.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowOpensWithFormatListsAndRecentUrls()
        {
            MainWindow window = Ui.NewWindow();

            Assert.Equal("Turtle", Ui.Get<ComboBox>(window, "exportFormatBox").Text);
            Assert.Equal("Turtle", Ui.Get<ComboBox>(window, "constructQueryFormatBox").Text);
            Assert.Equal("(autodetect)", Ui.Get<ComboBox>(window, "uploadFormatComboBox").Text);
            Assert.True(Ui.Get<ComboBox>(window, "queryResultFileFormatComboBox").Items.Count > 1);
            Assert.Equal(3, Ui.Get<ComboBox>(window, "serverURLBox").Items.Count);
            Assert.Equal(10, Ui.Get<TabControl>(window, "mainWindowTabControl").TabPages.Count);
        }
    }
}
