namespace LormeVel.Tests;

public class MainFormStartTests
{
    [Fact]
    public void MainWindowOpensOnTheEmptyConfig()
    {
        using MainForm form = new MainForm();
        form.Show();

        Assert.Equal(5400m, form.Field<NumericUpDown>("numTcpSocket").Value);
        Assert.Equal(5500m, form.Field<NumericUpDown>("numWatchdogPort").Value);
        ComboBox formats = form.Field<ComboBox>("comboBox1");
        Assert.Single(formats.Items);
        Assert.Equal("Formato 1", form.Field<TextBox>("txtFormatName").Text);
        Assert.Equal(8, form.Field<TabControl>("tabControl").TabPages.Count);
    }
}
