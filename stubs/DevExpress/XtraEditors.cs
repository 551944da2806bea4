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
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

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
                var args = new InvalidValueExceptionEventArgs("Invalid value", Text);
                InvalidValue?.Invoke(this, args);
                e.Cancel = args.ExceptionMode != ExceptionMode.Ignore;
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

    /// <summary>A drop-down editor: with HideTextEditor the user can only pick from the list.</summary>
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
            e.Handled = Properties.TextEditStyle != TextEditStyles.Standard;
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

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit { LookUp = this };
        }

        public RepositoryItemLookUpEdit Properties { get; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                _editValue = value;
                if (value == null || value == DBNull.Value || DataSource == null)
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

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            _editValue = SelectedValue;
            base.OnSelectionChangeCommitted(e);
            EditValueChanged?.Invoke(this, e);
        }

        internal void Bind()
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

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : base(container) { }
    }
}
