/*
 * Exercises the settings dialog, the scheduler on the main form, the appointment editor and its
 * control, and saving patients through clsParis to the PARIS server that ParisFixture runs
 * in-process. Each test gets a fresh class instance whose constructor snapshots five settings and
 * whose Dispose writes them back and saves, so settings changed or persisted by one test do not
 * leak into the next. The tests run one at a time because they share Settings.Default.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using BriveTec.Properties;
using DAL;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using Xunit;

// The windows and the settings are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriveTec.Tests
{
    public class BriveTecTests : IDisposable, IClassFixture<ParisFixture>
    {
        /// <summary>
        /// Snapshot in the order Port, Server, Language, daysBack, daysForward; Dispose reads it
        /// back by these indexes and casts, so both lists must change together.
        /// </summary>
        private readonly object[] saved;
        private readonly ParisFixture paris;

        public BriveTecTests(ParisFixture paris)
        {
            this.paris = paris;
            Settings s = Settings.Default;
            saved = new object[] { s.Port, s.Server, s.Language, s.daysBack, s.daysForward };
        }

        public void Dispose()
        {
            Settings s = Settings.Default;
            s.Port = (int)saved[0];
            s.Server = (string)saved[1];
            s.Language = (string)saved[2];
            s.daysBack = (int)saved[3];
            s.daysForward = (int)saved[4];
            // Save is needed because the dialog test persists its values; restoring only in memory
            // would leave them on disk.
            s.Save();
        }

        /// <summary>
        /// Controls are found by name among the form's direct children; a renamed or nested control
        /// makes the indexer return null and the test fail with a NullReferenceException.
        /// </summary>
        private static void SaveSettingsDialog(string port, string server, string language, decimal daysBack, decimal daysForward)
        {
            using (frmAppSet form = new frmAppSet())
            {
                form.Show();
                form.Controls["txtPort"].Text = port;
                form.Controls["txtServer"].Text = server;
                form.Controls["cbLan"].Text = language;
                ((SpinEdit)form.Controls["spinDaysBack"]).Value = daysBack;
                ((SpinEdit)form.Controls["spinDaysFor"]).Value = daysForward;
                ((Button)form.Controls["btnOK"]).PerformClick();
            }
        }

        [Fact]
        public void SettingsDialogSavesAndABadPortWritesNothing()
        {
            SaveSettingsDialog("6100", "10.1.2.3", "Polski", 2, 14);
            // Reload discards in-memory values and reads the saved ones, so these checks prove the
            // OK button persisted the settings rather than only setting them.
            Settings.Default.Reload();
            Assert.Equal(6100, Settings.Default.Port);
            Assert.Equal("10.1.2.3", Settings.Default.Server);
            Assert.Equal("Polski", Settings.Default.Language);
            Assert.Equal(2, Settings.Default.daysBack);
            Assert.Equal(14, Settings.Default.daysForward);

            // "61x" cannot be parsed as a port, so the click throws; the reload then shows the
            // earlier Server and Language too, meaning nothing from the failed dialog was saved.
            Assert.Throws<FormatException>(() => SaveSettingsDialog("61x", "192.0.2.1", "Dansk", 5, 5));
            Settings.Default.Reload();
            Assert.Equal(6100, Settings.Default.Port);
            Assert.Equal("10.1.2.3", Settings.Default.Server);
            Assert.Equal("Polski", Settings.Default.Language);
        }

        private static SchedulerControl SchedulerOf(frmMain main)
        {
            // Single throws unless the main form holds exactly one SchedulerControl among its
            // direct children.
            return main.Controls.OfType<SchedulerControl>().Single();
        }

        private static TBL_APPOINTMENT AddRecord(SchedulerControl scheduler, DateTime start, string subject)
        {
            // Each record lasts 30 minutes; adding it to the BindingList behind the storage is
            // what makes it appear as an appointment.
            TBL_APPOINTMENT record = new TBL_APPOINTMENT { ADateStart = start, ADateEnd = start.AddMinutes(30), Subject = subject };
            ((BindingList<TBL_APPOINTMENT>)scheduler.Storage.Appointments.DataSource).Add(record);
            return record;
        }

        [Fact]
        public void SchedulerShowsTheDaysTheSettingsAllow()
        {
            // Set only in memory before frmMain is built; with 1 back and 2 forward the visible
            // span runs from yesterday through the day after tomorrow.
            Settings.Default.daysBack = 1;
            Settings.Default.daysForward = 2;
            using (frmMain main = new frmMain())
            {
                SchedulerControl scheduler = SchedulerOf(main);
                AddRecord(scheduler, DateTime.Today.AddDays(2).AddHours(10), "last day");
                AddRecord(scheduler, DateTime.Today.AddDays(-2).AddHours(10), "too early");
                AddRecord(scheduler, DateTime.Today.AddDays(-1).AddHours(8), "first day");
                AddRecord(scheduler, DateTime.Today.AddDays(3).AddHours(8), "too late");
                // Records two days back and three days ahead fall outside the span; the expected
                // order puts "first day" ahead of "last day" although it was added later, so the
                // items are expected in start order.
                Assert.Equal(new[] { "first day", "last day" }, scheduler.Items.Cast<Appointment>().Select(a => a.Subject));
            }
        }

        [Fact]
        public void AppFormCtrlAppliesCustomFieldsToTheRecord()
        {
            using (frmMain main = new frmMain())
            {
                SchedulerControl scheduler = SchedulerOf(main);
                TBL_APPOINTMENT record = AddRecord(scheduler, DateTime.Today.AddHours(9), "CT head");
                record.ContrastAlergies = "none";
                Appointment appointment = scheduler.Storage.Appointments.Items.Single();

                AppFormCtrl ctrl = new AppFormCtrl(scheduler, appointment);
                // The control starts with the record's value "none", so only the change to
                // "iodine" marks the appointment as changed.
                Assert.False(ctrl.IsAppointmentChanged());
                ctrl.Allergies = "iodine";
                Assert.True(ctrl.IsAppointmentChanged());
                ctrl.ProcedureName = "CT";
                ctrl.PatientID = "17";
                ctrl.ReferrerName = "Dr. Smith";
                ctrl.Bodypart = "Head";
                ctrl.PregnancyStatus = "not pregnant";
                // Values set on the control stay there until ApplyChanges copies them to the
                // record.
                Assert.Equal("none", record.ContrastAlergies);

                ctrl.ApplyChanges();
                Assert.Equal("iodine", record.ContrastAlergies);
                Assert.Equal("CT", record.ProcedureName);
                Assert.Equal("17", record.PatientID);
                Assert.Equal("Dr. Smith", record.ReferrerName);
                Assert.Equal("Head", record.BodyPart);
                Assert.Equal("not pregnant", record.PregnancyStatus);
                // Subject was never set on the control, so applying must leave it as it was.
                Assert.Equal("CT head", record.Subject);
            }
        }

        private static void EditAppointment(SchedulerControl scheduler, Appointment appointment, string editor, string text, string button)
        {
            using (frmAppointment form = new frmAppointment(scheduler, appointment))
            {
                form.Show();
                form.Controls[editor].Text = text;
                ((Button)form.Controls[button]).PerformClick();
            }
        }

        [Fact]
        public void AppointmentFormStoresOnOkAndNothingOnCancel()
        {
            using (frmMain main = new frmMain())
            {
                SchedulerControl scheduler = SchedulerOf(main);
                TBL_APPOINTMENT record = AddRecord(scheduler, DateTime.Today.AddHours(9), "CT head");
                Appointment appointment = scheduler.Storage.Appointments.Items.Single();
                EditAppointment(scheduler, appointment, "txtAllergies", "iodine", "btnOK");
                Assert.Equal("iodine", record.ContrastAlergies);
                // Cancel must discard the edit, so the subject keeps its earlier value.
                EditAppointment(scheduler, appointment, "txtSubject", "MR knee", "btnCancel");
                Assert.Equal("CT head", record.Subject);
            }
        }

        [Fact]
        public void ClsParisSavesANewPatientThenUpdatesIt()
        {
            Settings.Default.Server = "127.0.0.1";
            Settings.Default.Port = paris.Port;
            TBL_PATIENT patient = new TBL_PATIENT { LastName = "Doe", FirstName = "Jane", DateOfBirth = new DateTime(1980, 2, 3), Gender = "F", Street = "1 Main St", Phone = "555-1234", Email = "jane@example.org", Zip = "8000" };
            // PatientID is still 0, so the server inserts a row and returns its new key, which
            // SaveObject also writes back to the patient.
            int id = clsParis.SaveObject(patient, false);
            Assert.True(id > 0);
            Assert.Equal(id, patient.PatientID);

            patient.Phone = "555-9999";
            // With the ID now set, the same call updates that row and returns the same ID.
            Assert.Equal(id, clsParis.SaveObject(patient, false));
            // One line of output proves the update did not add a second row; the date comes back
            // as stored, in yyyy-MM-dd form.
            Assert.Equal("Doe|Jane|1980-02-03|F|1 Main St|555-9999|jane@example.org|8000" + Environment.NewLine,
                paris.Connector.ExecuteCommend("EXE_ME", "SELECT LastName, FirstName, DateOfBirth, Gender, Street, Phone, Email, Zip FROM PATIENT"));

            // A server that takes the connection and never answers: the save gives up instead of hanging.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 takes a free port; the listener accepts connections but never replies.
            silent.Start();
            Settings.Default.Port = ((IPEndPoint)silent.LocalEndpoint).Port;
            // Run on a task so the test can bound its wait to 30 seconds and expect 0 as the
            // failed save's result.
            Task<int> unanswered = Task.Run(() => clsParis.SaveObject(new TBL_PATIENT { LastName = "Roe" }, false));
            Assert.True(unanswered.Wait(30000));
            Assert.Equal(0, unanswered.Result);
            silent.Stop();
        }
    }
}
