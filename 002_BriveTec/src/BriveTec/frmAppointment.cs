/*
 * Edits one scheduler appointment and a patient record in one dialog, whose editors AddRow lays
 * out in two columns. The constructor fills the left column from the AppFormCtrl it builds over
 * the appointment. OK writes the edited values back to that controller and calls ApplyChanges only
 * when IsAppointmentChanged reports a change; Cancel closes without touching the controller. Save
 * builds a TBL_PATIENT from the right column and stores the key that clsParis.SaveObject returns
 * as the controller's patient ID.
 */
namespace BriveTec
{
    using DAL;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraScheduler;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Edits one appointment through AppFormCtrl, and sends its patient to the PARIS server.
    /// </summary>
    public class frmAppointment : XtraForm
    {
        private IContainer components;
        private AppFormCtrl controller;
        private LabelControl lblSubject;
        private LabelControl lblStart;
        private LabelControl lblEnd;
        private LabelControl lblProcedure;
        private LabelControl lblReferrer;
        private LabelControl lblBodypart;
        private LabelControl lblAllergies;
        private LabelControl lblPregnancy;
        private LabelControl lblPatientID;
        private LabelControl lblLastname;
        private LabelControl lblFirstName;
        private LabelControl lblDOB;
        private LabelControl lblSex;
        private LabelControl lblPhone;
        private LabelControl lblEmail;
        private LabelControl lblAddress;
        private TextEdit txtSubject;
        private DateEdit dateStart;
        private DateEdit dateEnd;
        private TextEdit txtProcedure;
        private TextEdit txtReferrer;
        private TextEdit txtBodypart;
        private TextEdit txtAllergies;
        private TextEdit txtPregnancy;
        private TextEdit txtPatientID;
        private TextEdit txtLastname;
        private TextEdit txtFirstName;
        private DateEdit dateDOB;
        private TextEdit txtSex;
        private TextEdit txtPhone;
        private TextEdit txtEmail;
        private TextEdit txtAddress;
        private SimpleButton btnSavePatient;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public frmAppointment(SchedulerControl control, Appointment appointment)
        {
            // InitializeComponent must run first, since it creates every control that
            // SetControlCaptions and the assignments below write to; swapped, those writes would
            // hit null fields.
            this.InitializeComponent();
            this.SetControlCaptions();
            this.controller = new AppFormCtrl(control, appointment);
            this.txtSubject.Text = this.controller.Subject;
            this.dateStart.DateTime = this.controller.Start;
            this.dateEnd.DateTime = this.controller.End;
            this.txtProcedure.Text = this.controller.ProcedureName;
            this.txtReferrer.Text = this.controller.ReferrerName;
            this.txtBodypart.Text = this.controller.Bodypart;
            this.txtAllergies.Text = this.controller.Allergies;
            this.txtPregnancy.Text = this.controller.PregnancyStatus;
            this.txtPatientID.Text = this.controller.PatientID;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.controller.Subject = this.txtSubject.Text;
            this.controller.Start = this.dateStart.DateTime;
            this.controller.End = this.dateEnd.DateTime;
            this.controller.ProcedureName = this.txtProcedure.Text;
            this.controller.ReferrerName = this.txtReferrer.Text;
            this.controller.Bodypart = this.txtBodypart.Text;
            this.controller.Allergies = this.txtAllergies.Text;
            this.controller.PregnancyStatus = this.txtPregnancy.Text;
            // An unchanged appointment skips ApplyChanges, so pressing OK without edits writes
            // nothing back.
            if (this.controller.IsAppointmentChanged())
            {
                this.controller.ApplyChanges();
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSavePatient_Click(object sender, EventArgs e)
        {
            // TBL_APPOINTMENT holds the patient ID as a string, TBL_PATIENT as an int; 0 marks a
            // patient the server has not numbered yet.
            TBL_PATIENT patient = new TBL_PATIENT();
            // A non-numeric ID such as "A12" makes Convert.ToInt32 throw a FormatException, and
            // nothing is sent.
            patient.PatientID = string.IsNullOrEmpty(this.controller.PatientID) ? 0 : Convert.ToInt32(this.controller.PatientID);
            patient.LastName = this.txtLastname.Text;
            patient.FirstName = this.txtFirstName.Text;
            patient.DateOfBirth = this.dateDOB.DateTime;
            patient.Gender = this.txtSex.Text;
            patient.Phone = this.txtPhone.Text;
            patient.Email = this.txtEmail.Text;
            patient.Street = this.txtAddress.Text;
            // The returned key goes to both the controller and the read-only field, so a second
            // Save on this form sends that number rather than 0.
            this.controller.PatientID = clsParis.SaveObject(patient, false).ToString();
            this.txtPatientID.Text = this.controller.PatientID;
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
        /// Places a right-aligned label and its editor in the given column and row.
        /// </summary>
        private void AddRow(LabelControl label, Control editor, string name, int column, int row)
        {
            label.Appearance.Options.UseTextOptions = true;
            label.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            label.AutoSizeMode = LabelAutoSizeMode.None;
            // Columns are 330 pixels and rows 26 pixels apart. Column 1, row 2 puts the label at
            // (342, 68) and the editor at (452, 65), 3 pixels higher, so the 17-pixel label sits
            // within the 20-pixel editor.
            label.Location = new System.Drawing.Point(12 + column * 330, 16 + row * 26);
            label.Name = "lbl" + name;
            label.Size = new System.Drawing.Size(104, 17);
            editor.Location = new System.Drawing.Point(122 + column * 330, 13 + row * 26);
            // The prefix plus the name rebuilds each field's own name, e.g. "date" + "DOB" gives
            // "dateDOB" and "txt" + "Subject" gives "txtSubject".
            editor.Name = (editor is DateEdit ? "date" : "txt") + name;
            editor.Size = new System.Drawing.Size(200, 20);
            // The left column takes tab stops 0 to 8 and the right column 10 to 16, so Tab runs
            // down the left column first; the buttons follow at 17 to 19.
            editor.TabIndex = column * 10 + row;
            base.Controls.Add(label);
            base.Controls.Add(editor);
        }

        private void InitializeComponent()
        {
            this.lblSubject = new LabelControl();
            this.lblStart = new LabelControl();
            this.lblEnd = new LabelControl();
            this.lblProcedure = new LabelControl();
            this.lblReferrer = new LabelControl();
            this.lblBodypart = new LabelControl();
            this.lblAllergies = new LabelControl();
            this.lblPregnancy = new LabelControl();
            this.lblPatientID = new LabelControl();
            this.lblLastname = new LabelControl();
            this.lblFirstName = new LabelControl();
            this.lblDOB = new LabelControl();
            this.lblSex = new LabelControl();
            this.lblPhone = new LabelControl();
            this.lblEmail = new LabelControl();
            this.lblAddress = new LabelControl();
            this.txtSubject = new TextEdit();
            this.dateStart = new DateEdit();
            this.dateEnd = new DateEdit();
            this.txtProcedure = new TextEdit();
            this.txtReferrer = new TextEdit();
            this.txtBodypart = new TextEdit();
            this.txtAllergies = new TextEdit();
            this.txtPregnancy = new TextEdit();
            this.txtPatientID = new TextEdit();
            this.txtLastname = new TextEdit();
            this.txtFirstName = new TextEdit();
            this.dateDOB = new DateEdit();
            this.txtSex = new TextEdit();
            this.txtPhone = new TextEdit();
            this.txtEmail = new TextEdit();
            this.txtAddress = new TextEdit();
            this.btnSavePatient = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            base.SuspendLayout();
            this.AddRow(this.lblSubject, this.txtSubject, "Subject", 0, 0);
            this.AddRow(this.lblStart, this.dateStart, "Start", 0, 1);
            this.AddRow(this.lblEnd, this.dateEnd, "End", 0, 2);
            this.AddRow(this.lblProcedure, this.txtProcedure, "Procedure", 0, 3);
            this.AddRow(this.lblReferrer, this.txtReferrer, "Referrer", 0, 4);
            this.AddRow(this.lblBodypart, this.txtBodypart, "Bodypart", 0, 5);
            this.AddRow(this.lblAllergies, this.txtAllergies, "Allergies", 0, 6);
            this.AddRow(this.lblPregnancy, this.txtPregnancy, "Pregnancy", 0, 7);
            this.AddRow(this.lblPatientID, this.txtPatientID, "PatientID", 0, 8);
            this.AddRow(this.lblLastname, this.txtLastname, "Lastname", 1, 0);
            this.AddRow(this.lblFirstName, this.txtFirstName, "FirstName", 1, 1);
            this.AddRow(this.lblDOB, this.dateDOB, "DOB", 1, 2);
            this.AddRow(this.lblSex, this.txtSex, "Sex", 1, 3);
            this.AddRow(this.lblPhone, this.txtPhone, "Phone", 1, 4);
            this.AddRow(this.lblEmail, this.txtEmail, "Email", 1, 5);
            this.AddRow(this.lblAddress, this.txtAddress, "Address", 1, 6);
            this.lblSubject.Text = "Subject:";
            this.lblStart.Text = "Start:";
            this.lblEnd.Text = "End:";
            this.lblProcedure.Text = "Procedure:";
            this.lblReferrer.Text = "Referrer:";
            this.lblBodypart.Text = "Body part:";
            this.lblAllergies.Text = "Allergies:";
            this.lblPregnancy.Text = "Pregnancy:";
            this.lblPatientID.Text = "Patient ID:";
            this.txtPatientID.ReadOnly = true;
            this.btnSavePatient.Location = new System.Drawing.Point(480, 205);
            this.btnSavePatient.Name = "btnSavePatient";
            this.btnSavePatient.Size = new System.Drawing.Size(94, 22);
            this.btnSavePatient.TabIndex = 17;
            this.btnSavePatient.Text = "&Save";
            this.btnSavePatient.Click += new EventHandler(this.btnSavePatient_Click);
            this.btnOK.Location = new System.Drawing.Point(480, 261);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 22);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(580, 261);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 22);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(686, 296);
            base.Controls.Add(this.btnSavePatient);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAppointment";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Appointment";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The seven right-hand labels get their only text here; the patient ID label and the Save
        /// button get GUIStrings text in place of the English that InitializeComponent gave them.
        /// </summary>
        private void SetControlCaptions()
        {
            this.lblLastname.Text = GUIStrings.sLastname;
            this.lblFirstName.Text = GUIStrings.sFirstName;
            this.lblDOB.Text = GUIStrings.sDOB;
            this.lblSex.Text = GUIStrings.sSex;
            this.lblPhone.Text = GUIStrings.sPhone;
            this.lblEmail.Text = GUIStrings.sEmail;
            this.lblAddress.Text = GUIStrings.sAddress;
            this.lblPatientID.Text = GUIStrings.sPatientID;
            this.btnSavePatient.Text = GUIStrings.sSave;
        }
    }
}
