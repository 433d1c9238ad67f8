/*
 * Opens the main window with no gateway behind it and checks the state it starts in: both port
 * defaults, a single format named Formato 1, eight tabs and nothing unsaved.
 */
namespace LormeVel.Tests;

public class MainFormStartTests
{
    [Fact]
    public void MainWindowOpensOnTheEmptyConfig() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();

        Assert.Equal(5400m, form.Field<NumericUpDown>("numTcpSocket").Value);
        Assert.Equal(5500m, form.Field<NumericUpDown>("numWatchdogPort").Value);
        Assert.Single(form.Field<ComboBox>("cboFormat").Items);
        Assert.Equal("Formato 1", form.Field<TextBox>("txtFormatName").Text);
        Assert.Equal(8, form.Field<TabControl>("tabControl").TabPages.Count);
        Assert.False((bool)form.Call("HasUnsavedChanges")!);
    });
}
