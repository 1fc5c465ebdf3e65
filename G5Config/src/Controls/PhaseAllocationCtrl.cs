/*
 * Lets a user choose the order in which phases A, B and C are taken for single, dual and three
 * phase meter points, and previews the result. Init groups the nine drop-downs into three lists on
 * first use and then fills in the default order. Each Sequence property reads its group's
 * non-blank choices into a PhaseSequence. A combo change raises its group's SequenceChanged event,
 * and toggling the check box raises all three; both redraw four preview rows of six tiles through
 * UpdateExamples. Programmatic resets go through _eventFilter so the combo handlers skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using G5Config.Utility;
using MiraVik.Configuration;

namespace G5Config.Controls
{
    public partial class PhaseAllocationCtrl : UserControl
    {
        /// <summary>
        /// Shared by SetDefaultAllocation and every combo handler: when IsIgnored reports a combo,
        /// that combo's handler returns before raising events or redrawing.
        /// </summary>
        private readonly EventFilter<Control> _eventFilter = new EventFilter<Control>();

        /// <summary>
        /// Null until Init runs. Init and the three Sequence properties test these lists for null
        /// to decide whether the grouping has been built.
        /// </summary>
        private List<ComboBox> SinglePhaseCombos;
        private List<ComboBox> DualPhaseCombos;
        private List<ComboBox> ThreePhaseCombos;
        /// <summary>
        /// Holds all nine combos, single then dual then three phase, so SetDefaultAllocation can
        /// hand them to the filter in one call.
        /// </summary>
        private List<ComboBox> AllPhaseCombos;

        /// <summary>
        /// Init is not called here, so the lists stay null. The preview tiles keep their
        /// designer-set phase names until the check box or a combo first changes.
        /// </summary>
        public PhaseAllocationCtrl()
        {
            InitializeComponent();
        }



        protected void Init()
        {
            // Returning early makes Init safe to call repeatedly; without it each call would
            // rebuild the lists and reset the user's choices to the defaults.
            if (SinglePhaseCombos != null)
            {
                return;
            }

            SinglePhaseCombos = new List<ComboBox>() { SinglePhaseCombo1, SinglePhaseCombo2, SinglePhaseCombo3 };
            DualPhaseCombos = new List<ComboBox>() { DualPhaseCombo1, DualPhaseCombo2, DualPhaseCombo3 };
            ThreePhaseCombos = new List<ComboBox>() { ThreePhaseCombo1, ThreePhaseCombo2, ThreePhaseCombo3 };

            AllPhaseCombos = new List<ComboBox>();
            AllPhaseCombos.AddRange(SinglePhaseCombos);
            AllPhaseCombos.AddRange(DualPhaseCombos);
            AllPhaseCombos.AddRange(ThreePhaseCombos);

            // Must come after the lists are built, because SetDefaultAllocation dereferences
            // AllPhaseCombos.
            SetDefaultAllocation();
        }

        /// <summary>
        /// Toggles the three row labels and all nine combos together. The caller passes the inverse
        /// of the check box, so the combos are editable only while default allocation is off.
        /// </summary>
        private void EnableDisablePhaseControls(bool enable)
        {
            FirstLabel.Enabled = enable;
            SecondLabel.Enabled = enable;
            ThirdLabel.Enabled = enable;

            SinglePhaseCombos.ForEach(ctl => ctl.Enabled = enable);
            DualPhaseCombos.ForEach(ctl => ctl.Enabled = enable);
            ThreePhaseCombos.ForEach(ctl => ctl.Enabled = enable);
        }

        private void UseDefaultChk_CheckedChanged(object sender, EventArgs e)
        {
            // Init must precede EnableDisablePhaseControls, which walks the combo lists and would
            // hit null before the first initialisation.
            Init();
            EnableDisablePhaseControls(!UseDefaultChk.Checked);
            // Resets the choices on every toggle, so unchecking also starts the technician from
            // the default order. The reset raises no combo events, so listeners are told here.
            SetDefaultAllocation();
            // Subscribers receive null rather than EventArgs.Empty as the event arguments, here
            // and in every combo handler.
            SinglePhaseSequenceChanged?.Invoke(this, null);
            DualPhaseSequenceChanged?.Invoke(this, null);
            ThreePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        public event EventHandler SinglePhaseSequenceChanged;
        public event EventHandler DualPhaseSequenceChanged;
        public event EventHandler ThreePhaseSequenceChanged;

        public PhaseSequence SinglePhaseSequence
        {
            get
            {
                if (SinglePhaseCombos == null)
                {
                    Init();
                }

                // Blank entries (item 0 of each combo) are skipped rather than ending the list, so
                // choices of B, blank, A yield a sequence built from B then A. With the defaults
                // this gives only A. Every read builds a new PhaseSequence.
                return new PhaseSequence(SinglePhaseCombos
                    .Where(ctl => !string.IsNullOrEmpty(ctl.Text))
                    .Select(ctl => ctl.Text));
            }
        }

        public PhaseSequence DualPhaseSequence
        {
            get
            {
                if (DualPhaseCombos == null)
                {
                    Init();
                }

                return new PhaseSequence(DualPhaseCombos
                    .Where(ctl => !string.IsNullOrEmpty(ctl.Text))
                    .Select(ctl => ctl.Text));
            }
        }

        public PhaseSequence ThreePhaseSequence
        {
            get
            {
                if (ThreePhaseCombos == null)
                {
                    Init();
                }

                return new PhaseSequence(ThreePhaseCombos
                    .Where(ctl => !string.IsNullOrEmpty(ctl.Text))
                    .Select(ctl => ctl.Text));
            }
        }

        /// <summary>
        /// Both sample arrays must stay four rows by six. The loop runs over exampleCtlSet's rows
        /// and a fixed six columns, and it indexes examplePhaseSet with the same row and col. Row 1
        /// mixes the kinds; rows 2 to 4 use one kind each.
        /// </summary>
        private void UpdateExamples()
        {
            var singlePhase = SinglePhaseSequence;
            var dualPhase = DualPhaseSequence;
            var threePhase = ThreePhaseSequence;
            var examplePhaseSet = new[]
            {
                new[] {singlePhase, singlePhase, threePhase, dualPhase, dualPhase, singlePhase},
                new[] {singlePhase, singlePhase, singlePhase, singlePhase, singlePhase, singlePhase},
                new[] {dualPhase, dualPhase, dualPhase, dualPhase, dualPhase, dualPhase},
                new[] {threePhase, threePhase, threePhase, threePhase, threePhase, threePhase}
            };

            var exampleCtlSet = new[]
            {
                new[] {T11, T12, T13, T14, T15, T16},
                new[] {T21, T22, T23, T24, T25, T26},
                new[] {T31, T32, T33, T34, T35, T36},
                new[] {T41, T42, T43, T44, T45, T46}
            };

            for (var row = 0; row < exampleCtlSet.Length; row++)
            {
                for (var col = 0; col < 6; col++)
                {
                    // A cell's kind decides how many Next() results are joined into its tile: one
                    // for single, two for dual, three for three phase. The same sequence object
                    // serves every cell in a row, so Next() carries on from the previous cell of
                    // that kind rather than starting again.
                    if (examplePhaseSet[row][col] == singlePhase)
                    {
                        exampleCtlSet[row][col].PhaseName = examplePhaseSet[row][col].Next();
                    }

                    if (examplePhaseSet[row][col] == dualPhase)
                    {
                        exampleCtlSet[row][col].PhaseName = examplePhaseSet[row][col].Next() + examplePhaseSet[row][col].Next();
                    }

                    if (examplePhaseSet[row][col] == threePhase)
                    {
                        exampleCtlSet[row][col].PhaseName = examplePhaseSet[row][col].Next() + examplePhaseSet[row][col].Next() + examplePhaseSet[row][col].Next();
                    }
                }

                // Calling Reset after each row keeps one row's Next() calls from carrying over
                // into the following row.
                singlePhase.Reset();
                dualPhase.Reset();
                threePhase.Reset();
            }
        }

        #region Event Handlers

        /// <summary>
        /// Item 0 is the blank entry, so indexes 1, 2 and 3 select A, B and C. Single phase
        /// defaults to just A, while dual and three phase default to A, B, C. Running inside
        /// SetAndIgnore means the handlers' IsIgnored checks stop them from raising events and
        /// redrawing nine times.
        /// </summary>
        private void SetDefaultAllocation()
        {
            _eventFilter.SetAndIgnore(AllPhaseCombos.Cast<Control>().ToList(), () =>
            {
                SinglePhaseCombo1.SelectedIndex = 1;
                SinglePhaseCombo2.SelectedIndex = 0;
                SinglePhaseCombo3.SelectedIndex = 0;

                DualPhaseCombo1.SelectedIndex = 1;
                DualPhaseCombo2.SelectedIndex = 2;
                DualPhaseCombo3.SelectedIndex = 3;

                ThreePhaseCombo1.SelectedIndex = 1;
                ThreePhaseCombo2.SelectedIndex = 2;
                ThreePhaseCombo3.SelectedIndex = 3;
            });
        }

        /// <summary>
        /// Every combo handler follows this pattern: it returns if the filter ignores its combo,
        /// otherwise it raises only its own group's event. It then redraws the whole preview, since
        /// row 1 draws on all three sequences.
        /// </summary>
        private void SinglePhaseCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(SinglePhaseCombo1))
            {
                return;
            }

            SinglePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        private void SinglePhaseCombo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(SinglePhaseCombo2))
            {
                return;
            }

            SinglePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        private void SinglePhaseCombo3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(SinglePhaseCombo3))
            {
                return;
            }

            SinglePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        /// <summary>
        /// Dual phase combos raise DualPhaseSequenceChanged only.
        /// </summary>
        private void DualPhaseCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(DualPhaseCombo1))
            {
                return;
            }

            DualPhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        private void DualPhaseCombo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(DualPhaseCombo2))
            {
                return;
            }

            DualPhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        private void DualPhaseCombo3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(DualPhaseCombo3))
            {
                return;
            }

            DualPhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        /// <summary>
        /// Three phase combos raise ThreePhaseSequenceChanged only.
        /// </summary>
        private void ThreePhaseCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(ThreePhaseCombo1))
            {
                return;
            }

            ThreePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        private void ThreePhaseCombo2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(ThreePhaseCombo2))
            {
                return;
            }

            ThreePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        /// <summary>
        /// This is the last of the nine handlers. A new combo would need its own handler wired in
        /// the designer and a place in one of the group lists in Init.
        /// </summary>
        private void ThreePhaseCombo3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_eventFilter.IsIgnored(ThreePhaseCombo3))
            {
                return;
            }

            ThreePhaseSequenceChanged?.Invoke(this, null);
            UpdateExamples();
        }

        #endregion
    }
}
