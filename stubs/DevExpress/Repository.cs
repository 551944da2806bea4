// Stand-in for DevExpress.XtraEditors.Repository, .Controls and .Mask (DevExpress WinForms): the
// editors' Properties objects, which keep what the code sets and hand it to the control that owns
// them, the editor buttons and events, and the mask settings with the check that TextEdit runs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    public enum AutoCompleteType { Default }

    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;

        /// <summary>Whether the text satisfies the mask: a regular expression matches all of it, a numeric mask parses.</summary>
        internal bool Accepts(string text)
        {
            if (text.Length == 0 && IgnoreMaskBlank)
            {
                return true;
            }
            switch (MaskType)
            {
                case MaskType.RegEx:
                    return Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                case MaskType.Numeric:
                    // The numeric mask ignores EditMask here and accepts any number the current
                    // culture parses, unlike DevExpress, where EditMask is a numeric format that
                    // limits the digits and decimals.
                    decimal number;
                    return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number);
                default:
                    return true;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { DisableTextEditor, HideTextEditor }

    public enum ExceptionMode { DisplayError, NoAction }

    public class EditorButton
    {
        public EditorButton() { }

        /// <summary>
        /// The kind is ignored here, unlike DevExpress, which keeps it as the button's Kind and
        /// draws the matching glyph.
        /// </summary>
        public EditorButton(ButtonPredefines kind) { }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText)
        {
            ErrorText = errorText;
        }

        public string ErrorText { get; set; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

    public class ChangingEventArgs : CancelEventArgs { }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public bool AutoHeight { get; set; } = true;

        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;
        internal CheckBox Owner;

        public string Caption { get { return _caption; } set { _caption = value; if (Owner != null) Owner.Text = value; } }

        /// <summary>Raised before a tick is taken; Cancel refuses it.</summary>
        public event ChangingEventHandler EditValueChanging;

        internal void RaiseEditValueChanging(ChangingEventArgs e) => EditValueChanging?.Invoke(this, e);
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit
    {
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; } = new DevExpress.XtraGrid.Views.Grid.GridView();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;

        /// <summary>The text box that these properties belong to, when they belong to one.</summary>
        internal TextBoxBase Owner { get; set; }

        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }

        public int MaxLength
        {
            get { return _maxLength; }
            set
            {
                _maxLength = value;
                if (Owner != null)
                {
                    // In DevExpress a MaxLength of 0 means no limit. Here 0 caps the owning text
                    // box at 32767 characters instead.
                    Owner.MaxLength = value == 0 ? short.MaxValue : value;
                }
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox _owner;

        internal RepositoryItemComboBox(ComboBox owner) { _owner = owner; }

        public ComboBox.ObjectCollection Items => _owner.Items;
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember;
        private string _valueMember;

        internal LookUpEdit LookUp { get; set; }

        public object DataSource { get { return _dataSource; } set { _dataSource = value; LookUp?.Bind(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value; LookUp?.Bind(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value; LookUp?.Bind(); } }
        public string NullText { get; set; }
        public bool ShowHeader { get; set; } = true;
    }
}
