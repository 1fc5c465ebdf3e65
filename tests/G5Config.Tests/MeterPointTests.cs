/*
 * Drives the Meter Point tab as a user would, by setting counts, boxes and combos, then calling
 * the form's click handlers by name and pumping messages until the asynchronous refresh of the
 * cards has finished. Each test builds its own StartedForm through Load and checks two things
 * together: the meter points in UnitConfig and the MeterPointCtrl cards in the layout panel, which
 * must match one to one and in order. Apply and Commit wrap the commit step, undo and reset are
 * checked against the state before them, and the remaining tests cover badge numbering, phase
 * order, duplicate circuits and module choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Controls.MeterPoints;
using MiraVik.Configuration;
using Xunit;
using static G5Config.Tests.StartedForm;

namespace G5Config.Tests
{
    /// <summary>
    /// The Meter Point tab through MainForm's own handlers (the form is loaded, never shown, so the
    /// licence gate in MainForm_Shown is not passed) and the real meter point controls. The default
    /// configuration has three 80 mA modules (36 elements) and one pulse counter module.
    /// </summary>
    [Collection("WinForms")]
    public class MeterPointTests : IDisposable
    {
        /// <summary>
        /// Null until Load runs; Dispose allows for a test that never loaded.
        /// </summary>
        private StartedForm _started;

        /// <summary>A new configuration; each test starts with it, in its own body (see PumpContext).</summary>
        private void Load()
        {
            _started = new StartedForm();
            // The configuration appears only once the form's start-up messages have been pumped,
            // so every test waits for it first.
            Pump(() => Config != null);
        }

        public void Dispose() => _started?.Dispose();

        private UnitConfig Config => _started.Config;

        /// <summary>
        /// Reads the panel afresh on every access, because commits, deletes and resets replace its
        /// controls.
        /// </summary>
        private List<MeterPointCtrl> Cards => _started.Field<FlowLayoutPanel>("MeterPointLayoutPanel").Controls.Cast<MeterPointCtrl>().ToList();

        /// <summary>Runs the form's messages and handlers until done() and the meter point refresh has run to its end.</summary>
        private static void Pump(Func<bool> done) => PumpContext.Pump(() => done() && !PumpContext.Busy, 15);

        private void Apply(int threePhase, int singlePhase)
        {
            // Setting the counts alone does nothing; Commit is what builds the meter points.
            _started.Field<NumericUpDown>("ThreePhaseNumBox").Value = threePhase;
            _started.Field<NumericUpDown>("SinglePhaseNumBox").Value = singlePhase;
            Commit();
        }

        private void Commit()
        {
            // Commit waits for the meter point count to change, so it only suits a commit that
            // adds or removes meter points.
            int before = Config.VirtualMeters.Count;
            Call(_started.Form, "CommitBtn_Click", null, EventArgs.Empty);
            // The wait also requires one card per meter point, so assertions never see a
            // half-refreshed panel.
            Pump(() => Config.VirtualMeters.Count != before && Cards.Count == Config.VirtualMeters.Count);
        }

        /// <summary>
        /// A card keeps element controls whose Element is null; only the ones with an element are
        /// counted as shown.
        /// </summary>
        private static ElementCtrl[] ShownElements(MeterPointCtrl card) => card.Elements.Where(e => e.Element != null).ToArray();

        [Fact]
        public void ApplyBuildsTheRequestedMeterPointsAndTheirCards()
        {
            Load();
            Apply(threePhase: 2, singlePhase: 3);

            // Two three-phase and three single-phase meter points give element counts 3, 3, 1, 1,
            // 1, in that order.
            Assert.Equal(new[] { 3, 3, 1, 1, 1 }, Config.VirtualMeters.Select(m => m.Element.Count));
            Assert.Equal(Config.VirtualMeters, Cards.Select(c => c.MeterPoint));
            Assert.Equal(new[] { 3, 3, 1, 1, 1 }, Cards.Select(c => ShownElements(c).Length));
            // A commit gives Undo something to restore, so the button is enabled.
            Assert.True(_started.Field<Button>("UndoBtn").Enabled);
        }

        [Fact]
        public void PhasesPerModuleBuildOnlyThatModule()
        {
            Load();
            // The second per-module control asks for two-phase meter points on that module alone.
            _started.Field<PhasesByModuleCtrl>("PhasesByModuleCtrl2").PhaseCount = 2;
            Commit();

            // One module has 12 of the 36 elements, so 12 / 2 gives six meter points, all on
            // Module 1.
            Assert.Equal(6, Config.VirtualMeters.Count);
            Assert.All(Config.VirtualMeters, m => Assert.Equal(2, m.Element.Count));
            Assert.All(Config.VirtualMeters.SelectMany(m => m.Element), e => Assert.Equal(1, e.Module));
        }

        [Fact]
        public void MoreElementsThanAModuleHasLeftIsRefused()
        {
            Load();
            var module1 = _started.Field<PhasesByModuleCtrl>("PhasesByModuleCtrl1");
            module1.PhaseCount = 3;
            // Three phases on the first module use all 12 of its elements (four three-phase meter
            // points), leaving 0.
            Commit();
            Assert.Equal(0, _started.Form.ChangeManagerBoss.ChangeManager.CtModule1ElementsRemaining);

            module1.PhaseCount = 1;

            // With no elements left, the new phase count is refused and the control shows 0.
            Assert.Equal(0, module1.PhaseCount);
        }

        [Fact]
        public void DeletingElementsRemovesThemAndTheLastOneRemovesTheMeterPoint()
        {
            Load();
            Apply(threePhase: 1, singlePhase: 1);
            MeterPointCtrl threePhase = Cards[0], singlePhase = Cards[1];
            Meter singlePhaseMeter = singlePhase.MeterPoint;

            // Elements[0] of the three-phase card is its first element.
            Call(threePhase.Elements[0], "DeleteBtn_Click", null, EventArgs.Empty);
            Call(ShownElements(singlePhase)[0], "DeleteBtn_Click", null, EventArgs.Empty);

            // Deleting one of three elements leaves the meter point with two, and the card shows
            // two.
            Assert.Equal(2, threePhase.MeterPoint.Element.Count);
            Assert.Equal(2, ShownElements(threePhase).Length);
            // Deleting the only element of the single-phase meter point removes that meter point
            // and its card.
            Assert.DoesNotContain(singlePhaseMeter, Config.VirtualMeters);
            Assert.Equal(new[] { threePhase }, Cards);
        }

        [Fact]
        public void UndoRestoresTheLayoutBeforeTheLastApply()
        {
            Load();
            Apply(threePhase: 2, singlePhase: 0);
            // Apply adds to the layout rather than replacing it: 2 + 3 gives 5.
            Apply(threePhase: 0, singlePhase: 3);
            Assert.Equal(5, Config.VirtualMeters.Count);

            Call(_started.Form, "UndoBtn_Click", null, EventArgs.Empty);
            // Undo refreshes asynchronously, so the test waits for the two cards from before the
            // second Apply.
            Pump(() => Cards.Count == 2);

            Assert.Equal(new[] { 3, 3 }, Config.VirtualMeters.Select(m => m.Element.Count));
            Assert.Equal(2, Cards.Count);
            // The module view follows the restored modules.
            Assert.Same(Config.Modules, _started.Form.ChangeManagerBoss.ChangeManager.ModuleConfig.Modules);
        }

        [Fact]
        public void ResetEmptiesTheLayoutAndAReusedCardShowsAllItsElements()
        {
            Load();
            Apply(threePhase: 1, singlePhase: 2);

            Call(_started.Form, "ResetMeterPointsBtn_Click", null, EventArgs.Empty);
            // Pumping with a condition that is always true still waits until the refresh is no
            // longer busy.
            Pump(() => true);

            // Reset clears pulse counters as well as meter points.
            Assert.Empty(Config.VirtualMeters);
            Assert.Empty(Config.PulseCounters);
            Assert.Empty(Cards);

            // The second card held one element, which spans both columns; now it holds three, one column each.
            Apply(threePhase: 2, singlePhase: 0);
            // A reused card must reset the span it had for a single element.
            Assert.All(Cards[1].Elements, e => Assert.Equal(1, Field<TableLayoutPanel>(Cards[1], "ElementsLayoutPanel").GetColumnSpan(e)));
        }

        [Fact]
        public void BadgeAssignmentNumbersTheMeterPoints()
        {
            Load();
            // One pulse counter is set up so that suffix mode has one to number.
            _started.Field<NumericUpDown>("NumPulseCountersBox").Value = 1;
            Apply(threePhase: 1, singlePhase: 2);
            var badges = _started.Field<BadgeNumberCtrl>("DropDownBadgeNumberUserCtrl");
            Field<TextBox>(badges, "TextBoxBNPrefix").Text = "MP";
            Field<TextBox>(badges, "TextBoxBNBadgeNumber").Text = "100";

            Call(badges, "AssignNumbersBtn_Click", null, EventArgs.Empty);

            // Prefix "MP" with start 100 numbers three meter points 100, 101, 102.
            Assert.Equal(new[] { "MP100", "MP101", "MP102" }, Config.VirtualMeters.Select(m => m.Badge));
            // The cards show the new badges without a further commit.
            Assert.Equal(new[] { "MP100", "MP101", "MP102" }, Cards.Select(c => c.BadgeNumber));

            // Suffix mode: meter points and pulse counters share the start number, the suffix counting on.
            Field<CheckBox>(badges, "PulseCounterChk").Checked = true;
            Field<RadioButton>(badges, "SingleBadgeNumberRadio").Checked = true;
            Call(badges, "AssignNumbersBtn_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "MP100-01", "MP100-02", "MP100-03" }, Config.VirtualMeters.Select(m => m.Badge));
            // The pulse counter takes suffix 04, right after the three meter points.
            Assert.Equal("MP100-04", Config.PulseCounters.Single().Pulse_Badge);

            // Without a layout to number, Assign does nothing.
            using (var unattached = new BadgeNumberCtrl())
                Call(unattached, "AssignNumbersBtn_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void TickingDefaultPhasesAgainGivesTheNextApplyTheDefaultOrder()
        {
            Load();
            var phases = _started.Field<PhaseAllocationCtrl>("DropDownPhaseAllocationUserCtrl");
            var useDefault = Field<CheckBox>(phases, "UseDefaultChk");
            useDefault.Checked = false;
            // Index 3 on the first combo and 1 on the third yield phases 2, 1, 0 on the three
            // elements.
            Field<ComboBox>(phases, "ThreePhaseCombo1").SelectedIndex = 3;
            Field<ComboBox>(phases, "ThreePhaseCombo3").SelectedIndex = 1;
            Apply(threePhase: 1, singlePhase: 0);
            Assert.Equal(new int?[] { 2, 1, 0 }, Config.VirtualMeters[0].Element.Select(e => e.Phase));

            useDefault.Checked = true;
            // The second Apply adds a second meter point, so its order is read at index 1.
            Apply(threePhase: 1, singlePhase: 0);

            Assert.Equal(new int?[] { 0, 1, 2 }, Config.VirtualMeters[1].Element.Select(e => e.Phase));
        }

        [Fact]
        public void ADuplicateCircuitOnOneModuleIsFlaggedOnBothElements()
        {
            Load();
            Apply(threePhase: 0, singlePhase: 3);
            var elements = Cards.Select(c => ShownElements(c)[0]).ToList();

            // The box shows the circuit one higher than Element.Circuit, so "first circuit + 1" in
            // the box puts both elements on the same circuit.
            Field<NumericUpDown>(elements[1], "CircuitBox").Value = elements[0].Element.Circuit.Value + 1;

            Assert.Equal(elements[0].Element.Circuit, elements[1].Element.Circuit);
            // Both elements sharing the circuit are flagged; the third, on its own circuit, is
            // not.
            Assert.Equal(new[] { true, true, false }, elements.Select(e => e.CircuitError));
        }

        [Fact]
        public void ChoosingAModuleTypeWritesItIntoTheConfiguration()
        {
            Load();
            // Slot 4 is numbered from 1 and maps to Config.Modules[3].
            var slot4 = _started.Field<ModuleConfigCtrl>("ModuleConfigUserCtrl").GetModuleInformationCtrl(4);

            Field<ComboBox>(slot4, "ModuleCombo").SelectedItem = PartsData.MeasurementModule333Mv2Refs;
            Pump(() => true);

            // The combo change reaches the configuration after the pump, as the module's part
            // number.
            Assert.Equal(PartsData.MeasurementModule333Mv2Refs.PartNumber, Config.Modules[3].Part);
            Assert.EndsWith("3", Config.ModelSuffix);
            // With a measurement module in slot 4, its 12 elements join the 36 from the first
            // three modules, making 48.
            Assert.Equal(48, _started.Form.ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure);
        }
    }
}
