/*
 * Exercises the Raw 1-Wire tab: single bytes and bits, power delivery, search, ROM addressing and
 * the menus. Results are checked against the raw log, the ROM text box, the clipboard, message
 * boxes and the saved registry settings. Bytes the master read appear in brackets, and RP or RN
 * records a reset with or without presence.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class RawTests
    {
        [Fact]
        public void J10_BytesAndBitsAreLoggedInTheRawLog()
        {
            using (App app = App.OpenOnTab(App.One, 2))
            {
                app.Click("resetButton");
                app.Get<ComboBox>("bytesTextBox").Text = "33";
                app.Click("touchByteButton");
                app.Click("readBytesButton");
                // Read ROM (33h) makes the single device send its eight ROM bytes, which appear
                // bracketed; the typed byte also goes into the box's history.
                Assert.Contains("<OVR> RP 33 [0D] [73] [03] [00] [00] [00] [00] [B7] ", app.Raw);
                Assert.Equal("33", app.Get<ComboBox>("bytesTextBox").Items[0]);

                app.Click("oneBitButton");
                app.Click("zeroBitButton");
                app.Click("readBitButton");
                // After sending its ROM, the device waits for a command byte and never pulls the
                // line low, so the bit read back is 1.
                Assert.Contains("[B7] 1 0 [1] ", app.Raw);

                app.Click("strongPullupButton");
                app.Get<ComboBox>("bytesTextBox").Text = "FF";
                app.Click("touchByteButton");
                app.Click("setPowerNormalButton");
                app.Click("strongPullupBitButton");
                app.Click("readBitButton");
                Assert.Contains("// Set power delivery after next byte\nFF <SP_ON> <SP_OFF> ", app.Raw);
                Assert.Contains("// Set power delivery after next bit\n[1] <SP_ON> ", app.Raw);

                // Cancel on the pulse warning leaves an aborted operation at the end of the raw
                // log.
                app.Answer = "Cancel";
                app.Click("button5");
                Assert.StartsWith("WARNING, The following operation will put a 12V 512us pulse", app.Messages.Single());
                Assert.EndsWith("// Operation Aborted\n", app.Raw);
            }
            // An empty bus gives no presence pulse, which is logged as RN.
            using (App app = App.OpenOnTab("", 2))
            {
                app.Click("resetButton");
                Assert.Contains("<OVR> RN ", app.Raw);
            }
        }

        [Fact]
        public void J11_RomCommandsWalkAndAddressTheDevices()
        {
            using (App app = App.OpenOnTab(App.Bus, 2))
            {
                TextBox rom = app.Get<TextBox>("textBoxROM");
                app.Click("onewireSearchButton");
                string first = rom.Text;
                app.Click("searchROMNextButton");
                string second = rom.Text;
                app.Click("searchROMNextButton");
                // The expected order matches taking the 0 branch at each conflict, low bit first:
                // 28h has bit 0 clear while both 0Dh IDs have it set, and 01h and 73h first differ
                // at bit 1 of the second byte.
                Assert.Equal(new[] { "28 AA BB CC DD EE 01 67", "0D 01 02 03 04 05 06 B8", App.One }, new[] { first, second, rom.Text });
                app.Click("searchROMNextButton");
                Assert.EndsWith("// End of Search \n", app.Raw);

                // Conditional Search (ECh) gets no answer, because the devices stay silent after
                // that command until the next reset.
                app.Get<TextBox>("searchCommandText").Text = "EC";
                app.Click("onewireSearchButton");
                Assert.EndsWith("// Search-ROM sequence did not find a device \n", app.Raw);
                app.Get<TextBox>("searchCommandText").Text = "";
                app.Click("onewireSearchButton");
                Assert.StartsWith("WARNING, There must be a Search Command", app.Messages[0]);

                rom.Text = "0D 73";
                app.Click("resetMatchROMButton");
                Assert.StartsWith("WARNING, There must be 8 hex bytes in the ROM text box", app.Messages[1]);
                rom.Text = "0D 73 03 00 00 00 00 B7";
                app.Click("resetMatchROMButton");
                app.Click("button2");
                app.Click("resetSkipROMbutton");
                // A full ROM is matched with 55h; button2 then logs a Resume (A5h), and
                // resetSkipROMbutton logs a Skip ROM (CCh).
                Assert.Contains("RP 55 0D 73 03 00 00 00 00 B7\n", app.Raw);
                Assert.Contains("RP A5 \n", app.Raw);
                Assert.EndsWith("RP CC ", app.Raw);

                // On three devices, button1 reads the AND of their IDs, whose CRC fails; on one
                // device, it fills the ROM box with the ROM and verifies the CRC.
                app.Click("button1");
                Assert.Contains("<< ERROR, CRC8 in ROM is invalid", app.Raw);
            }
            using (App app = App.OpenOnTab(App.One, 2))
            {
                app.Click("button1");
                Assert.Equal(App.One, app.Get<TextBox>("textBoxROM").Text);
                Assert.Contains("// CRC8 in ROM verified", app.Raw);
            }
        }

        [Fact]
        public void J12_MenusActOnTheLogsAndTheWindow()
        {
            using (App app = App.OpenOnTab(App.One, 2))
            {
                app.Click("resetButton");
                // OnClick is protected, so it is invoked by reflection; the label copies the first
                // two raw lines, joined with CRLF, to the clipboard.
                app.Get<Label>("label1").GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Get<Label>("label1"), new object[] { EventArgs.Empty });
                string[] raw = app.Get<RichTextBox>("oneWireIOTextBox").Lines;
                Assert.Equal(raw[0] + "\r\n" + raw[1], Clipboard.GetText());

                app.Get<MenuItem>("menuItem33").PerformClick();
                Assert.Equal(app.Log, Clipboard.GetText());
                // menuItem34 clears both the log and the raw log.
                app.Get<MenuItem>("menuItem34").PerformClick();
                Assert.Equal("", app.Log);
                Assert.Equal("", app.Raw);

                app.Get<MenuItem>("menuHelp").PerformClick();
                Assert.Equal("DS28E05 Eval Kit\r\nVersion 1.0 (PRELIMINARY)", app.Messages.Single());

                // menuItem2 closes the window, yet its fields stay readable after disposal, and
                // the chosen port is saved under the settings key.
                app.Get<MenuItem>("menuItem2").PerformClick();
                Assert.True(app.Form.IsDisposed);
                Assert.Equal(app.Get<ComboBox>("portCombo").Items[0], Microsoft.Win32.Registry.CurrentUser
                    .OpenSubKey(App.Key).GetValue("Port"));
            }
        }
    }
}
