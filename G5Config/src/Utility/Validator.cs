using System;
using System.Globalization;
using System.Windows.Forms;

namespace G5Config.Utility
{
    /// <summary>
    /// Colours numeric and text input fields red when their content fails to parse or fails a
    /// caller's range check.
    /// </summary>
    public class Validator
    {
        private readonly BlinkControl _blinkControl = new BlinkControl();

        public Validator()
        {

        }

        private void SetControlErrorColor(Control ctrl, bool error)
        {
            if (error)
            {
                ctrl.BackColor = System.Drawing.Color.Red;
                ctrl.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                ctrl.BackColor = System.Drawing.Color.White;
                ctrl.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateStringFromControlText(Control ctrl, Func<string, bool> isBad)
        {
            // Resets the colour first so that a field which is now valid clears an earlier error.
            SetControlErrorColor(ctrl, false);
            // An empty field is treated as valid; callers that need a value must check for it
            // separately.
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            // The predicate returns true for bad input, not for good input.
            if (isBad != null && isBad(ctrl.Text))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateLongFromControlText(Control ctrl, Func<long, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            // NumberStyles.Any also accepts thousands separators, currency symbols, parentheses
            // and exponents; a fractional value or one out of range fails to parse.
            if (!long.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out long val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateIntFromControlText(Control ctrl, Func<int, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            // NumberStyles.Any permits a decimal point only when the fraction is zero, e.g. "12.0"
            // parses as 12.
            if (!int.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out int val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateShortFromControlText(Control ctrl, Func<short, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            if (!short.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out short val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateFloatFromControlText(Control ctrl, Func<float, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            if (!float.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out float val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateDoubleFromControlText(Control ctrl, Func<double, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            if (!double.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateDecimalFromControlText(Control ctrl, Func<decimal, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            if (!decimal.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateUnsignedShortFromControlText(Control ctrl, Func<ushort, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            // A negative number fails to parse for unsigned types and so is shown as an error.
            if (!ushort.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out ushort val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateUnsignedIntFromControlText(Control ctrl, Func<uint, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            if (!uint.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out uint val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }

        /// <summary>
        /// Blink the button red and return to default color if the user enters a text control value in an invalid state.
        /// </summary>
        /// <param name="ctrl">Text control that is the same style as a TextBox</param>
        /// <param name="isBad">Predicate closure that evaluates if the text provided is within a valid range</param>
        public void ValidateUnsignedLongromControlText(Control ctrl, Func<ulong, bool> isBad = null) // Invariant culture. Normal '9' char only in the entire field. This means '9' can't be '٩', '૯', or '೯'.
        {
            SetControlErrorColor(ctrl, false);
            if (string.IsNullOrEmpty(ctrl.Text))
            {
                return;
            }

            if (!ulong.TryParse(ctrl.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out ulong val) ||
                isBad != null && isBad(val))
            {
                _blinkControl.BlinkRed(ctrl, () => SetControlErrorColor(ctrl, true));
            }
        }
    }
}
