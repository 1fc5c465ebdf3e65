using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Controls.MeterPoints;
using MiraVik.Configuration;
using Xunit;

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
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private MainForm _form;

        /// <summary>Loads a new configuration into the form; each test starts with it, in its own body (see PumpContext).</summary>
        private void Load()
        {
            PumpContext.Install();
            _form = new MainForm();
            // The layout is rebuilt through Invoke, which needs the handle.
            _ = _form.Handle;
            Call(_form, "MainForm_Load", null, EventArgs.Empty);
            Pump(() => Config != null);
        }

        public void Dispose() => _form?.Dispose();

        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

        private static void Call(object owner, string method, params object[] args) => owner.GetType().GetMethod(method, Private).Invoke(owner, args);

        private T Field<T>(string name) => Field<T>(_form, name);

        private UnitConfig Config => _form.ChangeManagerBoss.ChangeManager?.Config;

        private List<MeterPointCtrl> Cards => Field<FlowLayoutPanel>("MeterPointLayoutPanel").Controls.Cast<MeterPointCtrl>().ToList();

        /// <summary>Runs the form's messages and handlers until done() and the meter point refresh has run to its end.</summary>
        private static void Pump(Func<bool> done) => PumpContext.Pump(() => done() && !PumpContext.Busy, 15);

        private void Apply(int threePhase, int singlePhase)
        {
            Field<NumericUpDown>("ThreePhaseNumBox").Value = threePhase;
            Field<NumericUpDown>("SinglePhaseNumBox").Value = singlePhase;
            Commit();
        }

        private void Commit()
        {
            int before = Config.VirtualMeters.Count;
            Call(_form, "CommitBtn_Click", null, EventArgs.Empty);
            Pump(() => Config.VirtualMeters.Count != before && Cards.Count == Config.VirtualMeters.Count);
        }

        private static ElementCtrl[] ShownElements(MeterPointCtrl card) => card.Elements.Where(e => e.Element != null).ToArray();

        [Fact]
        public void ApplyBuildsTheRequestedMeterPointsAndTheirCards()
        {
            Load();
            Apply(threePhase: 2, singlePhase: 3);

            Assert.Equal(new[] { 3, 3, 1, 1, 1 }, Config.VirtualMeters.Select(m => m.Element.Count));
            Assert.Equal(Config.VirtualMeters, Cards.Select(c => c.MeterPoint));
            Assert.Equal(new[] { 3, 3, 1, 1, 1 }, Cards.Select(c => ShownElements(c).Length));
            Assert.True(Field<Button>("UndoBtn").Enabled);
        }

        [Fact]
        public void PhasesPerModuleBuildOnlyThatModule()
        {
            Load();
            Field<PhasesByModuleCtrl>("PhasesByModuleCtrl2").PhaseCount = 2;
            Commit();

            Assert.Equal(6, Config.VirtualMeters.Count);
            Assert.All(Config.VirtualMeters, m => Assert.Equal(2, m.Element.Count));
            Assert.All(Config.VirtualMeters.SelectMany(m => m.Element), e => Assert.Equal(1, e.Module));
        }

        [Fact]
        public void MoreElementsThanAModuleHasLeftIsRefused()
        {
            Load();
            var module1 = Field<PhasesByModuleCtrl>("PhasesByModuleCtrl1");
            module1.PhaseCount = 3;
            Commit();
            Assert.Equal(0, _form.ChangeManagerBoss.ChangeManager.CtModule1ElementsRemaining);

            module1.PhaseCount = 1;

            Assert.Equal(0, module1.PhaseCount);
        }

        [Fact]
        public void DeletingElementsRemovesThemAndTheLastOneRemovesTheMeterPoint()
        {
            Load();
            Apply(threePhase: 1, singlePhase: 1);
            MeterPointCtrl threePhase = Cards[0], singlePhase = Cards[1];
            Meter singlePhaseMeter = singlePhase.MeterPoint;

            Call(threePhase.Elements[0], "DeleteBtn_Click", null, EventArgs.Empty);
            Call(ShownElements(singlePhase)[0], "DeleteBtn_Click", null, EventArgs.Empty);

            Assert.Equal(2, threePhase.MeterPoint.Element.Count);
            Assert.Equal(2, ShownElements(threePhase).Length);
            Assert.DoesNotContain(singlePhaseMeter, Config.VirtualMeters);
            Assert.Equal(new[] { threePhase }, Cards);
        }

        [Fact]
        public void UndoRestoresTheLayoutBeforeTheLastApply()
        {
            Load();
            Apply(threePhase: 2, singlePhase: 0);
            Apply(threePhase: 0, singlePhase: 3);
            Assert.Equal(5, Config.VirtualMeters.Count);

            Call(_form, "UndoBtn_Click", null, EventArgs.Empty);
            Pump(() => Cards.Count == 2);

            Assert.Equal(new[] { 3, 3 }, Config.VirtualMeters.Select(m => m.Element.Count));
            Assert.Equal(2, Cards.Count);
        }

        [Fact]
        public void ResetEmptiesTheLayout()
        {
            Load();
            Apply(threePhase: 1, singlePhase: 2);

            Call(_form, "ResetMeterPointsBtn_Click", null, EventArgs.Empty);
            Pump(() => true);

            Assert.Empty(Config.VirtualMeters);
            Assert.Empty(Config.PulseCounters);
            Assert.Empty(Cards);
        }

        [Fact]
        public void BadgeAssignmentNumbersTheMeterPoints()
        {
            Load();
            Apply(threePhase: 1, singlePhase: 2);
            var badges = Field<BadgeNumberCtrl>("DropDownBadgeNumberUserCtrl");
            Field<TextBox>(badges, "TextBoxBNPrefix").Text = "MP";
            Field<TextBox>(badges, "TextBoxBNBadgeNumber").Text = "100";

            Call(badges, "AssignNumbersBtn_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "MP100", "MP101", "MP102" }, Config.VirtualMeters.Select(m => m.Badge));
            Assert.Equal(new[] { "MP100", "MP101", "MP102" }, Cards.Select(c => c.BadgeNumber));
        }

        [Fact]
        public void ADuplicateCircuitOnOneModuleIsFlaggedOnBothElements()
        {
            Load();
            Apply(threePhase: 0, singlePhase: 3);
            var elements = Cards.Select(c => ShownElements(c)[0]).ToList();

            Field<NumericUpDown>(elements[1], "CircuitBox").Value = elements[0].Element.Circuit.Value + 1;

            Assert.Equal(elements[0].Element.Circuit, elements[1].Element.Circuit);
            Assert.Equal(new[] { true, true, false }, elements.Select(e => e.CircuitError));
        }

        [Fact]
        public void ChoosingAModuleTypeWritesItIntoTheConfiguration()
        {
            Load();
            var slot4 = Field<ModuleConfigCtrl>("ModuleConfigUserCtrl").GetModuleInformationCtrl(4);

            Field<ComboBox>(slot4, "ModuleCombo").SelectedItem = PartsData.MeasurementModule333Mv2Refs;
            Pump(() => true);

            Assert.Equal(PartsData.MeasurementModule333Mv2Refs.PartNumber, Config.Modules[3].Part);
            Assert.EndsWith("3", Config.ModelSuffix);
            Assert.Equal(48, _form.ChangeManagerBoss.ChangeManager.NumElementsAvailableToConfigure);
        }
    }
}
