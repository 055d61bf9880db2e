/*
 * Extends the DevExpress appointment form controller so that six string custom fields take part in
 * editing, change detection and commit. Each public property reads and writes the form's working
 * copy (EditedAppointmentCopy). Each private Source property reads and writes the same key on the
 * original appointment (SourceAppointment). IsAppointmentChanged compares the two sides key by
 * key, and ApplyCustomFieldsValues copies the working copy's values onto the original. Adding a
 * field therefore takes a pair of properties plus a line in both methods.
 */
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraEditors;

namespace BriveTec
{
	public class AppFormCtrl : AppointmentFormController
    {
		/// <summary>
		/// The cast returns null for a missing or null value and throws InvalidCastException if the
		/// stored object is not a string. The key text, not the property name, must match the
		/// custom field name the storage uses.
		/// </summary>
		public string ProcedureName
		{
			get { return (string)EditedAppointmentCopy.CustomFields["ProcedureName"]; }
			set { EditedAppointmentCopy.CustomFields["ProcedureName"] = value; }
		}

		public string PatientID
		{
			get { return (string)EditedAppointmentCopy.CustomFields["PatientID"]; }
			set { EditedAppointmentCopy.CustomFields["PatientID"] = value; }
		}

		public string ReferrerName
		{
			get { return (string)EditedAppointmentCopy.CustomFields["ReferrerName"]; }
			set { EditedAppointmentCopy.CustomFields["ReferrerName"] = value; }
		}
		public string Bodypart
		{
			// The key is "BodyPart" although the property is spelled Bodypart; SourceBodypart uses
			// the same key.
			get { return (string)EditedAppointmentCopy.CustomFields["BodyPart"]; }
			set { EditedAppointmentCopy.CustomFields["BodyPart"] = value; }
		}

        public string Allergies
        {
            // The property is named Allergies but the key is "ContrastAllergies"; SourceAllergies
            // reads the same key.
            get { return (string)EditedAppointmentCopy.CustomFields["ContrastAllergies"]; }
            set { EditedAppointmentCopy.CustomFields["ContrastAllergies"] = value; }
        }

        public string PregnancyStatus
        {
            get { return (string)EditedAppointmentCopy.CustomFields["PregnancyStatus"]; }
            set { EditedAppointmentCopy.CustomFields["PregnancyStatus"] = value; }
        }
		


		string SourceProcedure
		{
			get { return (string)SourceAppointment.CustomFields["ProcedureName"]; }
			set { SourceAppointment.CustomFields["ProcedureName"] = value; }
		}

		string SourcePatientID
		{
            get { return (string)SourceAppointment.CustomFields["PatientID"]; }
			set { SourceAppointment.CustomFields["PatientID"] = value; }
		}

		string SourceReferrerName
		{
			get { return (string)SourceAppointment.CustomFields["ReferrerName"]; }
			set { SourceAppointment.CustomFields["ReferrerName"] = value; }
		}
		string SourceBodypart
		{
			get { return (string)SourceAppointment.CustomFields["BodyPart"]; }
			set { SourceAppointment.CustomFields["BodyPart"] = value; }
		}

        string SourceAllergies
        {
            get { return (string)SourceAppointment.CustomFields["ContrastAllergies"]; }
            set { SourceAppointment.CustomFields["ContrastAllergies"] = value; }
        }

        string SourcePregnancyStatus
        {
            get { return (string)SourceAppointment.CustomFields["PregnancyStatus"]; }
            set { SourceAppointment.CustomFields["PregnancyStatus"] = value; }
        }
		
        public AppFormCtrl(DevExpress.XtraScheduler.SchedulerControl control, DevExpress.XtraScheduler.Appointment apt)
            : base(control, apt)
        {
        }
        /// <summary>
        /// The base check covers the standard appointment fields first. Then the six pairs are
        /// compared with string !=, an ordinal value comparison, so null against "" or a difference
        /// only in case counts as a change.
        /// </summary>
        public override bool IsAppointmentChanged()
        {
			if(base.IsAppointmentChanged())
				return true;
            return (SourceProcedure != ProcedureName) || (SourcePatientID != PatientID) ||
                (SourceAllergies != Allergies) ||(SourceBodypart != Bodypart) || 
                   (SourceReferrerName != ReferrerName) || (SourcePregnancyStatus != PregnancyStatus);
        }
        /// <summary>
        /// The base controller calls this override when the edits are applied. Each assignment
        /// writes a separate key, so the order of the six lines does not matter.
        /// </summary>
        protected override void ApplyCustomFieldsValues()
        {
			SourceProcedure = ProcedureName;
			SourcePatientID = PatientID;
            SourcePregnancyStatus = PregnancyStatus;
			SourceBodypart = Bodypart;
			SourceReferrerName = ReferrerName;
            SourceAllergies = Allergies;
			
        }
    }
}
