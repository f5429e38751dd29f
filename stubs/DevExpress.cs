// Stand-in for the DevExpress WinForms editors (an outside library that no registry here serves).
// Only the members the program uses, built on plain Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; }
        public string Description { get; }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Controls;

    /// <summary>Editor settings; begin/end init are accepted as the designer calls them.</summary>
    public class EditorProperties : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A row of radio buttons, one for each item; SelectedIndex is the checked one.</summary>
    public class RadioGroup : Panel
    {
        public class RadioGroupProperties : EditorProperties
        {
            internal RadioGroup Owner;
            public RadioItems Items { get; }
            internal RadioGroupProperties(RadioGroup owner) { Owner = owner; Items = new RadioItems(owner); }
        }

        public class RadioItems
        {
            private readonly RadioGroup owner;
            internal RadioItems(RadioGroup owner) { this.owner = owner; }
            public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem item in items) owner.AddItem(item); }
        }

        private int selectedIndex = -1;
        public RadioGroupProperties Properties { get; }
        public event EventHandler SelectedIndexChanged;

        public RadioGroup() { Properties = new RadioGroupProperties(this); }

        private void AddItem(RadioGroupItem item)
        {
            RadioButton button = new RadioButton { Text = item.Description, AutoSize = true, Tag = Controls.Count };
            button.Location = new Point(Controls.Count == 0 ? 2 : Controls[Controls.Count - 1].Right + 4, 2);
            button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = (int)button.Tag; };
            Controls.Add(button);
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A drop-down list that also takes typed text.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public class ComboBoxProperties : EditorProperties
        {
            private readonly ComboBoxEdit owner;
            internal ComboBoxProperties(ComboBoxEdit owner) { this.owner = owner; }
            public ComboBox.ObjectCollection Items { get { return owner.Items; } }
            /// <summary>
            /// Buttons added here are never drawn in this stub, unlike DevExpress, which shows each
            /// one on the editor.
            /// </summary>
            public System.Collections.Generic.List<EditorButton> Buttons { get; } = new System.Collections.Generic.List<EditorButton>();
        }

        public ComboBoxProperties Properties { get; }
        public ComboBoxEdit() { Properties = new ComboBoxProperties(this); }
    }

    public class AppearanceOptions
    {
        /// <summary>
        /// UseBackColor has no effect in this stub, where a back colour set through Appearance
        /// applies at once; in DevExpress this flag decides whether it is used.
        /// </summary>
        public bool UseBackColor { get; set; }
    }

    /// <summary>Look of a control: its font and back colour go straight to the control.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        public AppearanceObject(Control owner) { this.owner = owner; }
        public Font Font { get { return owner.Font; } set { owner.Font = value; } }
        public Color BackColor { get { return owner.BackColor; } set { owner.BackColor = value; } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(this); AutoSize = true; }
        public AppearanceObject Appearance { get; }
    }
}

namespace DevExpress.XtraScheduler.UI
{
    using DevExpress.XtraEditors;

    /// <summary>Placeholder for the scheduler's yearly recurrence editor: an empty panel.</summary>
    public class YearlyRecurrenceControl : UserControl
    {
        public YearlyRecurrenceControl() { Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
    }
}

namespace DevExpress.XtraEditors.Repository { }
namespace DevExpress.XtraScheduler { }
