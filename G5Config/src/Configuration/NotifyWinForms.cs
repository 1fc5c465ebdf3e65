using System;
using System.Windows.Forms;
using MiraVik.Configuration;

namespace G5Config.Configuration
{
    /// <summary> Implementation of the observable convert class relative to
    ///   Winforms.  This allows for disconnection of logic from view, while
    ///   not disconnecting the key references between elements.  </summary>
    public class NotifyWinForms : NotifyBase
    {
        #region convert functions

        /// <summary>  Helper function.  Encapsulate logic of databindings creation
        /// to a single interface.  Sets the formatting to OnPropertyChanged, which
        /// if the databinding source or the target change, it will update their values.  
        /// </summary>
        /// <param name="propertyName">Control property will bind to.</param>
        /// <param name="ctl">Control</param>
        /// <param name="bindingSource">  Binding source, can be object,
        /// does not need to be a BindingSource</param>
        /// <param name="bindingPropertyName">Name of the property of the binding source
        /// that the target control will bind to.</param>
        /// <param name="formatFunc">Callback convert function, for formatting. (getting)</param>
        /// <param name="parseFunc">Callback convert function, for parsing (updating)</param>
        /// <param name="clearBefore"> Clear the data bindings before creating new.</param>
        /// <param name="formattingEnabled"> Use formating</param>
        public static void UpdateDataBindings(string propertyName, 
            Control ctl,
            Object bindingSource,
            string bindingPropertyName,
            Action<object, ConvertEventArgs> formatFunc = null,
            Action<object, ConvertEventArgs> parseFunc = null,
            Boolean clearBefore = true,
            Boolean formattingEnabled = true )  
        {
            // OnPropertyChanged pushes control edits to the source as soon as the property
            // changes, rather than on validation.
            Binding bind = new Binding(propertyName, bindingSource, bindingPropertyName, 
                formattingEnabled, DataSourceUpdateMode.OnPropertyChanged);
            // The callbacks are wrapped in lambdas so plain Action delegates can handle Format and
            // Parse events.
            if (formatFunc != null)
                bind.Format += (sender, args) => formatFunc(sender, args);
            if (parseFunc != null)
                bind.Parse += (sender, args) => parseFunc(sender, args);
            // Clearing removes every existing binding on the control, not just one for this
            // property; pass false to keep earlier bindings.
            if (clearBefore)
                ctl.DataBindings.Clear();
            // Added after clearing, so with clearBefore true this is the only binding left on the
            // control.
            ctl.DataBindings.Add(bind);
        }

        public static void PropertyTypeChange(ConvertEventArgs carg, object additionalConversionInfo = null)
        {
            // Wraps the WinForms args and hands them to the base overload that takes
            // IConvertEventArgs.
            PropertyTypeChange(new NotifyWinFormsConvertArgs(carg), additionalConversionInfo); // use base version
        }

        #endregion        
    }
}
