namespace LormeVel
{
    partial class ArchivePacketDetailsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtDetails;
        private System.Windows.Forms.Label lblDetails;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnClose = new System.Windows.Forms.Button();
            txtDetails = new System.Windows.Forms.TextBox();
            lblDetails = new System.Windows.Forms.Label();
            SuspendLayout();
            // btnClose
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnClose.Location = new System.Drawing.Point(697, 516);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "Cerrar";
            btnClose.UseVisualStyleBackColor = true;
            // txtDetails
            txtDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDetails.Location = new System.Drawing.Point(12, 33);
            txtDetails.Multiline = true;
            txtDetails.Name = "txtDetails";
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtDetails.Size = new System.Drawing.Size(760, 470);
            txtDetails.TabIndex = 1;
            txtDetails.WordWrap = false;
            // lblDetails
            lblDetails.AutoSize = true;
            lblDetails.Location = new System.Drawing.Point(12, 12);
            lblDetails.Name = "lblDetails";
            lblDetails.Size = new System.Drawing.Size(135, 15);
            lblDetails.TabIndex = 0;
            lblDetails.Text = "Detalle del paquete SQL";
            // ArchivePacketDetailsForm
            AcceptButton = btnClose;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(784, 551);
            Controls.Add(btnClose);
            Controls.Add(txtDetails);
            Controls.Add(lblDetails);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(700, 450);
            Name = "ArchivePacketDetailsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Detalle paquete SQL";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
