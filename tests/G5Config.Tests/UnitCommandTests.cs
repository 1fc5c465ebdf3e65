/*
 * Drives the main form's menu and control handlers by reflection against the unit at
 * UnitStandIn.Address, then checks their effects on the unit's files under /srv/g5device, on saved
 * settings and on the form. StartedForm owns the form: _started is replaced by NewForm, LoadUnit
 * or a direct construction, and Dispose releases it. Its Answer callback fills in and accepts any
 * dialog a handler opens, and DialogTexts collects the message texts shown. Handlers that finish
 * in the background are awaited with Pump. The constructor pins the unit's host key before any SSH
 * use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using G5Config.Controls;
using G5Config.Utility;
using Modbus;
using Newtonsoft.Json.Linq;
using Unit.Dorsaro;
using Xunit;
using static G5Config.Tests.StartedForm;
using Keys = System.Windows.Forms.Keys;

namespace G5Config.Tests
{
    /// <summary>
    /// Jobs 8, 9, 12, 26-28: commands to a unit loaded from the stand-in (stubs/device/start.sh: SSH, discovery, telnet
    /// and Modbus TCP on 127.0.0.2, its file system under /srv/g5device). Dialogs the jobs open are answered as a
    /// user would, through their controls.
    /// </summary>
    [Collection("WinForms")]
    public class UnitCommandTests : IDisposable
    {
        private const string Unit = UnitStandIn.Address;
        private const string Password = UnitStandIn.Password;
        private const string Status = "/srv/g5device/mnt/data/status/";
        /// <summary>
        /// The dump file for serial 5300012345; the support-file tests delete it, or ask for a
        /// serial the unit does not write.
        /// </summary>
        private const string Dump = Status + "meter_5300012345.dump";
        /// <summary>
        /// The current form; a test that loads twice disposes the first form before LoadUnit
        /// replaces it.
        /// </summary>
        private StartedForm _started;

        /// <summary>
        /// xUnit creates a new instance for each test, so the key is pinned again before every
        /// test.
        /// </summary>
        public UnitCommandTests() => UnitStandIn.PinHostKey();

        /// <summary>
        /// Null-conditional because a test may fail before it creates a form.
        /// </summary>
        public void Dispose() => _started?.Dispose();

        /// <summary>
        /// Waits up to the given number of seconds, 30 by default, for done to hold.
        /// </summary>
        private static void Pump(Func<bool> done, int seconds = 30) => PumpContext.Pump(done, seconds);

        /// <summary>Unit > Connect to the stand-in, in the test's body (see PumpContext).</summary>
        private void LoadUnit()
        {
            NewForm();
            // The form is replaced first, so Connect always works on a fresh form.
            UnitStandIn.Connect(_started);
        }

        /// <summary>
        /// Job 8: Update Device after Unit > Open File, with any dialog it raises answered as a user would. The file's
        /// meter point goes to the unit; its serial and MAC do not, as the connected unit keeps its identity. The window
        /// is shown, so its bindings are live.
        /// </summary>
        [Fact]
        public void UpdateDeviceSendsTheOpenedConfigurationWithTheUnitsIdentity()
        {
            // Shown, unlike NewForm's form, so data bindings update the boxes read below.
            _started = new StartedForm(shown: true);
            UnitStandIn.Connect(_started);
            // Ticks make the name differ between runs, so finding it in the unit's file proves
            // this run's send.
            var name = "Main Panel " + DateTime.Now.Ticks;
            var file = JObject.Parse(File.ReadAllText(Status + "system_state.json"));
            // The unit's serial and MAC are read before the file is edited; these are the values
            // the form must keep.
            var (serial, mac) = ((string)file["UnitSerial"], (string)file["MAC_Addresses"]);
            // The file gets a different serial and MAC, so keeping the unit's own identity can be
            // observed.
            file["UnitSerial"] = "9999000000";
            file["MAC_Addresses"] = "0050C2000001";
            file["VirtualMeters"][0]["Name"] = name;
            var path = Path.GetTempFileName();
            File.WriteAllText(path, file.ToString());
            _started.Answer = dialog =>
            {
                // The open dialog's only editable (DropDown) combo box is its file-name field.
                dialog.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Accept(dialog);
            };
            // The asserts right after rely on the file being loaded by the time this handler call
            // returns.
            Call(_started.Form, "OpenConfigFileMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(name, _started.Config.VirtualMeters[0].Name);
            Assert.Equal(serial, Find<TextBox>(_started.Form, "SerialNumberBox").Text);
            Assert.Equal(mac, Find<TextBox>(_started.Form, "MacAddressBox").Text);
            Call(_started.Form, "sendToUnitToolStripMenuItem_Click", null, EventArgs.Empty);
            var sendItem = _started.Field<ToolStripMenuItem>("SendToUnitMenuItem");
            // The wait needs both the new name in the unit's file and the menu item enabled again,
            // so it ends only when the send has finished.
            Pump(() => File.ReadAllText(Status + "system_state.json").Contains(name) && sendItem.Enabled);
            var sent = JObject.Parse(File.ReadAllText(Status + "system_state.json"));
            Assert.Equal(name, (string)sent["VirtualMeters"][0]["Name"]);
            // Compares serial and MAC together against the values read before the edit.
            Assert.Equal((serial, mac), ((string)sent["UnitSerial"], (string)sent["MAC_Addresses"]));
            Assert.True(sendItem.Enabled);
        }

        /// <summary>Unit > Save Support File: the unit writes its dump on request and the .dpt is an encrypted zip of it.</summary>
        private string SaveSupportFile(int seconds)
        {
            // The GUID keeps runs apart and gives the save dialog a path that does not exist yet.
            var dpt = Path.Combine(Path.GetTempPath(), $"Meter_Support_{Guid.NewGuid():N}.dpt");
            _started.Answer = dialog =>
            {
                // The file-name combo is the one whose text ends in .dpt without a '*', unlike a
                // pattern.
                dialog.Controls.OfType<ComboBox>().Single(box => box.Text.EndsWith(".dpt") && !box.Text.Contains("*")).Text = dpt;
                Accept(dialog);
            };
            Call(_started.Form, "SaveLogsMenuItem_Click", null, EventArgs.Empty);
            var menuItem = _started.Field<ToolStripMenuItem>("DisplayLogsMenuItem");
            // DisplayLogsMenuItem being enabled again marks the end of the save; the Assert after
            // it fails the test if the time ran out first.
            Pump(() => menuItem.Enabled, seconds);
            Assert.True(menuItem.Enabled);
            return dpt;
        }

        /// <summary>Jobs 4-5 offline: a new configuration, with its dialogs answered as a user would.</summary>
        private void NewForm() => _started = new StartedForm();

        [Fact]
        public void OpenedConfigurationFileIsWrittenBackWithItsContent()
        {
            NewForm();
            // Climbs five levels from the build output directory to the file in stubs/device/unit.
            var source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/device/unit/mnt/data/status/system_state.json"));
            var saved = Path.GetTempFileName();
            Call(_started.Form, "LoadConfigurationFromFile", source);
            ((Task)Call(_started.Form, "SaveConfigurationAsync", saved)).Wait();
            var (opened, written) = (JObject.Parse(File.ReadAllText(source)), JObject.Parse(File.ReadAllText(saved)));
            // The raw text must show the key on a new line indented two spaces, so the file is
            // written indented rather than on one line.
            Assert.Contains("\n  \"UnitSerial\"", File.ReadAllText(saved));
            // Only these keys are compared, with deep JSON equality; the key name is used as the
            // failure message.
            foreach (var key in new[] { "UnitSerial", "MAC_Addresses", "VirtualMeters", "PulseCounters", "Reporting_Time_Zone" })
                Assert.True(JToken.DeepEquals(opened[key], written[key]), key);
        }

        [Fact]
        public void AFileWithoutASerialIsRefusedAndTheFormKeepsEditingItsOwnConfiguration()
        {
            NewForm();
            // Keeps the object itself: Assert.Same below checks identity, not equal content.
            var before = _started.Config;
            var file = JObject.Parse(File.ReadAllText(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/device/unit/mnt/data/status/system_state.json"))));
            file.Remove("UnitSerial");
            var path = Path.GetTempFileName();
            File.WriteAllText(path, file.ToString());

            Call(_started.Form, "LoadConfigurationFromFile", path);

            Assert.Contains(_started.DialogTexts, text => text.Contains("does not specify a serial number"));
            // Both the private field and the Config accessor must still refer to the original
            // object.
            Assert.Same(before, _started.Field<MiraVik.Configuration.UnitConfig>("_configuration"));
            Assert.Same(before, _started.Config);
        }

        [Fact]
        public void SaveRefusesAConfigurationWithErrors()
        {
            NewForm();
            // An Answer that throws means that any dialog handed to it fails the test.
            _started.Answer = dialog => throw new InvalidOperationException("no file dialog may open");
            // The empty serial is the only thing that makes this configuration invalid.
            _started.Config.UnitSerial = "";
            Call(_started.Form, "SaveConfigMenuItem_Click", null, EventArgs.Empty);
            Pump(() => _started.DialogTexts.Any(), 5);
            // Single requires exactly one message text.
            Assert.Contains("contains errors", Assert.Single(_started.DialogTexts));
        }

        [Fact]
        public void SaveSupportFileZipsTheDumpTheUnitWritesOnRequest()
        {
            LoadUnit();
            // With the old dump gone, a dump inside the archive proves that the unit wrote it on
            // request.
            File.Delete(Dump);
            var dpt = SaveSupportFile(30);
            // There must be one entry, encrypted, BZip2-compressed and as large as the dump once
            // unpacked; extracting it without the password must fail.
            using (var zip = Ionic.Zip.ZipFile.Read(dpt))
            {
                var entry = zip.Single();
                Assert.True(entry.UsesEncryption);
                Assert.Equal(Ionic.Zip.CompressionMethod.BZip2, entry.CompressionMethod);
                Assert.Equal(new FileInfo(Dump).Length, entry.UncompressedSize);
                Assert.Throws<Ionic.Zip.BadPasswordException>(() => entry.Extract(Stream.Null));
            }
            Assert.Contains("meter_5300012345.dump written", File.ReadAllText("/srv/g5device/var/log/syslog"));
        }

        [Fact]
        public void SupportFileFetchEndsAfterNineTriesWhenNoDumpComes()
        {
            LoadUnit();
            // The program asks for the dump of the serial in its configuration, which the unit never writes.
            _started.Config.UnitSerial = "5300099999";
            var watch = Stopwatch.StartNew();
            SaveSupportFile(100);
            // The elapsed time must fall between 63 and 100 s, and SaveSupportFile itself waits at
            // most 100.
            Assert.InRange(watch.Elapsed.TotalSeconds, 63, 100);
        }

        /// <summary>General tab, Change: the password dialog answered with newPassword, until the handler has ended.</summary>
        private void ChangePassword(string newPassword)
        {
            _started.Answer = dialog =>
            {
                // Both boxes get the same text, so the dialog's match check passes.
                Enter(dialog, "NewPassword1Box", newPassword);
                Enter(dialog, "NewPassword2Box", newPassword);
                Accept(dialog);
            };
            Call(_started.Form, "ChangePasswordBtn_Click", null, EventArgs.Empty);
            // Waits until the handler itself has ended, so the next change cannot overlap this
            // one.
            Pump(() => !PumpContext.Busy);
        }

        [Fact]
        public void ChangePasswordPutsTheNewPasswordInForceOnTheUnit()
        {
            LoadUnit();
            // A run-dependent suffix keeps the new password different from earlier runs.
            var newPassword = "G5-changed-" + DateTime.Now.Ticks % 100000;
            // finally restores the original password even when an assert fails, so later tests can
            // still log in.
            try
            {
                ChangePassword(newPassword);
                Assert.Equal(newPassword, _started.Field<TextBox>("ConfigPasswordBox").Text);
                using (var scp = new Scp())
                    Assert.True(scp.Connect(Unit, "utility", newPassword, 22));
                // The old password must now be refused, which WinSCP reports as
                // SessionRemoteException.
                Assert.Throws<WinSCP.SessionRemoteException>(() => new Scp().Connect(Unit, "utility", Password, 22));
            }
            finally
            {
                ChangePassword(Password);
                Assert.Equal(Password, _started.Field<TextBox>("ConfigPasswordBox").Text);
            }
        }

        [Fact]
        public void MeterDialsSendTheirCommandsAndCtDefaultsSetEveryElement()
        {
            LoadUnit();
            // With the file deleted first, each key seen below was written during this test.
            File.Delete(Status + "meter_state.json");
            // Gives an empty object until the unit writes the file, so the checks read null
            // instead of throwing.
            JObject State() => File.Exists(Status + "meter_state.json") ? JObject.Parse(File.ReadAllText(Status + "meter_state.json")) : new JObject();
            var dials = _started.Field<MeterDialsCtrl>("DropDownMeterDialsUserCtrl");
            // The reset times must fall within 60 s after this start.
            long start = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Call(dials, "DialResetBtn_Click", null, EventArgs.Empty);
            Pump(() => State()["Meter_Reset"] != null);
            Call(dials, "DemandResetBtn_Click", null, EventArgs.Empty);
            Pump(() => State()["Demand_Reset"] != null);
            // With UserEpochChk on, the epoch in EpochBox is sent, and exactly that value must
            // reach the file.
            Field<CheckBox>(dials, "UserEpochChk").Checked = true;
            Field<NumericUpDown>(dials, "EpochBox").Value = 1_765_700_000;
            Call(dials, "SetTimeBtn_Click", null, EventArgs.Empty);
            Pump(() => State()["Time"] != null);
            Assert.InRange((long)State()["Meter_Reset"], start, start + 60);
            Assert.InRange((long)State()["Demand_Reset"], start, start + 60);
            Assert.Equal(1_765_700_000, (long)State()["Time"]);

            // The defaults dialog gets a CT rating of 150, which must then appear in Current for
            // every element of every virtual meter.
            _started.Answer = dialog =>
            {
                Enter(dialog, "CtCurrentRatingBox", "150");
                Accept(dialog);
            };
            Call(dials, "DefaultsBtn_Click", null, EventArgs.Empty);
            Assert.All(_started.Config.VirtualMeters.SelectMany(meter => meter.Element), element => Assert.Equal(150, element.Current));
        }

        [Fact]
        public void ModbusPlayShowsTheSlaveIdFillsTheGridsAndCopies()
        {
            LoadUnit();
            var modbus = _started.Field<ModbusCtrl>("ModbusViewUserCtrl");
            // TCP is chosen before play, so the view connects over the network.
            Field<RadioButton>(modbus, "ConnectWithTcp").Checked = true;
            var play = Field<CheckBox>(modbus, "StartStopBtn");
            // Setting Checked runs the play handler, and the slave ID is already in StatusLabel
            // when it returns.
            play.Checked = true;
            Assert.StartsWith("TCP Slave ID String: G5-300,5300012345,MP4,PC1", Field<TextBox>(modbus, "StatusLabel").Text);
            // The three lists hold the grids for meter points, elements and phases.
            var grids = new[] { "_MeterPointGrids", "_ElementGrids", "_PhaseGrids" }.Select(name => Field<List<LabelledGridView>>(modbus, name)).ToList();
            // Waits until every tab has grids and every row has text in its value column.
            Pump(() => grids.All(tab => tab.Any() && tab.All(grid => grid.Grid.Rows.Cast<DataGridViewRow>().All(row => !string.IsNullOrEmpty(row.Cells[1].Value as string)))));
            Assert.All(grids, tab => Assert.NotEmpty(tab));
            Assert.Equal(4, grids[0][0].Grid.Rows.Count);
            Assert.All(grids.SelectMany(tab => tab).SelectMany(grid => grid.Grid.Rows.Cast<DataGridViewRow>()), row => Assert.NotEmpty((string)row.Cells[1].Value));

            // ProcessCmdKey is protected, so it is invoked by reflection with an empty Message;
            // true means the key was handled.
            var key = typeof(ModbusCtrl).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True((bool)key.Invoke(modbus, new object[] { new Message(), Keys.Control | Keys.A }));
            Assert.True((bool)key.Invoke(modbus, new object[] { new Message(), Keys.Control | Keys.C }));
            // Ctrl+A selected every grid and Ctrl+C copied them; splitting on NewLine with None
            // keeps empty lines in place.
            var lines = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // The first copied line is the meter-point grid labels joined by ", ", and the next
            // starts with the first grid's first value under MP 01.
            Assert.Equal(string.Join(", ", grids[0].Select(grid => grid.GridLabel.Text)), lines[0]);
            Assert.StartsWith($"MP 01: {grids[0][0].Grid.Rows[0].Cells[1].Value}", lines[1]);

            play.Checked = false;
            // Unchecking play must stop the view's polling.
            Assert.False(Field<IModbusView>(modbus, "ModbusRegisterEngine").Updating);
        }

        [Fact]
        public void RtuOptionsAreSavedAndPlayAfterARestartUsesTheSavedPort()
        {
            LoadUnit();
            var selector = Field<RtuSlaveSelector>(_started.Field<ModbusCtrl>("ModbusViewUserCtrl"), "RtuSlaveSelectorCtrl");
            // The selector starts on the G5 slave configuration.
            Assert.Equal(SfgFwm.G5, selector.Sfg);
            _started.Answer = dialog =>
            {
                // The options dialog gets a port that does not exist, even parity and 9600 baud.
                Enter(dialog, "ComPortCombo", "/dev/ttyG5none");
                Find<ComboBox>(dialog, "ParityCombo").SelectedItem = System.IO.Ports.Parity.Even;
                Find<ComboBox>(dialog, "BaudRateCombo").SelectedItem = 9600;
                Accept(dialog);
            };
            Call(selector, "OptionsBtn_Click", null, EventArgs.Empty);
            // Saved as a port setting plus a string of baud, data bits, stop bits and parity,
            // which is also copied into the configuration.
            Assert.Equal(("/dev/ttyG5none", "9600,8,1,E"), (Properties.Settings.Default.RtuComPort, Properties.Settings.Default.RtuComString));
            Assert.Equal("9600,8,1,E", _started.Config.Modbus_Rtu_Config);

            // The program started again: the port comes from the setting.
            _started.Dispose();
            // Disposing and loading again acts as a restart, so the port must come back from the
            // saved setting.
            LoadUnit();
            var modbus = _started.Field<ModbusCtrl>("ModbusViewUserCtrl");
            selector = Field<RtuSlaveSelector>(modbus, "RtuSlaveSelectorCtrl");
            Field<RadioButton>(modbus, "ConnectWithRtu").Checked = true;
            Assert.StartsWith("COM Port: /dev/ttyG5none [", selector.DevicePortInfo);
            var play = Field<CheckBox>(modbus, "StartStopBtn");
            play.Checked = true;
            // Play on a port that cannot open ends in one message naming the port.
            Pump(() => _started.DialogTexts.Any());
            Assert.StartsWith("Could not connect: ", _started.DialogTexts.Single());
            Assert.Contains("/dev/ttyG5none", _started.DialogTexts.Single());

            // The G57200 view needs the port while it is built.
            Field<ComboBox>(selector, "SlaveConfigCombo").SelectedIndex = 1;
            // Play is turned off and on so that the view is built again for the newly selected
            // slave configuration, which fails at once without the port.
            play.Checked = false;
            play.Checked = true;
            Pump(() => _started.DialogTexts.Count > 1);
            Assert.StartsWith("Please try again.", _started.DialogTexts.Last());
            // With no running view, loading the slave configuration asks for play first.
            Call(selector, "LoadConfigBtn_Click", null, EventArgs.Empty);
            Assert.Equal("Press play first.", _started.DialogTexts.Last());
        }
    }
}
