// Stand-in for the DevExpress WinForms editors, which can't be had here: only the members that
// BriveTec's forms call, each handing on to the WinForms control that does the work.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Far }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A form; it has no member named Properties.</summary>
    public class XtraForm : Form { }

    public class SimpleButton : Button { }

    public enum LabelAutoSizeMode { Default, None }

    /// <summary>A label that sizes itself to its text unless AutoSizeMode is None.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(ApplyAppearance);
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        private void ApplyAppearance()
        {
            bool far = Appearance.Options.UseTextOptions && Appearance.TextOptions.HAlignment == HorzAlignment.Far;
            TextAlign = far ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
        }
    }

    /// <summary>A label's Appearance; its Options and TextOptions are the object itself.</summary>
    public class AppearanceObject
    {
        private readonly Action changed;
        private bool useTextOptions;
        private HorzAlignment hAlignment;

        public AppearanceObject(Action changed) { this.changed = changed; }

        public AppearanceObject Options { get { return this; } }
        public AppearanceObject TextOptions { get { return this; } }

        public bool UseTextOptions
        {
            get { return useTextOptions; }
            set { useTextOptions = value; changed(); }
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; changed(); }
        }
    }

    /// <summary>The Properties of an editor: its buttons, its list items and its mask.</summary>
    public class RepositoryItem
    {
        private readonly Control owner;

        public RepositoryItem(Control owner)
        {
            this.owner = owner;
            Buttons = new List<EditorButton>();
        }

        public List<EditorButton> Buttons { get; private set; }
        public ComboBox.ObjectCollection Items { get { return ((ComboBox)owner).Items; } }
        public Mask Mask { get { return new Mask((NumericUpDown)owner); } }
        public void BeginInit() { owner.SuspendLayout(); }
        public void EndInit() { owner.ResumeLayout(); }
    }

    public class Mask
    {
        private readonly NumericUpDown spin;

        public Mask(NumericUpDown spin) { this.spin = spin; }

        /// <summary>"n0": whole numbers; "nX": X decimal places.</summary>
        public string EditMask
        {
            get { return "n" + spin.DecimalPlaces; }
            set { spin.DecimalPlaces = int.Parse(value.Substring(1)); }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItem(this); }

        public RepositoryItem Properties { get; private set; }
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }
    }

    /// <summary>An editable drop-down filled from Properties.Items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItem(this); }

        public RepositoryItem Properties { get; private set; }
    }

    /// <summary>A number editor without minimum or maximum.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            DecimalPlaces = 2;
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; private set; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }
    }

    /// <summary>A date and time editor.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy-MM-dd HH:mm";
        }

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
