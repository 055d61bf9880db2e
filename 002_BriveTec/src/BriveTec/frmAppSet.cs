/*
 * A settings dialog: on load it fills its editors from the application's saved settings (port,
 * server, GUI language and day counts back and forward), and Save writes the edited values back,
 * persists them and closes the form. After layout, the label and button captions are replaced with
 * strings from GUIStrings, so the designer texts serve only as defaults. The form has no control
 * box, so Save is its visible way out.
 */
namespace BriveTec
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frmAppSet : XtraForm
    {
        private IContainer components;
        private LabelControl lblDaysB;
        private LabelControl lblDaysF;
        private LabelControl lblGUI;
        private LabelControl lblPort;
        private LabelControl lblServer;
        private SpinEdit spinDaysBack;
        private SpinEdit spinDaysFor;
        private TextEdit txtPort;
        private TextEdit txtServer;
        private ComboBoxEdit cbLan;
        private SimpleButton btnOK;

        public frmAppSet()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so these captions overwrite the designer's texts.
            this.SetControlCaptions();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A non-numeric or out-of-range port makes Convert.ToInt32 throw before any setting is
            // assigned, so nothing is saved.
            Properties.Settings.Default.Port = Convert.ToInt32(this.txtPort.Text);
            Properties.Settings.Default.Server = this.txtServer.Text;
            Properties.Settings.Default.Language = this.cbLan.Text;
            // The cast drops any fraction; the n0 mask keeps the spin editors showing whole
            // numbers.
            Properties.Settings.Default.daysBack = (int)this.spinDaysBack.Value;
            Properties.Settings.Default.daysForward = (int)this.spinDaysFor.Value;
            // Without Save the new values would last only for this run.
            Properties.Settings.Default.Save();
            this.Close();
        }

        private void cbLan_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmAppSet_Load(object sender, EventArgs e)
        {
            this.txtPort.Text = Properties.Settings.Default.Port.ToString();
            this.txtServer.Text = Properties.Settings.Default.Server;
            this.cbLan.Text = Properties.Settings.Default.Language;
            this.spinDaysFor.Value = Properties.Settings.Default.daysForward;
            this.spinDaysBack.Value = Properties.Settings.Default.daysBack;
        }

        private void InitializeComponent()
        {
            this.cbLan = new ComboBoxEdit();
            this.btnOK = new SimpleButton();
            this.txtPort = new TextEdit();
            this.txtServer = new TextEdit();
            this.spinDaysBack = new SpinEdit();
            this.spinDaysFor = new SpinEdit();
            this.lblPort = new LabelControl();
            this.lblServer = new LabelControl();
            this.lblGUI = new LabelControl();
            this.lblDaysB = new LabelControl();
            this.lblDaysF = new LabelControl();
            this.cbLan.Properties.BeginInit();
            this.txtPort.Properties.BeginInit();
            this.txtServer.Properties.BeginInit();
            this.spinDaysBack.Properties.BeginInit();
            this.spinDaysFor.Properties.BeginInit();
            base.SuspendLayout();
            this.cbLan.Location = new System.Drawing.Point(122, 65);
            this.cbLan.Name = "cbLan";
            this.cbLan.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbLan.Properties.Items.AddRange(new object[] { "Polski", "Deutsch", "English" });
            this.cbLan.Size = new System.Drawing.Size(237, 20);
            this.cbLan.TabIndex = 7;
            this.cbLan.SelectedIndexChanged += new EventHandler(this.cbLan_SelectedIndexChanged);
            this.btnOK.Location = new System.Drawing.Point(265, 133);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 22);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&Save";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.txtPort.AllowDrop = true;
            this.txtPort.Location = new System.Drawing.Point(122, 13);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(237, 20);
            this.txtPort.TabIndex = 5;
            this.txtPort.EditValueChanged += new EventHandler(this.txtPort_EditValueChanged);
            this.txtServer.Location = new System.Drawing.Point(122, 39);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(237, 20);
            this.txtServer.TabIndex = 4;
            this.spinDaysBack.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinDaysBack.Location = new System.Drawing.Point(122, 91);
            this.spinDaysBack.Name = "spinDaysBack";
            this.spinDaysBack.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinDaysBack.Properties.Mask.EditMask = "n0";
            this.spinDaysBack.Size = new System.Drawing.Size(50, 20);
            this.spinDaysBack.TabIndex = 8;
            this.spinDaysFor.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinDaysFor.Location = new System.Drawing.Point(308, 91);
            this.spinDaysFor.Name = "spinDaysFor";
            this.spinDaysFor.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinDaysFor.Properties.Mask.EditMask = "n0";
            this.spinDaysFor.Size = new System.Drawing.Size(51, 20);
            this.spinDaysFor.TabIndex = 9;
            this.lblPort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblPort.Appearance.Options.UseTextOptions = true;
            this.lblPort.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblPort.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblPort.Location = new System.Drawing.Point(12, 16);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(104, 17);
            this.lblPort.TabIndex = 10;
            this.lblPort.Text = "Port:";
            this.lblServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblServer.Appearance.Options.UseTextOptions = true;
            this.lblServer.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblServer.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblServer.Location = new System.Drawing.Point(12, 42);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(104, 17);
            this.lblServer.TabIndex = 11;
            this.lblServer.Text = "Server:";
            this.lblGUI.Appearance.Options.UseTextOptions = true;
            this.lblGUI.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblGUI.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblGUI.Location = new System.Drawing.Point(12, 68);
            this.lblGUI.Name = "lblGUI";
            this.lblGUI.Size = new System.Drawing.Size(104, 17);
            this.lblGUI.TabIndex = 12;
            this.lblGUI.Text = "GUI Language:";
            this.lblDaysB.Appearance.Options.UseTextOptions = true;
            this.lblDaysB.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblDaysB.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblDaysB.Location = new System.Drawing.Point(12, 94);
            this.lblDaysB.Name = "lblDaysB";
            this.lblDaysB.Size = new System.Drawing.Size(105, 13);
            this.lblDaysB.TabIndex = 13;
            this.lblDaysB.Text = "Days backwords:";
            this.lblDaysF.Appearance.Options.UseTextOptions = true;
            this.lblDaysF.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblDaysF.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblDaysF.Location = new System.Drawing.Point(217, 94);
            this.lblDaysF.Name = "lblDaysF";
            this.lblDaysF.Size = new System.Drawing.Size(85, 13);
            this.lblDaysF.TabIndex = 14;
            this.lblDaysF.Text = "Days forward:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(371, 166);
            base.ControlBox = false;
            base.Controls.Add(this.lblDaysF);
            base.Controls.Add(this.lblDaysB);
            base.Controls.Add(this.lblGUI);
            base.Controls.Add(this.lblServer);
            base.Controls.Add(this.lblPort);
            base.Controls.Add(this.txtServer);
            base.Controls.Add(this.txtPort);
            base.Controls.Add(this.cbLan);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.spinDaysFor);
            base.Controls.Add(this.spinDaysBack);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAppSet";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Application settings";
            base.Load += new EventHandler(this.frmAppSet_Load);
            this.cbLan.Properties.EndInit();
            this.txtPort.Properties.EndInit();
            this.txtServer.Properties.EndInit();
            this.spinDaysBack.Properties.EndInit();
            this.spinDaysFor.Properties.EndInit();
            base.ResumeLayout(false);
        }

        private void SetControlCaptions()
        {
            this.lblGUI.Text = GUIStrings.sGUI;
            this.lblServer.Text = GUIStrings.sServer;
            this.lblPort.Text = GUIStrings.sPort;
            this.lblDaysB.Text = GUIStrings.sdaysB;
            this.lblDaysF.Text = GUIStrings.sdaysF;
            this.btnOK.Text = GUIStrings.sSave;
        }

        private void txtPort_EditValueChanged(object sender, EventArgs e)
        {
        }
    }
}
