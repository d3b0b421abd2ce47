using System;
using System.Collections.Generic;

using EvviVio.Enumeration;
namespace EvviVio.Model.Gui
{
    /// <summary>
    /// Describes one input field. It has no validation, and members never set stay null or false.
    /// </summary>
    public class EntryField
    {
        private string _Header;
        private string _ModelField;
        private EntryFieldType _EntryFieldType;
        private List<object> _SelectList;
        /// <summary>
        /// Turns an item of _SelectList into display text. The list is typed as object, so the
        /// delegate must accept whatever item type the list holds.
        /// </summary>
        private Func<object, string> _SelectFormat;
        private Action<object> _SelectAction;
        /// <summary>
        /// Left null when no cancel handling is assigned.
        /// </summary>
        private Action<object> _CancelAction;
        private string _PlaceHolder;
        private bool _Selected;
        public string Header { get => _Header; set => _Header = value; }
        public string ModelField { get => _ModelField; set => _ModelField = value; }
        public EntryFieldType EntryFieldType { get => _EntryFieldType; set => _EntryFieldType = value; }
        public List<object> SelectList { get => _SelectList; set => _SelectList = value; }
        public Func<object, string> SelectFormat { get => _SelectFormat; set => _SelectFormat = value; }
        public Action<object> SelectAction { get => _SelectAction; set => _SelectAction = value; }
        public Action<object> CancelAction { set => _CancelAction = value; }
        public string PlaceHolder { set => _PlaceHolder = value; }
        public bool Selected { set => _Selected = value; }
        /// <summary>The field's value as text, and whether it can be edited.</summary>
        public string Value { get; set; }
        public bool Editable { get; set; }
        /// <summary>
        /// The field's place among the form's fields, the rows a memo shows, and whether the form
        /// shows without its toolbar.
        /// </summary>
        public int TopPos { get; set; }
        public int Rows { get; set; }
        public bool HideToolbar { get; set; }
    }
}
