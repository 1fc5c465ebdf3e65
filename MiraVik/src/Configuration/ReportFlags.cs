/*
 * A ReportFlag holds one bool with change notification, and ReportFlags groups twelve of them so
 * that a change to any flag is raised again on the group. SetFlag moves the group's subscription
 * from the replaced flag to the new one. Flag_PropertyChanged uses reflection to turn the sender
 * back into the name of the property it is stored under.
 */
using System.ComponentModel;
using System.Linq;

namespace MiraVik.Configuration
{
    /// <summary>
    /// One report flag; a CheckBox binds its Checked property by name.
    /// </summary>
    public class ReportFlag : NotifyBase, INotifyPropertyChanged
    {
        private bool _checked;

        public bool Checked
        {
            get => _checked;
            set => SetPropertyField(ref _checked, value);
        }
    }

    /// <summary>
    /// The per-quantity flags of the interval records or of the register records. A change of a flag's Checked
    /// is raised again here under the flag's own name (e.g. "PresentDemand").
    /// </summary>
    public class ReportFlags : NotifyBase, INotifyPropertyChanged
    {
        private ReportFlag _voltage, _vah, _varhDelivered, _varhReceived, _pulse, _whReceived, _whDelivered,
            _presentDemand, _peakCurrent, _presentVaDemand, _peakDemand, _peakVaDemand;

        public ReportFlag Voltage { get => _voltage; set => SetFlag(ref _voltage, value); }
        public ReportFlag Vah { get => _vah; set => SetFlag(ref _vah, value); }
        public ReportFlag VarhDelivered { get => _varhDelivered; set => SetFlag(ref _varhDelivered, value); }
        public ReportFlag VarhReceived { get => _varhReceived; set => SetFlag(ref _varhReceived, value); }
        public ReportFlag Pulse { get => _pulse; set => SetFlag(ref _pulse, value); }
        public ReportFlag WhReceived { get => _whReceived; set => SetFlag(ref _whReceived, value); }
        public ReportFlag WhDelivered { get => _whDelivered; set => SetFlag(ref _whDelivered, value); }
        public ReportFlag PresentDemand { get => _presentDemand; set => SetFlag(ref _presentDemand, value); }
        public ReportFlag PeakCurrent { get => _peakCurrent; set => SetFlag(ref _peakCurrent, value); }
        public ReportFlag PresentVaDemand { get => _presentVaDemand; set => SetFlag(ref _presentVaDemand, value); }
        public ReportFlag PeakDemand { get => _peakDemand; set => SetFlag(ref _peakDemand, value); }
        public ReportFlag PeakVaDemand { get => _peakVaDemand; set => SetFlag(ref _peakVaDemand, value); }

        private void SetFlag(ref ReportFlag field, ReportFlag value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Unhooked before the swap, so a replaced flag no longer raises on this group; null is
            // allowed on either side.
            if (field != null)
                field.PropertyChanged -= Flag_PropertyChanged;
            SetPropertyField(ref field, value, propertyName);
            if (field != null)
                field.PropertyChanged += Flag_PropertyChanged;
        }

        private void Flag_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Scans all public properties for the one whose value is the sender, comparing by
            // reference. If one flag object were stored under two properties, only the first name
            // found would be raised. The flag's own property name in e is not checked, so any
            // change on a flag counts.
            RaisePropertyChanged(GetType().GetProperties().First(p => p.GetValue(this) == sender).Name);
        }
    }
}
