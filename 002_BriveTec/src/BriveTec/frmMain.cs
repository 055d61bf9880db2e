/*
 * Hosts a scheduler bound to an in-memory list of TBL_APPOINTMENT records, with a Settings and an
 * Exit button above it. Editing an appointment opens frmAppointment as a modal dialog. Closing the
 * settings dialog recomputes the range of days from the settings. SetControlCaptions replaces the
 * two buttons' English captions after InitializeComponent has set them.
 */
namespace BriveTec
{
    using DAL;
    using DevExpress.XtraEditors;
    using DevExpress.XtraScheduler;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class frmMain : XtraForm
    {
        private IContainer components;
        private SchedulerControl schedulerControl;
        private SchedulerStorage schedulerStorage;
        private Panel pnlButtons;
        private SimpleButton btnSettings;
        private SimpleButton btnExit;
        // The appointments live while the program runs; nothing keeps them elsewhere.
        private BindingList<TBL_APPOINTMENT> appointments = new BindingList<TBL_APPOINTMENT>();

        public frmMain()
        {
            this.InitializeComponent();
            this.SetControlCaptions();
            this.SetLimitInterval();
        }

        /// <summary>
        /// Limits the scheduler to the days from today minus daysBack to today plus daysForward.
        /// </summary>
        private void SetLimitInterval()
        {
            // With the defaults 7 and 30, the interval runs from midnight seven days back to
            // midnight 31 days ahead; the +1 keeps the whole of the 30th day inside.
            this.schedulerControl.LimitInterval = new TimeInterval(
                DateTime.Today.AddDays(-Properties.Settings.Default.daysBack),
                DateTime.Today.AddDays(Properties.Settings.Default.daysForward + 1));
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (frmAppSet frm = new frmAppSet())
            {
                frm.ShowDialog(this);
            }
            this.SetLimitInterval();
        }

        private void schedulerControl_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            using (frmAppointment frm = new frmAppointment(this.schedulerControl, e.Appointment))
            {
                frm.ShowDialog(this);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The storage's DataSource is assigned before schedulerControl.Storage, whose setter hooks
        /// that list's changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.schedulerControl = new SchedulerControl();
            this.schedulerStorage = new SchedulerStorage();
            this.pnlButtons = new Panel();
            this.btnSettings = new SimpleButton();
            this.btnExit = new SimpleButton();
            this.pnlButtons.SuspendLayout();
            base.SuspendLayout();
            // The custom fields are the ones AppFormCtrl reads; "ContrastAllergies" is spelled
            // with one "l" in TBL_APPOINTMENT.
            this.schedulerStorage.Appointments.DataSource = this.appointments;
            this.schedulerStorage.Appointments.Mappings.Start = "ADateStart";
            this.schedulerStorage.Appointments.Mappings.End = "ADateEnd";
            this.schedulerStorage.Appointments.Mappings.Subject = "Subject";
            this.schedulerStorage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("ProcedureName", "ProcedureName"));
            this.schedulerStorage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("PatientID", "PatientID"));
            this.schedulerStorage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("ReferrerName", "ReferrerName"));
            this.schedulerStorage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("BodyPart", "BodyPart"));
            this.schedulerStorage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("ContrastAllergies", "ContrastAlergies"));
            this.schedulerStorage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping("PregnancyStatus", "PregnancyStatus"));
            this.schedulerControl.Dock = DockStyle.Fill;
            this.schedulerControl.Name = "schedulerControl";
            this.schedulerControl.Storage = this.schedulerStorage;
            this.schedulerControl.TabIndex = 0;
            this.schedulerControl.EditAppointmentFormShowing += new EventHandler<AppointmentFormEventArgs>(this.schedulerControl_EditAppointmentFormShowing);
            this.pnlButtons.Controls.Add(this.btnSettings);
            this.pnlButtons.Controls.Add(this.btnExit);
            this.pnlButtons.Dock = DockStyle.Top;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(720, 34);
            this.pnlButtons.TabIndex = 1;
            this.btnSettings.Location = new System.Drawing.Point(6, 6);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(94, 22);
            this.btnSettings.TabIndex = 0;
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            this.btnExit.Location = new System.Drawing.Point(106, 6);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(94, 22);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(720, 480);
            base.Controls.Add(this.schedulerControl);
            base.Controls.Add(this.pnlButtons);
            base.Name = "frmMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BriveTec";
            this.pnlButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void SetControlCaptions()
        {
            this.btnSettings.Text = GUIStrings.sSettings;
            this.btnExit.Text = GUIStrings.sExit;
        }
    }
}
