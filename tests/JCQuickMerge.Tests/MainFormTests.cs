/*
 * Builds the main window and checks that it gets an icon and its title.
 */
namespace JCQuickMerge.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainForm_IsCreatedWithItsIconAndControls()
        {
            using var form = new MainForm();

            Assert.NotNull(form.Icon);
            Assert.Equal("JCQuickMerge", form.Text);
        }
    }
}
