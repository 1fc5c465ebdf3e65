using System;
using System.Linq;
using System.Windows.Forms;

namespace G5Config.Utility
{
    /// <summary>
    /// Fills a ComboBox with the time zones of this computer and selects them by id.
    /// </summary>
    public class TimeZoneChangeManager
    {
        private readonly ComboBox _comboBox;

        /// <summary>
        /// Fills comboBox unless an earlier manager already did, so its selection is kept.
        /// </summary>
        public TimeZoneChangeManager(ComboBox comboBox)
        {
            _comboBox = comboBox;
            if (_comboBox.Items.Count > 0)
                return;
            _comboBox.DisplayMember = nameof(TimeZoneInfo.DisplayName);
            _comboBox.Items.AddRange(PhTimeZone.GetSystemTimeZones().Cast<object>().ToArray());
        }

        public TimeZoneInfo SelectedTimeZone => _comboBox.SelectedItem as TimeZoneInfo;

        /// <summary>
        /// Id of the selected zone. Setting an id missing from the list (e.g. the local zone's "Etc/UTC" under
        /// Mono) adds that zone when the system knows it; an unknown id clears the selection.
        /// </summary>
        public string SelectedTimeZoneId
        {
            get => SelectedTimeZone?.Id;
            set
            {
                var zone = _comboBox.Items.Cast<TimeZoneInfo>().FirstOrDefault(tz => tz.Id == value);
                if (zone == null && value != null)
                {
                    try
                    {
                        zone = TimeZoneInfo.FindSystemTimeZoneById(value);
                        _comboBox.Items.Add(zone);
                    }
                    catch (TimeZoneNotFoundException)
                    {
                    }
                }
                _comboBox.SelectedItem = zone;
            }
        }
    }
}
