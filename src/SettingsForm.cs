/*
 * A connection-settings dialog. The constructor builds the controls, then fills them from the
 * saved user settings and corrects out-of-range numbers on the way. Guardar, or Enter, passes the
 * five values to ClientConnectionSettings.Create, saves the result and closes with OK. Cancelar,
 * or Escape, closes with Cancel and writes nothing.
 */
using System;
using System.Windows.Forms;

namespace LormeVel
{
    public class SettingsForm : Form
    {
        private System.ComponentModel.IContainer? components = null;

        private Label lblServerAddress = null!;
        private TextBox txtServerAddress = null!;
        private Label lblServerPort = null!;
        private NumericUpDown numServerPort = null!;
        private Label lblConnectionToken = null!;
        private TextBox txtConnectionToken = null!;
        private Label lblMaxResponseBytes = null!;
        private NumericUpDown numMaxResponseBytes = null!;
        private Label lblRequestTimeoutSeconds = null!;
        private NumericUpDown numRequestTimeoutSeconds = null!;
        private Button btnSave = null!;
        private Button btnCancel = null!;

        public SettingsForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent: the controls, and the Minimum and Maximum that
            // Clamp reads, exist only after it runs.
            LoadSettingsIntoControls();
        }

        private void LoadSettingsIntoControls()
        {
            var s = Properties.Settings.Default;
            // A blank or whitespace-only saved address falls back to the default host text instead
            // of leaving the box empty.
            txtServerAddress.Text = string.IsNullOrWhiteSpace(s.ServerAddress) ? "vms.example" : s.ServerAddress;
            numServerPort.Value = Clamp(numServerPort, s.ServerPort, ClientConnectionSettings.DefaultPort);
            txtConnectionToken.Text = s.ConnectionToken ?? string.Empty;
            numMaxResponseBytes.Value = Clamp(numMaxResponseBytes, s.MaxResponseBytes, ClientConnectionSettings.DefaultMaxResponseBytes);
            numRequestTimeoutSeconds.Value = Clamp(numRequestTimeoutSeconds, s.RequestTimeoutSeconds, ClientConnectionSettings.DefaultRequestTimeoutSeconds);
        }

