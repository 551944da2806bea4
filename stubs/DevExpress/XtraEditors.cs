// Stand-in for DevExpress.XtraEditors (DevExpress WinForms): the editors, buttons, labels, group
// boxes and forms that the suite's windows use, built on the WinForms controls. An editor's
// EditValue and Text agree, its Properties keep what the code sets, and a mask is checked when
// the editor is left: text that the mask refuses raises InvalidValue, and unless the handler
// asks for no action the editor shows the error text and keeps the focus.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Builds the editors on the WinForms TextBox, ComboBox, DateTimePicker and CheckBox rather
    /// than on DevExpress's BaseEdit, so each has only the EditValue, Properties and events set
    /// here. A mask is checked only when the editor is validated on leaving.
    /// </summary>
    public enum NavigatorButtonsTextLocation { Center }

    public class XtraForm : Form { }

    public class SimpleButton : Button { }

    public class LabelControl : System.Windows.Forms.Label { }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        private ErrorProvider _maskError;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            properties.Owner = this;
        }

        public RepositoryItemTextEdit Properties { get; }

        public virtual object EditValue
        {
            // EditValue is always the text here. In DevExpress a TextEdit's EditValue keeps the
            // object assigned to it.
            get { return Text; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        public event EventHandler EditValueChanged;

        public event InvalidValueExceptionEventHandler InvalidValue;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            string error = string.Empty;
            if (!Properties.Mask.Accepts(Text))
            {
                var args = new InvalidValueExceptionEventArgs("Invalid value");
                InvalidValue?.Invoke(this, args);
                e.Cancel = true;
                if (args.ExceptionMode == ExceptionMode.DisplayError)
                {
                    error = args.ErrorText;
                }
            }
            if (_maskError == null && error.Length > 0)
            {
                _maskError = new ErrorProvider();
            }
            _maskError?.SetError(this, error);
            base.OnValidating(e);
        }
    }

    public class SpinEdit : TextEdit
    {
        public SpinEdit() : base(new RepositoryItemSpinEdit()) { }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get
            {
                decimal value;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? value : 0m;
            }
            set
            {
                Text = Properties.Mask.MaskType == Mask.MaskType.Numeric && Properties.Mask.EditMask.Length > 0
                    ? value.ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture)
                    : value.ToString(CultureInfo.CurrentCulture);
            }
        }

        public override object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value ?? 0m, CultureInfo.CurrentCulture); }
        }
    }

    /// <summary>A drop-down editor whose text is not typed (DisableTextEditor or HideTextEditor): the user picks from the list.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private object _editValue;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                _editValue = value;
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else
                {
                    SelectedIndex = -1;
                    Text = Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndex >= 0)
            {
                _editValue = SelectedItem;
            }
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            _editValue = Text;
            base.OnTextUpdate(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Every key is swallowed whatever Properties say. In DevExpress a ComboBoxEdit with
            // the standard text editor style takes typed text.
            e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// A drop-down list bound to Properties.DataSource; EditValue is the ValueMember of the chosen
    /// row, and keeps a value that no row has.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        private object _editValue;

        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }

        protected LookUpEdit(RepositoryItemLookUpEdit properties)
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = properties;
            properties.LookUp = this;
        }

        public RepositoryItemLookUpEdit Properties { get; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                _editValue = value;
                if (value == null || value == DBNull.Value || DataSource == null || string.IsNullOrEmpty(ValueMember))
                {
                    SelectedIndex = -1;
                }
                else
                {
                    SelectedValue = value;
                }
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// EditValueChanged is raised only for the user's choice, not when code sets EditValue.
        /// DevExpress raises it for any change of EditValue.
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            _editValue = SelectedValue;
            base.OnSelectionChangeCommitted(e);
            EditValueChanged?.Invoke(this, e);
        }

        internal virtual void Bind()
        {
            if (Properties.DataSource != null)
            {
                DisplayMember = Properties.DisplayMember;
                ValueMember = Properties.ValueMember;
                DataSource = Properties.DataSource;
                EditValue = _editValue;
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A look-up whose rows come from a grid view's data: setting Text picks the row shown with it.</summary>
    public class GridLookUpEdit : LookUpEdit
    {
        public GridLookUpEdit() : base(new RepositoryItemGridLookUpEdit()) { }

        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;

        public override string Text
        {
            get { return base.Text; }
            set { SelectedIndex = FindStringExact(value ?? ""); }
        }

        private bool _binding;

        /// <summary>Binding the rows chooses none: the edit value stays, and no change is reported.</summary>
        internal override void Bind()
        {
            _binding = true;
            try
            {
                base.Bind();
            }
            finally
            {
                _binding = false;
            }
            if (Properties.DataSource != null)
                Properties.View.Populate(ListBindingHelper.GetListItemProperties(Properties.DataSource));
        }

        public new event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0 && !_binding)
            {
                EditValue = SelectedValue;
                EditValueChanged?.Invoke(this, e);
            }
        }

        /// <summary>The row chosen, as its DataRowView.</summary>
        public object GetSelectedDataRow() => SelectedItem;
    }

    /// <summary>A text editor with a button that raises Click.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : base(new RepositoryItemButtonEdit())
        {
            var button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24, Cursor = Cursors.Default };
            // The button raises the editor's Click, whereas DevExpress raises ButtonClick for an
            // editor button.
            button.Click += (sender, e) => OnClick(e);
            Controls.Add(button);
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
    }

    /// <summary>A date editor; its EditValue is the date or null when none is ticked.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            ShowCheckBox = true;
            Checked = false;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public object EditValue
        {
            get { return Checked ? (object)Value.Date : null; }
            set
            {
                if (value is DateTime date)
                {
                    Value = date;
                    Checked = true;
                }
                else
                {
                    Checked = false;
                }
            }
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties.Owner = this;
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : base(container) { }
    }
}
