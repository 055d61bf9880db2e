/*
 * Plain data holders for appointment, patient, procedure, referrer and user rows. Each class is a
 * set of private fields exposed through get/set properties with no validation. Unset members keep
 * their defaults: null strings, 0 ints, false bools and DateTime.MinValue dates. TBL_PATIENT
 * supplies the fields of the patient message built by clsParis.SaveObject. TBL_PATIENT and
 * TBL_PROCEDURE each add a read-only display string composed from two of their fields.
 */
using System;
using DAL;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DAL
{
    #region Def of All Tables
    /// <summary>
    /// One appointment row. Its AppointmentID, RoomID and PatientID are strings, whereas
    /// TBL_PATIENT.PatientID is an int, so linking an appointment to a patient requires a
    /// conversion between the two.
    /// </summary>
    public class TBL_APPOINTMENT
    {
        private string fAppointmentID;
        public string AppointmentID
        {
            get { return fAppointmentID; }
            set { fAppointmentID = value; }
        }

        /// <summary>
        /// Start and end are independent DateTime values; nothing in this class keeps ADateEnd
        /// after ADateStart.
        /// </summary>
        private DateTime fADateStart;
        public DateTime ADateStart
        {
            get { return fADateStart; }
            set { fADateStart = value; }
        }

        private DateTime fADateEnd;
        public DateTime ADateEnd
        {
            get { return fADateEnd; }
            set { fADateEnd = value; }
        }

        private string fAComments;
        public string AComments
        {
            get { return fAComments; }
            set { fAComments = value; }
        }

        private string fAppointmentType;
        public string AppointmentType
        {
            get { return fAppointmentType; }
            set { fAppointmentType = value; }
        }

        private bool fARecurring;
        public bool ARecurring
        {
            get { return fARecurring; }
            set { fARecurring = value; }
        }

        private string fRoomID;
        public string RoomID
        {
            get { return fRoomID; }
            set { fRoomID = value; }
        }

        private string fPatientID;
        public string PatientID
        {
            get { return fPatientID; }
            set { fPatientID = value; }
        }

        private string fPatientExtID;
        public string PatientExtID
        {
            get { return fPatientExtID; }
            set { fPatientExtID = value; }
        }

        private string fLocation;
        public string Location
        {
            get { return fLocation; }
            set { fLocation = value; }
        }

        private string fSubject;
        public string Subject
        {
            get { return fSubject; }
            set { fSubject = value; }
        }

        /// <summary>
        /// LabelID and StatusID are plain ints defaulting to 0; what each number means is decided
        /// outside this class.
        /// </summary>
        private int fLabelID;
        public int LabelID
        {
            get { return fLabelID; }
            set { fLabelID = value; }
        }

        private int fStatusID;
        public int StatusID
        {
            get { return fStatusID; }
            set { fStatusID = value; }
        }

        private string fSpecificNeeds;
        public string SpecificNeeds
        {
            get { return fSpecificNeeds; }
            set { fSpecificNeeds = value; }
        }

        /// <summary>
        /// Pregnant (bool) and PregnancyStatus (string) are separate fields; setting one does not
        /// update the other.
        /// </summary>
        private bool fPregnant;
        public bool Pregnant
        {
            get { return fPregnant; }
            set { fPregnant = value; }
        }

        private string fPregnancyStatus;
        public string PregnancyStatus
        {
            get { return fPregnancyStatus; }
            set { fPregnancyStatus = value; }
        }

        private string fContrastAgent;
        public string ContrastAgent
        {
            get { return fContrastAgent; }
            set { fContrastAgent = value; }
        }

        /// <summary>
        /// The field is spelled ContrastAlergies here, while the scheduler custom field in
        /// AppFormCtrl is keyed "ContrastAllergies". Code copying between the two has to map the
        /// names explicitly.
        /// </summary>
        private string fContrastAlergies;

       

        public string ContrastAlergies
        {
            get { return fContrastAlergies; }
            set { fContrastAlergies = value; }
        }

        private string fPreMedication;
        public string PreMedication
        {
            get { return fPreMedication; }
            set { fPreMedication = value; }
        }

        private string fPatientState;
        public string PatientState
        {
            get { return fPatientState; }
            set { fPatientState = value; }
        }

        private string fBodyPart;
        public string BodyPart
        {
            get { return fBodyPart; }
            set { fBodyPart = value; }
        }

        private string fMedicalAlerts;
        public string MedicalAlerts
        {
            get { return fMedicalAlerts; }
            set { fMedicalAlerts = value; }
        }

        /// <summary>
        /// The ReferrerID property is backed by a field named fRefID. Like ProcedureID below, it
        /// stays 0 until set.
        /// </summary>
        private int fRefID;
        public int ReferrerID
        {
            get { return fRefID; }
            set { fRefID = value; }
        }

        /// <summary>
        /// The appointment keeps both the numeric ReferrerID and the text ReferrerName. AppFormCtrl
        /// edits only the text form, under the "ReferrerName" key.
        /// </summary>
        private string fReferrerName;
        public string ReferrerName
        {
            get { return fReferrerName; }
            set { fReferrerName = value; }
        }

        private int fProcID;
        public int ProcedureID
        {
            get { return fProcID; }
            set { fProcID = value; }
        }

        /// <summary>
        /// ProcedureName is the text AppFormCtrl edits under the "ProcedureName" key, held
        /// separately from ProcedureID.
        /// </summary>
        private string fProcedureName;
        public string ProcedureName
        {
            get { return fProcedureName; }
            set { fProcedureName = value; }
        }

        /// <summary>
        /// Accepted, SentToWL and ConfirmedByMail are independent flags, all false on a newly
        /// created object.
        /// </summary>
        private bool fAccepted;
        public bool Accepted
        {
            get { return fAccepted; }
            set { fAccepted = value; }
        }

        private bool fSentToWL;
        public bool SentToWL
        {
            get { return fSentToWL; }
            set { fSentToWL = value; }
        }

        private bool fConfirmedByMail;
        public bool ConfirmedByMail
        {
            get { return fConfirmedByMail; }
            set { fConfirmedByMail = value; }
        }

        private string fCancellationReason;
        public string CancellationReason
        {
            get { return fCancellationReason; }
            set { fCancellationReason = value; }
        }
    }

    /// <summary>
    /// One patient row. clsParis.SaveObject reads a PatientID of 0 as a patient not yet on the
    /// server. After a nonzero insert reply it writes the returned ID back here.
    /// </summary>
    public class TBL_PATIENT
    {
        private int fPatientID;
        public int PatientID
        {
            get { return fPatientID; }
            set { fPatientID = value; }
        }

        private string fPatientExtID;
        public string PatientExtID
        {
            get { return fPatientExtID; }
            set { fPatientExtID = value; }
        }

        private string fFirstName;
        public string FirstName
        {
            get { return fFirstName; }
            set { fFirstName = value; }
        }

        /// <summary>
        /// SaveObject sends LastName, FirstName, DateOfBirth, Gender, Street, Phone, Email, Zip,
        /// PatientID and PatientExtID. City, the postal address fields, the mobile and work phones,
        /// the insurance and national IDs, Comments and Allergies are not part of that message.
        /// </summary>
        private string fLastName;
        public string LastName
        {
            get { return fLastName; }
            set { fLastName = value; }
        }

        private string fGender;
        public string Gender
        {
            get { return fGender; }
            set { fGender = value; }
        }

        /// <summary>
        /// An unset DateOfBirth is DateTime.MinValue, which SaveObject still formats and sends
        /// rather than leaving the slot empty.
        /// </summary>
        private DateTime fDateOfBirth;

       

        public DateTime DateOfBirth
        {
            get { return fDateOfBirth; }
            set { fDateOfBirth = value; }
        }

        private string fInsuranceNumber;
        public string InsuranceNumber
        {
            get { return fInsuranceNumber; }
            set { fInsuranceNumber = value; }
        }

		/// <summary>
		/// Computed on every read as "LastName, FirstName" from the backing fields, and never
		/// stored. A null part concatenates as empty, so with only FirstName set the result begins
		/// with ", ".
		/// </summary>
		public string PatientDisplayName
		{
			get
			{
                return fLastName + ", " + fFirstName;
			}
		}

        private string fStreet;
        public string Street
        {
            get { return fStreet; }
            set { fStreet = value; }
        }

        private string fZip;
        public string Zip
        {
            get { return fZip; }
            set { fZip = value; }
        }

        private string fCity;
        public string City
        {
            get { return fCity; }
            set { fCity = value; }
        }

        private string fPhone;
        public string Phone
        {
            get { return fPhone; }
            set { fPhone = value; }
        }

        private string fMobilePhone;
        public string MobilePhone
        {
            get { return fMobilePhone; }
            set { fMobilePhone = value; }
        }

        private string fWorkPhone;
        public string WorkPhone
        {
            get { return fWorkPhone; }
            set { fWorkPhone = value; }
        }

        private string fPostalAddress;
        public string PostalAddress
        {
            get { return fPostalAddress; }
            set { fPostalAddress = value; }
        }

        private string fPostalZip;
        public string PostalZip
        {
            get { return fPostalZip; }
            set { fPostalZip = value; }
        }

        private string fPostalCity;
        public string PostalCity
        {
            get { return fPostalCity; }
            set { fPostalCity = value; }
        }

        private string fComments;
        public string Comments
        {
            get { return fComments; }
            set { fComments = value; }
        }

        private string fNationalID;
        public string NationalID
        {
            get { return fNationalID; }
            set { fNationalID = value; }
        }
        /// <summary>
        /// String concatenation turns a null Email into an empty slot in the SaveObject message.
        /// </summary>
        private string fEmail;
        public string Email
        {
            get { return fEmail;}
            set { fEmail = value; }
        }

        private string fAllergies;
        public string Allergies
        {
            get { return fAllergies; }
            set { fAllergies = value; }
        }
    }
    /// <summary>
    /// One procedure. StandardDuration is a plain int, and this class fixes no unit for it.
    /// </summary>
    public class TBL_PROCEDURE
    {
        private int fProcedureID;
        public int ProcedureID
        {
            get { return fProcedureID; }
            set { fProcedureID = value; }
        }

        private string fPCode;
        public string PCode
        {
            get { return fPCode; }
            set { fPCode = value; }
        }

        private string fPName;
        public string PName
        {
            get { return fPName; }
            set { fPName = value; }
        }

        private string fPType;
        public string PType
        {
            get { return fPType; }
            set { fPType = value; }
        }

        private int fStandardDuration;
        public int StandardDuration
        {
            get { return fStandardDuration; }
            set { fStandardDuration = value; }
        }

        /// <summary>
        /// Read-only label in the form "PCode - PName": PCode "CT1" and PName "Head" give "CT1 -
        /// Head". A null part leaves its side of the separator empty.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return fPCode + " - " + fPName;
            }
        }
        /// <summary>
        /// Active defaults to false, so a procedure built without setting it reads as inactive.
        /// </summary>
        private bool fActive;
        public bool Active
        {
            get { return fActive; }
            set { fActive = value; }
        }
    }

    /// <summary>
    /// One referrer. RType is a plain int code whose meaning is decided outside this class.
    /// </summary>
    public class TBL_REFERRER
    {
        private int fReferrerID;
        public int ReferrerID
        {
            get { return fReferrerID; }
            set { fReferrerID = value; }
        }

        private string fRName;
        public string RName
        {
            get { return fRName; }
            set { fRName = value; }
        }

        private string fRCode;
        public string RCode
        {
            get { return fRCode; }
            set { fRCode = value; }
        }

        private int fRType;
        public int RType
        {
            get { return fRType; }
            set { fRType = value; }
        }

        private string fRPhone;
        public string RPhone
        {
            get { return fRPhone; }
            set { fRPhone = value; }
        }

        private string fREmail;
        public string REmail
        {
            get { return fREmail; }
            set { fREmail = value; }
        }

        private string fComment;
        public string Comment
        {
            get { return fComment; }
            set { fComment = value; }
        }

        private string fPracticeNumber;
        public string PracticeNumber
        {
            get { return fPracticeNumber; }
            set { fPracticeNumber = value; }
        }
        /// <summary>
        /// Default is a flag on each object; this class does not coordinate it across referrers.
        /// </summary>
        private bool fDefault;
        public bool Default
        {
            get { return fDefault; }
            set { fDefault = value; }
        }
    }

    /// <summary>
    /// One user with a numeric ID, a login name and a display name; it carries no password or role
    /// fields.
    /// </summary>
    public class TBL_USER
    {
        private int fUserID;
        public int UserID
        {
            get { return fUserID; }
            set { fUserID = value; }
        }

        private string fUserName;
        public string UserName
        {
            get { return fUserName; }
            set { fUserName = value; }
        }

        private string fUserRealName;
        public string UserRealName
        {
            get { return fUserRealName; }
            set { fUserRealName = value; }
        }
    }
    #endregion
}
