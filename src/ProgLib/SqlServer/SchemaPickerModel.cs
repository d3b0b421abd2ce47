using System;
using System.Collections.Generic;
using UIKit;

namespace ProgLib.SqlServer
{
    /// <summary>
    /// Picker over a fixed list of schema names; picking a row writes that name into the given text
    /// field.
    /// </summary>
    public class SchemaPickerModel : UIPickerViewModel
    {
        private List<string> schemas;
        private readonly UITextField textField;

        /// <summary>The schemas it lists (the same list it was made with, else a new one).</summary>
        public List<string> Values { set => schemas = value; }

        /// <summary>The schema picked last.</summary>
        public string SelectedValue { get; private set; }

        /// <summary>Told the schema picked, after the field has it.</summary>
        public event EventHandler<PickerChangedEventArgs> ValueChanged;

        public SchemaPickerModel(List<string> schemas, UITextField textField) : base()
        {
            this.schemas = schemas;
            this.textField = textField;
        }

        public override void Selected(UIPickerView pickerView, nint row, nint component)
        {
            // The row must lie inside the schemas list, or the indexer throws.
            textField.Text = schemas[(int)row];
            // The tint goes through the UIAppearance proxy, so it reaches every UIControl inside
            // any UIView, not just this picker.
            UIControl.AppearanceWhenContainedIn(typeof(UIView)).TintColor = new Themes.Dash().ReverseHighlightColor;
            textField.ResignFirstResponder();
            SelectedValue = textField.Text;
            ValueChanged?.Invoke(this, new PickerChangedEventArgs { SelectedValue = SelectedValue });
        }
    }

    /// <summary>The schema a picker's pick chose.</summary>
    public class PickerChangedEventArgs : EventArgs
    {
        public string SelectedValue { get; set; }
    }
}
