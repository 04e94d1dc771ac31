// Stand-in for the DevComponents control library (namespaces DevComponents.DotNetBar.Controls and
// DevComponents.Editors): a grid column whose cells hold whole numbers, edited with a spinner kept
// between MinValue and MaxValue.
using System;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public enum eHorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewIntegerInputColumn : DataGridViewColumn
    {
        public DataGridViewIntegerInputColumn()
            : base(new DataGridViewIntegerInputCell())
        {
            ValueType = typeof(int);
        }

        /// <summary>Back and text colour of the editor while a cell is edited.</summary>
        public ElementStyle BackgroundStyle { get; private set; } = new ElementStyle();

        public Editors.eHorizontalAlignment InputHorizontalAlignment { get; set; }

        /// <summary>Most digits that can be typed; 0 means no limit.</summary>
        public int MaxInputLength { get; set; }

        public int MaxValue { get; set; } = int.MaxValue;

        public int MinValue { get; set; } = int.MinValue;

        /// <summary>Whether the editor shows its up and down buttons.</summary>
        public bool ShowUpDown { get; set; }

        public override object Clone()
        {
            DataGridViewIntegerInputColumn column = (DataGridViewIntegerInputColumn)base.Clone();
            column.BackgroundStyle = new ElementStyle
            {
                Name = BackgroundStyle.Name,
                Class = BackgroundStyle.Class,
                BackColor = BackgroundStyle.BackColor,
                TextColor = BackgroundStyle.TextColor,
                CornerType = BackgroundStyle.CornerType
            };
            column.InputHorizontalAlignment = InputHorizontalAlignment;
            column.MaxInputLength = MaxInputLength;
            column.MaxValue = MaxValue;
            column.MinValue = MinValue;
            column.ShowUpDown = ShowUpDown;
            return column;
        }
    }

    public class DataGridViewIntegerInputCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(DataGridViewIntegerInputEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(int); }
        }

        public override object DefaultNewRowValue
        {
            get { return null; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Under Mono the text box cell's own version puts a text box in place of the spinner, so
            // there the spinner is prepared here alone.
            if (Type.GetType("Mono.Runtime") == null)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            }
            DataGridViewIntegerInputEditingControl editor = DataGridView.EditingControl as DataGridViewIntegerInputEditingControl;
            DataGridViewIntegerInputColumn column = OwningColumn as DataGridViewIntegerInputColumn;
            if (editor == null || column == null)
            {
                return;
            }
            editor.EditingControlDataGridView = DataGridView;
            editor.EditingControlRowIndex = rowIndex;
            editor.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            editor.Setup(column);
            int value;
            if (!int.TryParse(Convert.ToString(initialFormattedValue), out value))
            {
                value = Math.Max(column.MinValue, Math.Min(column.MaxValue, 0));
            }
            editor.Value = Math.Max(column.MinValue, Math.Min(column.MaxValue, value));
        }
    }

    /// <summary>The spinner that edits a DataGridViewIntegerInputCell.</summary>
    public class DataGridViewIntegerInputEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        private int maxInputLength;

        public DataGridViewIntegerInputEditingControl()
        {
            DecimalPlaces = 0;
        }

        internal void Setup(DataGridViewIntegerInputColumn column)
        {
            Minimum = column.MinValue;
            Maximum = column.MaxValue;
            maxInputLength = column.MaxInputLength;
            switch (column.InputHorizontalAlignment)
            {
                case Editors.eHorizontalAlignment.Center:
                    TextAlign = HorizontalAlignment.Center;
                    break;
                case Editors.eHorizontalAlignment.Right:
                    TextAlign = HorizontalAlignment.Right;
                    break;
                default:
                    TextAlign = HorizontalAlignment.Left;
                    break;
            }
            if (!column.BackgroundStyle.BackColor.IsEmpty)
            {
                BackColor = column.BackgroundStyle.BackColor;
            }
            if (!column.BackgroundStyle.TextColor.IsEmpty)
            {
                ForeColor = column.BackgroundStyle.TextColor;
            }
            foreach (Control part in Controls)
            {
                if (!(part is TextBox))
                {
                    part.Visible = column.ShowUpDown;
                }
            }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get
            {
                // Typed text counts before the spinner has taken it in.
                decimal typed;
                decimal value = decimal.TryParse(Text, out typed) ? Math.Max(Minimum, Math.Min(Maximum, Math.Round(typed))) : Value;
                return ((int)value).ToString();
            }
            set
            {
                decimal parsed;
                if (decimal.TryParse(Convert.ToString(value), out parsed))
                {
                    Value = Math.Max(Minimum, Math.Min(Maximum, Math.Round(parsed)));
                }
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                Select(0, Text.Length);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits and a leading minus sign are typed; MaxInputLength caps the digits.
            if (!char.IsControl(e.KeyChar))
            {
                TextBox box = Editor();
                int selected = box == null ? 0 : box.SelectionLength;
                bool minus = e.KeyChar == '-' && Minimum < 0;
                if (!(char.IsDigit(e.KeyChar) || minus)
                    || (maxInputLength > 0 && char.IsDigit(e.KeyChar) && Text.Replace("-", "").Length - selected >= maxInputLength))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            NotifyChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyChanged();
        }

        private void NotifyChanged()
        {
            if (EditingControlDataGridView != null && EditingControlDataGridView.EditingControl == this)
            {
                EditingControlValueChanged = true;
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        private TextBox Editor()
        {
            foreach (Control part in Controls)
            {
                if (part is TextBox box)
                {
                    return box;
                }
            }
            return null;
        }
    }
}
