/*
 * Covers the Setup tab: what the window shows at start, opening an adapter by port or by
 * auto-search, and the DS28E05 device list. It also checks how Search ROM and the select method
 * change that list, and which settings a closed window saves for the next start to restore.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class SetupTests
    {
        [Fact]
        public void J1_StartShowsTheWindowTabsVersionAndPorts()
        {
            using (App app = new App(App.Bus))
            {
                Assert.Equal("DS28E05 Eval Kit", app.Form.Text);
                Assert.Equal(new[] { "Setup", "Memory", "Raw 1-Wire" },
                    app.Get<TabControl>("tabControl").TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Contains("// DS28E05 Eval Kit demo, Version 1.0 (PRELIMINARY)", app.Log);
                // The port list follows the system's serial ports, in the same order.
                Assert.Equal(System.IO.Ports.SerialPort.GetPortNames(),
                    app.Get<ComboBox>("portCombo").Items.Cast<string>());
            }
        }

        [Fact]
        public void J2_OpenListsEveryDS28E05AndCountsTheOthers()
        {
            // 8Dh is listed alongside the 0Dh IDs, and only the 28h device is counted as other;
            // the list order is not checked, so it is sorted before comparing.
            using (App app = new App(App.Bus + ", 8D 11 22 33 44 55 66 E7"))
            {
                app.Open();
                Assert.Equal("Success", app.Get<TextBox>("textAdapterOpen").Text);
                Assert.Equal("{DS9097U} " + app.Get<ComboBox>("portCombo").Text, app.Get<StatusBarPanel>("AdapterStatus").Text);
                Assert.Contains("// Compatibility Sequence:", app.Log);
                // The compatibility sequence sends Overdrive Skip ROM (3Ch) at standard speed,
                // then moves to overdrive.
                Assert.Contains("<STD> R? 3C <OVR>", app.Log);
                Assert.Equal(new[] { "0D 01 02 03 04 05 06 B8", "0D 73 03 00 00 00 00 B7", "8D 11 22 33 44 55 66 E7" },
                    app.Get<ComboBox>("comboDeviceList").Items.Cast<string>().OrderBy(s => s));
                Assert.Equal("(1) non-DS28E05 Devices found on network", app.Get<TextBox>("textOtherDevices").Text);
            }
        }

        [Fact]
        public void J2_OpenWithNoPortChosenFails()
        {
            using (App app = new App(App.Bus))
            {
                // With no port chosen, the open fails: an error appears in the text box and the
                // status bar, and no adapter is kept.
                app.Click("buttonOpenAdapter");
                Assert.StartsWith("Error: ", app.Get<TextBox>("textAdapterOpen").Text);
                Assert.Equal("Adapter Open Failure", app.Get<StatusBarPanel>("AdapterStatus").Text);
                Assert.Null(app.Get<object>("adapter"));
            }
        }

        [Fact]
        public void J3_AutoSearchOpensTheFirstPortThatAnswers()
        {
            using (App app = new App(App.Bus))
            {
                ComboBox ports = app.Get<ComboBox>("portCombo");
                // A port name the system does not list makes the adapter lookup throw, so the
                // search must step past index 0 to the real port.
                ports.Items.Insert(0, "/dev/no-such-port");
                app.Click("buttonAdapterSearch");
                Assert.Equal(1, ports.SelectedIndex);
                Assert.Equal(new[] { "DS9481R-3C7 found on " + ports.Items[1] }, app.Messages);
                Assert.Equal(2, app.Get<ComboBox>("comboDeviceList").Items.Count);

                // With the answering port removed, the search finds nothing and leaves no adapter.
                ports.Items.RemoveAt(1);
                app.Click("buttonAdapterSearch");
                Assert.Equal("No DS9481R-3C7 found on the system.", app.Messages.Last());
                Assert.Null(app.Get<object>("adapter"));
            }
        }

        [Fact]
        public void J4_TheChosenDeviceIsTheOneTheMemoryTabTalksTo()
        {
            using (App app = new App(App.Bus))
            {
                app.Open();
                ComboBox devices = app.Get<ComboBox>("comboDeviceList");
                // The chosen ID is the one Match ROM sends when the Memory tab is entered.
                devices.SelectedIndex = 1;
                string chosen = (string)devices.Items[1];
                Assert.Contains("// Registration Number selected: " + chosen, app.Log);
                app.Tab(1);
                Assert.Contains("55 " + chosen, app.Log);

                app.Tab(0);
                CheckBox search = app.Get<CheckBox>("checkSearchROM");
                // Turning Search ROM off empties the list; switching back to Match ROM turns it on
                // again and refills the list with the two DS28E05 IDs.
                search.Checked = false;
                Assert.Empty(devices.Items);
                app.Select("comboSelectMethod", 1);
                app.Select("comboSelectMethod", 0);
                Assert.True(search.Checked);
                Assert.Equal(2, devices.Items.Count);
            }
        }

        [Fact]
        public void J5_SettingsComeBackAtTheNextStartAndAutoOpenOpens()
        {
            // first is closed, which saves the settings, but not disposed, since Dispose deletes
            // the settings key that the second window must read.
            App first = new App(App.Bus);
            first.Open();
            first.Get<CheckBox>("autoOpenCheck").Checked = true;
            first.Get<CheckBox>("checkResume").Checked = true;
            first.Select("comboSelectMethod", 1);
            first.Tab(2);
            first.Get<ComboBox>("bytesTextBox").Text = "CC";
            first.Click("touchByteButton");
            first.Close();

            // keepSettings leaves the saved key in place, and auto-open opens the adapter at
            // start, so the device list is already filled.
            using (App app = new App(App.Bus, true))
            {
                Assert.Equal(0, app.Get<ComboBox>("portCombo").SelectedIndex);
                Assert.True(app.Get<CheckBox>("autoOpenCheck").Checked);
                Assert.True(app.Get<CheckBox>("checkResume").Checked);
                Assert.Equal(1, app.Get<ComboBox>("comboSelectMethod").SelectedIndex);
                // Search ROM comes back checked even though Skip ROM was the saved select method.
                Assert.True(app.Get<CheckBox>("checkSearchROM").Checked);
                Assert.Equal(new[] { "CC" }, app.Get<ComboBox>("bytesTextBox").Items.Cast<string>());
                Assert.NotNull(app.Get<object>("adapter"));
                Assert.Equal(2, app.Get<ComboBox>("comboDeviceList").Items.Count);
            }
        }
    }
}
