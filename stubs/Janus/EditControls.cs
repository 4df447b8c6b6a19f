// Stands in for the Janus WinForms controls (Janus.Windows.EditControls and
// Janus.Windows.GridEX.EditControls): a short plain stand-in built on standard WinForms.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.EditControls
{
    /// <summary>A captioned group box (its Text).</summary>
    public class UIGroupBox : GroupBox
    {
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    /// <summary>
    /// A text box for a number. Value always holds a double; it is bindable as "Value" (data binding
    /// follows the ValueChanged event). ValueChanged is raised when the value changes, by typing (the
    /// text is read in the current culture) or by assignment. The number is shown with FormatString.
    /// </summary>
    public class NumericEditBox : TextBox
    {
        private double number;
        private string formatString = "N2";
        private bool showing;

        public NumericEditBox()
        {
            TextAlign = HorizontalAlignment.Right;
            ShowNumber();
        }

        public event EventHandler ValueChanged;

        /// <summary>Numbers of any type are stored as double; null and DBNull become 0.</summary>
        public object Value
        {
            get { return number; }
            set
            {
                double newNumber = value == null || value is DBNull ? 0 : Convert.ToDouble(value);
                // While the user types, the text is left as typed.
                if (!(Focused && newNumber.Equals(number)))
                {
                    SetNumber(newNumber, true);
                }
            }
        }

        public string FormatString
        {
            get { return formatString; }
            set
            {
                formatString = value;
                ShowNumber();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            double typed;
            if (showing)
            {
                return;
            }

            if (Text.Trim().Length == 0)
            {
                SetNumber(0, false);
            }
            else if (double.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
            {
                SetNumber(typed, false);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            ShowNumber();
        }

        private void SetNumber(double newNumber, bool show)
        {
            bool changed = !newNumber.Equals(number);
            number = newNumber;
            if (show)
            {
                ShowNumber();
            }

            if (changed)
            {
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ShowNumber()
        {
            showing = true;
            Text = number.ToString(formatString, CultureInfo.CurrentCulture);
            showing = false;
        }
    }
}
