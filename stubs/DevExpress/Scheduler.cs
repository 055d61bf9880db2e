// Stand-in for the DevExpress WinForms scheduler, which can't be had here: a plain list of the
// appointments inside the limit interval, read from and written to the bound records through the
// storage's mappings; only the members that BriveTec calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
    }

    public class AppointmentFormEventArgs : EventArgs
    {
        internal AppointmentFormEventArgs(Appointment appointment) { Appointment = appointment; }

        public Appointment Appointment { get; private set; }
    }

    /// <summary>
    /// Lists the storage's appointments that lie inside LimitInterval, by start time. A double-click
    /// on one raises EditAppointmentFormShowing for it; elsewhere, for a new detached appointment at
    /// today's next full hour, 30 minutes long. The list refreshes after the edit.
    /// </summary>
    public class SchedulerControl : ListBox
    {
        private SchedulerStorage storage;
        private TimeInterval limitInterval = new TimeInterval(DateTime.MinValue, DateTime.MaxValue);

        public event EventHandler<AppointmentFormEventArgs> EditAppointmentFormShowing;

        /// <summary>Set it after the storage's DataSource: the list follows that list's changes.</summary>
        public SchedulerStorage Storage
        {
            get { return storage; }
            set
            {
                storage = value;
                ((IBindingList)storage.Appointments.DataSource).ListChanged += delegate { RefreshData(); };
                RefreshData();
            }
        }

        public TimeInterval LimitInterval
        {
            get { return limitInterval; }
            set { limitInterval = value; RefreshData(); }
        }

        /// <summary>
        /// The DevExpress SchedulerControl draws day, week or month views of appointments. This
        /// stub is a list box whose items are the appointments themselves, each shown through
        /// Appointment.ToString and rebuilt from the storage on every call.
        /// </summary>
        private void RefreshData()
        {
            Items.Clear();
            Items.AddRange(storage.Appointments.Items
                .Where(a => a.Start >= limitInterval.Start && a.End <= limitInterval.End)
                .OrderBy(a => a.Start).ToArray());
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            int index = IndexFromPoint(PointToClient(MousePosition));
            Appointment appointment;
            if (index != NoMatches)
                appointment = (Appointment)Items[index];
            else
            {
                appointment = new Appointment(storage.Appointments, null);
                // The DevExpress scheduler opens a new appointment for the time cells the user
                // selected, but this stub always starts it at today's next full hour. For example,
                // a double-click at 14:25 gives 15:00 to 15:30, and one at 23:40 gives midnight of
                // the next day.
                appointment.Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                appointment.End = appointment.Start.AddMinutes(30);
            }
            if (EditAppointmentFormShowing != null)
                EditAppointmentFormShowing(this, new AppointmentFormEventArgs(appointment));
            RefreshData();
        }
    }

    public class SchedulerStorage : Component
    {
        public SchedulerStorage() { Appointments = new AppointmentStorage(); }

        public AppointmentStorage Appointments { get; private set; }
    }

    public class AppointmentMappingInfo
    {
        public string Start { get; set; }
        public string End { get; set; }
        public string Subject { get; set; }
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member)
        {
            Name = name;
            Member = member;
        }

        public string Name { get; private set; }
        public string Member { get; private set; }
    }

    /// <summary>The appointments as records of DataSource, their fields mapped to the records' members.</summary>
    public class AppointmentStorage
    {
        public AppointmentStorage()
        {
            Mappings = new AppointmentMappingInfo();
            CustomFieldMappings = new List<AppointmentCustomFieldMapping>();
        }

        public object DataSource { get; set; }
        public AppointmentMappingInfo Mappings { get; private set; }
        public List<AppointmentCustomFieldMapping> CustomFieldMappings { get; private set; }

        public List<Appointment> Items
        {
            // Every read wraps each record of DataSource in a new Appointment, so one record
            // yields a different object on each read, unlike the DevExpress storage, which keeps
            // its appointments in one collection.
            get { return ((IList)DataSource).Cast<object>().Select(record => new Appointment(this, record)).ToList(); }
        }

        /// <summary>Adds a detached appointment as a new record of DataSource.</summary>
        public void Add(Appointment appointment)
        {
            List<KeyValuePair<string, object>> values = appointment.Values.ToList();
            appointment.Values.Clear();
            appointment.Record = ((IBindingList)DataSource).AddNew();
            foreach (KeyValuePair<string, object> value in values)
                appointment[value.Key] = value.Value;
        }

        internal IEnumerable<string> Fields
        {
            get { return new[] { "Start", "End", "Subject" }.Concat(CustomFieldMappings.Select(m => m.Name)); }
        }

        internal string MemberOf(string field)
        {
            switch (field)
            {
                case "Start": return Mappings.Start;
                case "End": return Mappings.End;
                case "Subject": return Mappings.Subject;
            }
            return CustomFieldMappings.Where(m => m.Name == field).Select(m => m.Member).FirstOrDefault();
        }
    }

    /// <summary>An appointment bound to a record, or detached (its values held by itself).</summary>
    public class Appointment
    {
        private readonly AppointmentStorage storage;
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal object Record;

        internal Appointment(AppointmentStorage storage, object record)
        {
            this.storage = storage;
            Record = record;
            CustomFields = new CustomFieldCollection(this);
        }

        internal object this[string field]
        {
            get
            {
                PropertyInfo property = PropertyOf(field);
                object value;
                if (property != null)
                    return property.GetValue(Record, null);
                Values.TryGetValue(field, out value);
                return value;
            }
            set
            {
                PropertyInfo property = PropertyOf(field);
                if (property != null)
                    property.SetValue(Record, value, null);
                else
                    Values[field] = value;
            }
        }

        private PropertyInfo PropertyOf(string field)
        {
            string member = Record == null ? null : storage.MemberOf(field);
            return member == null ? null : Record.GetType().GetProperty(member);
        }

        public DateTime Start
        {
            get { return (DateTime)(this["Start"] ?? DateTime.MinValue); }
            set { this["Start"] = value; }
        }

        public DateTime End
        {
            get { return (DateTime)(this["End"] ?? DateTime.MinValue); }
            set { this["End"] = value; }
        }

        public string Subject
        {
            get { return (string)this["Subject"]; }
            set { this["Subject"] = value; }
        }

        public CustomFieldCollection CustomFields { get; private set; }

        /// <summary>A detached appointment holding the same values.</summary>
        public Appointment Copy()
        {
            Appointment copy = new Appointment(storage, null);
            foreach (string field in storage.Fields)
                copy[field] = this[field];
            return copy;
        }

        public override string ToString()
        {
            return string.Format("{0:g} - {1:t}   {2}", Start, End, Subject);
        }
    }

    public class CustomFieldCollection
    {
        private readonly Appointment appointment;

        internal CustomFieldCollection(Appointment appointment) { this.appointment = appointment; }

        public object this[string name]
        {
            get { return appointment[name]; }
            set { appointment[name] = value; }
        }
    }
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>
    /// Edits a copy of an appointment; ApplyChanges writes the copy back to the source, and adds a
    /// new appointment to the storage.
    /// </summary>
    public class AppointmentFormController
    {
        private readonly SchedulerControl control;

        public AppointmentFormController(SchedulerControl control, Appointment apt)
        {
            this.control = control;
            SourceAppointment = apt;
            EditedAppointmentCopy = apt.Copy();
        }

        public Appointment SourceAppointment { get; private set; }
        public Appointment EditedAppointmentCopy { get; private set; }

        public string Subject
        {
            get { return EditedAppointmentCopy.Subject; }
            set { EditedAppointmentCopy.Subject = value; }
        }

        public DateTime Start
        {
            get { return EditedAppointmentCopy.Start; }
            set { EditedAppointmentCopy.Start = value; }
        }

        public DateTime End
        {
            get { return EditedAppointmentCopy.End; }
            set { EditedAppointmentCopy.End = value; }
        }

        public virtual bool IsAppointmentChanged()
        {
            return SourceAppointment.Start != Start || SourceAppointment.End != End || SourceAppointment.Subject != Subject;
        }

        protected virtual void ApplyCustomFieldsValues() { }

        public void ApplyChanges()
        {
            SourceAppointment.Start = Start;
            SourceAppointment.End = End;
            SourceAppointment.Subject = Subject;
            ApplyCustomFieldsValues();
            if (SourceAppointment.Record == null)
                control.Storage.Appointments.Add(SourceAppointment);
        }
    }
}