        private void btnSave_Click(object? sender, EventArgs e)
        {
            try
            {
                var settings = ClientConnectionSettings.Create(
                    txtServerAddress.Text,
                    (int)numServerPort.Value,
                    txtConnectionToken.Text,
                    (int)numMaxResponseBytes.Value,
                    (int)numRequestTimeoutSeconds.Value);
                // Saving comes before DialogResult is set, so a failure in Create or
                // SaveToAppSettings reaches the catch below and the dialog stays open with the
                // typed values.
                settings.SaveToAppSettings();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error de configuracion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A stored value of 0 or less counts as unset and is replaced by the fallback, which is
        /// then held to the control's range as well, because assigning Value outside
        /// Minimum..Maximum throws. Example: a saved timeout of 5000 becomes 3600, and a saved port
        /// of -1 becomes the default port.
        /// </summary>
        private static decimal Clamp(NumericUpDown control, int value, int fallback)
        {
            var normalized = value <= 0 ? fallback : value;
            if (normalized < control.Minimum)
            {
                return control.Minimum;
            }

            if (normalized > control.Maximum)
            {
                return control.Maximum;
            }

            return normalized;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblServerAddress = new Label();
            txtServerAddress = new TextBox();
            lblServerPort = new Label();
            numServerPort = new NumericUpDown();
            lblConnectionToken = new Label();
            txtConnectionToken = new TextBox();
            lblMaxResponseBytes = new Label();
            numMaxResponseBytes = new NumericUpDown();
            lblRequestTimeoutSeconds = new Label();
            numRequestTimeoutSeconds = new NumericUpDown();
            btnSave = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numServerPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMaxResponseBytes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRequestTimeoutSeconds).BeginInit();
            SuspendLayout();
            // 
            // lblServerAddress
            // 
            lblServerAddress.AutoSize = true;
            lblServerAddress.Location = new Point(16, 18);
            lblServerAddress.Name = "lblServerAddress";
            lblServerAddress.Size = new Size(121, 15);
            lblServerAddress.TabIndex = 0;
            lblServerAddress.Text = "URL / IP del servidor:";
            // 
            // txtServerAddress
            // 
            txtServerAddress.Location = new Point(188, 15);
            txtServerAddress.Name = "txtServerAddress";
            txtServerAddress.Size = new Size(308, 23);
            txtServerAddress.TabIndex = 1;
            // 
            // lblServerPort
            // 
            lblServerPort.AutoSize = true;
            lblServerPort.Location = new Point(16, 52);
            lblServerPort.Name = "lblServerPort";
            lblServerPort.Size = new Size(100, 15);
            lblServerPort.TabIndex = 2;
            lblServerPort.Text = "Puerto de acceso:";
            // 
            // numServerPort
            // 
            numServerPort.Location = new Point(188, 49);
            numServerPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            numServerPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numServerPort.Name = "numServerPort";
            numServerPort.Size = new Size(120, 23);
            numServerPort.TabIndex = 3;
            numServerPort.Value = new decimal(new int[] { 5700, 0, 0, 0 });
            // 
            // lblConnectionToken
            // 
            lblConnectionToken.AutoSize = true;
            lblConnectionToken.Location = new Point(16, 86);
            lblConnectionToken.Name = "lblConnectionToken";
            lblConnectionToken.Size = new Size(122, 15);
            lblConnectionToken.TabIndex = 4;
            lblConnectionToken.Text = "Token de conexion:";
            // 
            // txtConnectionToken
            // 
            txtConnectionToken.Location = new Point(188, 83);
            txtConnectionToken.Name = "txtConnectionToken";
            txtConnectionToken.Size = new Size(308, 23);
            txtConnectionToken.TabIndex = 5;
            txtConnectionToken.UseSystemPasswordChar = true;
            // 
            // lblMaxResponseBytes
            // 
            lblMaxResponseBytes.AutoSize = true;
            lblMaxResponseBytes.Location = new Point(16, 120);
            lblMaxResponseBytes.Name = "lblMaxResponseBytes";
            lblMaxResponseBytes.Size = new Size(161, 15);
            lblMaxResponseBytes.TabIndex = 6;
            lblMaxResponseBytes.Text = "Tam. max. respuesta (bytes):";
            // 
            // numMaxResponseBytes
            // 
            numMaxResponseBytes.Location = new Point(188, 117);
            numMaxResponseBytes.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            numMaxResponseBytes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numMaxResponseBytes.Name = "numMaxResponseBytes";
            numMaxResponseBytes.Size = new Size(160, 23);
            numMaxResponseBytes.TabIndex = 7;
            numMaxResponseBytes.Value = new decimal(new int[] { 10485760, 0, 0, 0 });
            // 
            // lblRequestTimeoutSeconds
            // 
            lblRequestTimeoutSeconds.AutoSize = true;
            lblRequestTimeoutSeconds.Location = new Point(16, 154);
            lblRequestTimeoutSeconds.Name = "lblRequestTimeoutSeconds";
            lblRequestTimeoutSeconds.Size = new Size(121, 15);
            lblRequestTimeoutSeconds.TabIndex = 8;
            lblRequestTimeoutSeconds.Text = "Tiempo espera (seg):";
            // 
            // numRequestTimeoutSeconds
            // 
            numRequestTimeoutSeconds.Location = new Point(188, 151);
            numRequestTimeoutSeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            numRequestTimeoutSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numRequestTimeoutSeconds.Name = "numRequestTimeoutSeconds";
            numRequestTimeoutSeconds.Size = new Size(120, 23);
            numRequestTimeoutSeconds.TabIndex = 9;
            numRequestTimeoutSeconds.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // btnSave
            // 
            btnSave.Location = new Point(340, 194);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 27);
            btnSave.TabIndex = 10;
            btnSave.Text = "Guardar";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(421, 194);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 27);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancelar";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(514, 236);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(numRequestTimeoutSeconds);
            Controls.Add(lblRequestTimeoutSeconds);
            Controls.Add(numMaxResponseBytes);
            Controls.Add(lblMaxResponseBytes);
            Controls.Add(txtConnectionToken);
            Controls.Add(lblConnectionToken);
            Controls.Add(numServerPort);
            Controls.Add(lblServerPort);
            Controls.Add(txtServerAddress);
            Controls.Add(lblServerAddress);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ajustes de conexion";
            ((System.ComponentModel.ISupportInitialize)numServerPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMaxResponseBytes).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRequestTimeoutSeconds).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
