/*
 * Checks the connection settings on their own: values saved through SettingsForm come back in a
 * new instance, and Create refuses blank or malformed server addresses with fixed messages.
 */
namespace LormeVel.Tests;

public class SettingsFormTests
{
    [Fact]
    public void SavedSettingsShowAgainOnReopening() => UiThread.Run(() =>
    {
        using (SettingsForm form = new SettingsForm())
        {
            // The address is typed with spaces around it. Saving trims them, as both the reopened
            // form and the resolved endpoint show.
            form.Field<TextBox>("txtServerAddress").Text = " 127.0.0.1 ";
            form.Field<NumericUpDown>("numServerPort").Value = 5701;
            form.Field<TextBox>("txtConnectionToken").Text = "abc";
            form.Field<NumericUpDown>("numRequestTimeoutSeconds").Value = 15;
            // The save handler is called directly with a null sender; a successful save sets
            // DialogResult to OK.
            form.Call("btnSave_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        using SettingsForm reopened = new SettingsForm();
        Assert.Equal("127.0.0.1", reopened.Field<TextBox>("txtServerAddress").Text);
        Assert.Equal(5701m, reopened.Field<NumericUpDown>("numServerPort").Value);
        Assert.Equal("abc", reopened.Field<TextBox>("txtConnectionToken").Text);
        Assert.Equal(15m, reopened.Field<NumericUpDown>("numRequestTimeoutSeconds").Value);
        Assert.Equal(("127.0.0.1", 5701), ClientConnectionSettings.LoadFromAppSettings().ResolveServerEndpoint());
    });

    [Theory]
    [InlineData("  ", "La direccion o URL del servidor es obligatoria.")]
    [InlineData("no es un host", "La direccion o URL del servidor no es valida.")]
    public void BadAddressesAreRefused(string address, string message)
    {
        // The port, cap and timeout are all valid, so the address alone decides which error is
        // thrown.
        InvalidOperationException error = Assert.Throws<InvalidOperationException>(
            () => ClientConnectionSettings.Create(address, 5700, null, 1024, 30));
        Assert.Equal(message, error.Message);
    }
}
