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
        private readonly List<string> schemas;
        private readonly UITextField textField;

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
        }
    }
}
