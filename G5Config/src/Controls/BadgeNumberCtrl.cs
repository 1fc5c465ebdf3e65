/*
 * Builds badge strings from a prefix, a start number and a zero-padding width, shows a preview of
 * the first and last badge, and writes badges onto the meters and pulse counters of the checked
 * modules. A MetrologyChangeManager supplies the configuration, and setting ChangeManager moves
 * the MetrologyChange subscription and refreshes the UI. The text and radio handlers keep
 * _badgeNumberStart and _badgeNumberOk current, and both the preview and the assign button read
 * them. The module checkboxes decide which meters and pulse counters count toward the total and
 * which ones get badges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MiraVik.Configuration;
using G5Config.Utility;

namespace G5Config.Controls
{
    public partial class BadgeNumberCtrl : UserControl, IRefreshUiAsNeeded, INeedChangeManagerChangeNotification
    {
        public enum ValueId
        {
            BadgeNumbers,
        }
        /// <summary>
        /// The setter unsubscribes from the old manager before subscribing to the new one, so only
        /// the current manager's events reach OnMetrologyChange.
        /// </summary>
        public MetrologyChangeManager ChangeManager
        {
            get => _changeManager;
            set
            {
                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange -= OnMetrologyChange;
                }

                _changeManager = value;

                if (_changeManager != null)
                {
                    _changeManager.MetrologyChange += OnMetrologyChange;
                }

                RefreshUiAsNeeded();
            }
        }


        /// <summary>
        /// Module IDs index straight into the four checkboxes, so only IDs 0 to 3 fit. Modules
        /// without an ID are skipped.
        /// </summary>
        private IList<int> SelectedModuleIds => ChangeManager?.ModuleConfig?.Modules.Where(m => m.ID.HasValue && _ModuleChkBoxes[m.ID.Value].Checked).Select(m => m.ID.Value).ToList();

        /// <summary>
        /// A virtual meter qualifies if any one of its elements sits on a selected module.
        /// </summary>
        private IList<Meter> ApplicableMeters => ChangeManager?.Config.VirtualMeters?.Where(v => v.Element.Any(e => SelectedModuleIds.Contains(e.Module.Value))).ToList();

        private IList<PulseCounter> ApplicablePulseCounters => ChangeManager?.Config.PulseCounters?.Where(p => SelectedModuleIds.Contains(p.Pulse_Module.Value)).ToList();
        /// <summary>
        /// Lifted addition makes this null if either list is null, for example when no manager is
        /// set. It counts meters and pulse counters whether or not their checkboxes are ticked.
        /// </summary>
        protected int? TotalBadgesNumbersNeeded => ApplicablePulseCounters?.Count + ApplicableMeters?.Count;

        /// <summary>
        /// The handlers return early for any sender this filter reports as ignored.
        /// </summary>
        private readonly EventFilter<object> _eventFilter = new EventFilter<object>();

        /// <summary>
        /// Caps the prefix, zero padding and suffix together in CreateBadge. Only the padding is
        /// trimmed, so a number with more digits than the padding still prints in full.
        /// </summary>
        private const int MAX_BADGENUMBER_LENGTH = 20;

        private MetrologyChangeManager _changeManager;
        /// <summary>
        /// Holds the last start number that parsed. It stays unchanged while the text box holds an
        /// unparsable value.
        /// </summary>
        int _badgeNumberStart;
        private CheckBox[] _ModuleChkBoxes;
        private bool _badgeNumberOk = true;

        public BadgeNumberCtrl()
        {
            InitializeComponent();

            // Assigning null runs the setter, which calls RefreshUiAsNeeded before _ModuleChkBoxes
            // exists. The null guard there is what keeps this from failing. The array order maps
            // module ID 0 to Module1Chk.
            ChangeManager = null;
            _ModuleChkBoxes = new[] { Module1Chk, Module2Chk, Module3Chk, Module4Chk };
        }

        /// <summary>
        /// Event handler for the badge number text box changing
        /// the number if valid
        /// </summary>
        /// <param name="sender">badge number text box</param>
        /// <param name="e">event args</param>
        private void TextBoxBNBadgeNumber_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(sender))
            {
                return;
            }

            // TryParse accepts a leading sign, so "-5" counts as valid. On failure the preview is
            // not rebuilt, so the labels keep showing the last valid preview.
            _badgeNumberOk = Int32.TryParse(TextBoxBNBadgeNumber.Text, out var badgeTemp);
            if (_badgeNumberOk)
            {
                ControlFeedback.SetControlErrorStatus(TextBoxBNBadgeNumber, false);
                _badgeNumberStart = badgeTemp;
                CreateExampleBadgeNumbers();
            }
            else
            {
                ControlFeedback.SetControlErrorStatus(TextBoxBNBadgeNumber, true);
            }
        }

        private void TextBoxBNPrefix_TextChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(sender))
            {
                return;
            }
            CreateExampleBadgeNumbers();
        }


        private void RadioButtonBNIncrement_CheckedChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(sender))
            {
                return;
            }
            CreateExampleBadgeNumbers();
        }

        /// <summary>
        /// Create the example displays that tell the user what
        /// the badge number settings will do
        /// </summary>
        private void CreateExampleBadgeNumbers()
        {
            // An empty prefix or an empty start number clears both preview labels. A start number
            // that is present but does not parse leaves the labels as they were.
            int lastBadgeNumber = 0;
            if (TextBoxBNPrefix.Text.Length == 0 ||
                TextBoxBNBadgeNumber.Text.Length == 0)
            {
                LabelBNExample1.Text = string.Empty;
                LabelBNExample2.Text = string.Empty;
                return;
            }

            if (_badgeNumberOk && TextBoxBNBadgeNumber.Text.Length > 0)
            {
                // With start 100, two meters and one pulse counter, the second label shows prefix
                // plus 102, the last number assigned. Without a ChangeManager the total is null,
                // and the value falls back to -1.
                lastBadgeNumber = (_badgeNumberStart + TotalBadgesNumbersNeeded - 1) ?? -1;

                // Single mode uses one base number with suffixes. With a total of 5, the preview
                // shows start plus "-01" and start plus "-05". A null total formats as empty,
                // which leaves just "-".
                if (IncrementBadgeNumbersRadio.Checked)
                {
                    LabelBNExample1.Text = CreateBadge(_badgeNumberStart);
                    LabelBNExample2.Text = CreateBadge(lastBadgeNumber);
                }
                else
                {
                    LabelBNExample1.Text = CreateBadge(_badgeNumberStart, $"-{1:00}");
                    LabelBNExample2.Text = CreateBadge(_badgeNumberStart, $"-{TotalBadgesNumbersNeeded:00}");
                }
            }
        }


        /// <summary>
        /// Should return a string for creating the badge.. 
        /// If antying is set wrong it will return String.empty..
        /// </summary>
        protected string CreateBadge(Int32 badgeNumber, string suffix = null)
        {
            // Padding becomes a custom format of N zeros. Prefix "MTR", padding 5 and number 42
            // give "MTR00042".
            string leadingZeros;
            var leadingZerosCount = 0;
            var badgeNumberPrefix = TextBoxBNPrefix.Text;

            if (String.IsNullOrEmpty(badgeNumberPrefix))
            {
                return string.Empty;
            }
            // Non-numeric padding text gives an empty string, which blanks the previews and
            // becomes the badge on assignment.
            if (!Int32.TryParse(BadgeNumPadding.Text, out leadingZerosCount))
            {
                return string.Empty;
            }

            if (String.IsNullOrEmpty(suffix))
            {
                // With a 13-character prefix and padding 10, the padding is cut to 7, so the total
                // stays at 20.
                if (leadingZerosCount + badgeNumberPrefix.Length > MAX_BADGENUMBER_LENGTH)
                {
                    leadingZerosCount = MAX_BADGENUMBER_LENGTH - badgeNumberPrefix.Length;
                }

                if (leadingZerosCount < 0)
                {
                    leadingZerosCount = 0;
                }

                leadingZeros = string.Empty.PadLeft(leadingZerosCount, '0');

                return string.Format("{0}{1:" + leadingZeros + "}", badgeNumberPrefix, badgeNumber);
            }
            // The suffix counts against the limit too. A 10-character prefix plus "-01" leaves
            // room for at most 7 zeros.
            if (leadingZerosCount + badgeNumberPrefix.Length + suffix.Length > MAX_BADGENUMBER_LENGTH)
            {
                leadingZerosCount = MAX_BADGENUMBER_LENGTH - badgeNumberPrefix.Length - suffix.Length;
            }

            if (leadingZerosCount < 0)
            {
                leadingZerosCount = 0;
            }

            leadingZeros = string.Empty.PadLeft(leadingZerosCount, '0');

            return string.Format("{0}{1:" + leadingZeros + "}{2}", badgeNumberPrefix, badgeNumber, suffix);
        }

        private void BadgeNumberCtrl_Load(object sender, EventArgs e)
        {
            // A null sender only matches when no manager is set, so loading refreshes the UI only
            // in that case.
            OnMetrologyChange(null, null);
        }

        protected virtual void OnMetrologyChange(object sender, object arg)
        {
            // Events raised by anything other than the current manager are ignored.
            if (sender != ChangeManager)
            {
                return;
            }

            RefreshUiAsNeeded();
        }

        private void BadgeNumPadding_TextChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one does not consult the event filter.
            CreateExampleBadgeNumbers();
        }

        public void RefreshUiAsNeeded()
        {
            if (_ModuleChkBoxes == null)
            {
                return;
            }

            // A null total is not equal to 0, so the group stays enabled when no manager is set.
            GroupBoxBadgeNumbering.Enabled = (TotalBadgesNumbersNeeded != 0);
            int totalModules = ChangeManager?.ModuleConfig.Modules.Count ?? 0;

            foreach (CheckBox moduleCheckbox in _ModuleChkBoxes)
            {
                moduleCheckbox.Enabled = false;
            }

            // Checkboxes are enabled by position, so the module count must not exceed four.
            // Previews are not rebuilt here.
            for (int i = 0; i < totalModules; i++)
            {
                _ModuleChkBoxes[i].Enabled = true;
            }
        }

        private void AssignNumbersBtn_Click(object sender, EventArgs e)
        {
            var totalMetersAssigned = 0;
            // In incremental mode with start 100, two meters take 100 and 101 and pulse counters
            // continue at 102. If the meter box is unchecked, pulse counters begin at 100 with
            // suffix "-01".
            int nextBadgeNumber = _badgeNumberStart;

            if (BadgeNumbersChk.Checked)
            {
                var applicableMeters = ApplicableMeters;
                if (applicableMeters != null)
                {
                    for (int indexMeter = 0; indexMeter < applicableMeters.Count; indexMeter++)
                    {
                        totalMetersAssigned += 1;
                        var meter = applicableMeters[indexMeter];
                        // A missing or unparsable start number gives each item the literal badge
                        // "NONE".
                        if (_badgeNumberOk && TextBoxBNBadgeNumber.Text.Length > 0)
                        {
                            int badgeNumber = nextBadgeNumber + indexMeter;
                            // Single mode gives every meter the same base number, told apart by a
                            // running suffix: "-01", "-02" and so on.
                            meter.Badge = IncrementBadgeNumbersRadio.Checked ? CreateBadge(badgeNumber) : CreateBadge(nextBadgeNumber, $"-{totalMetersAssigned:00}");
                        }
                        else
                        {
                            meter.Badge = "NONE";
                        }
                    }

                    // This moves the next number past the meters so that pulse counters do not
                    // reuse it.
                    nextBadgeNumber += totalMetersAssigned;
                }
            }

            if (PulseCounterChk.Checked)
            {
                // The suffix count carries on from the meters on the same base number. With three
                // meters, the first pulse counter gets "-04".
                var totalPulseAssiged = totalMetersAssigned;
                var applicablePulseCounters = ApplicablePulseCounters;
                if (applicablePulseCounters != null)
                {
                    for (int indexPulse = 0; indexPulse < applicablePulseCounters.Count; indexPulse++)
                    {
                        totalPulseAssiged += 1;
                        var pulseCounter = applicablePulseCounters[indexPulse];
                        if (_badgeNumberOk && TextBoxBNBadgeNumber.Text.Length > 0)
                        {
                            int badgeNumber = nextBadgeNumber + indexPulse;
                            // In single mode pulse counters share the meters' base,
                            // _badgeNumberStart, because nextBadgeNumber has already moved.
                            pulseCounter.Pulse_Badge = IncrementBadgeNumbersRadio.Checked ? CreateBadge(badgeNumber) : CreateBadge(_badgeNumberStart, $"-{totalPulseAssiged:00}");
                        }
                        else
                        {
                            pulseCounter.Pulse_Badge = "NONE";
                        }
                    }
                }
            }
        }

        private void BadgeNumbersChk_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void PulseCounterChk_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
