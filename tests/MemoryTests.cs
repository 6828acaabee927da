/*
 * Drives the Memory tab through App on a bus whose DS28E05 devices start erased, with pages FFh
 * and protection bytes 00h. App empties the bus before setting it, so no test sees another test's
 * writes. Entering the tab selects a device and reads its protection bytes, and each test then
 * checks the log and the message boxes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MemoryTests
    {
        /// <summary>
        /// One logged line of eight erased bytes; a 16-byte page reads as two of these lines.
        /// </summary>
        const string FF8 = "//    FF FF FF FF FF FF FF FF";

        [Fact]
        public void J6_EnteringTheMemoryTabReadsEachPagesProtection()
        {
            using (App app = new App(App.Bus))
            {
                app.Tab(1);
                Assert.Equal(0, app.Get<TabControl>("tabControl").SelectedIndex);
                Assert.StartsWith("The 1-Wire Adapter/Port must be opened", app.Messages.Single());

                app.Open();
                app.Tab(1);
                Assert.Equal(1, app.Get<TabControl>("tabControl").SelectedIndex);
                // Match ROM (55h), then Read Memory (F0h) at 0070h, reads the four protection
                // bytes, each 00h on a new device.
                Assert.Contains("55 0D 01 02 03 04 05 06 B8\nF0 70 00 [00] [00] [00] [00]", app.Log);
                // Each protection byte covers two pages, with the low nibble for the even page;
                // the high nibble of 73h covers the protection bytes themselves.
                Assert.Contains("//    Address 71h : Page 2(open) Page 3(open)", app.Log);
                Assert.Contains("//    Address 73h : Page 6(open) All Protection Bytes: (open)", app.Log);
            }
        }

        [Fact]
        public void J6_TheMemoryTabIsRefusedWithoutADeviceToSelect()
        {
            // Only a family 28h device is present, so there is nothing to match, and under Skip
            // ROM another device answers.
            using (App app = new App("28 AA BB CC DD EE 01 67"))
            {
                app.Open();
                app.Tab(1);
                Assert.StartsWith("ERROR, Selected Match-ROM option but DS28E05 device not indicated.", app.Messages.Last());

                app.Select("comboSelectMethod", 1);
                app.Tab(1);
                Assert.StartsWith("ERROR, Selected Skip-ROM or Overdrive Skip-ROM but other devices detected", app.Messages.Last());
                Assert.Equal(0, app.Get<TabControl>("tabControl").SelectedIndex);
            }
        }

        /// <summary>
        /// With Search ROM off, Skip ROM has no device list, so entering the tab reads the ROM with
        /// 33h and checks its CRC first.
        /// </summary>
        static App SkipRomWithoutSearch(string bus)
        {
            App app = new App(bus);
            app.Open();
            app.Select("comboSelectMethod", 1);
            app.Get<CheckBox>("checkSearchROM").Checked = false;
            app.Tab(1);
            return app;
        }

        [Fact]
        public void J6_WithoutSearchRomTheTabReadsTheRomAndChecksItsCrc()
        {
            using (App app = SkipRomWithoutSearch(App.One))
            {
                Assert.StartsWith("WARNING, Selected Skip-ROM or Overdrive Skip-ROM and no Search-ROM", app.Messages.Single());
                Assert.Contains("33 [0D] [73] [03] [00] [00] [00] [00] [B7]", app.Log);
                Assert.Contains("// CRC8 in ROM verified", app.Log);
                Assert.Contains("RP CC \nF0 70 00 [00] [00] [00] [00]", app.Log);
            }
            // When three devices answer Read ROM at once, the bus returns the AND of their IDs:
            // the first byte is 0Dh & 0Dh & 28h = 08h, so the CRC fails and the tab is refused.
            using (App app = SkipRomWithoutSearch(App.Bus))
            {
                Assert.StartsWith("ERROR, CRC8 in ROM is invalid", app.Messages.Last());
                Assert.Equal(0, app.Get<TabControl>("tabControl").SelectedIndex);
            }
        }

        [Fact]
        public void J6_MatchRomWithResumeSendsResumeOnTheSecondAccess()
        {
            using (App app = new App(App.Bus))
            {
                // Resume is set before Open. Entering the tab matches one device with 55h, which
                // arms Resume on that device only, so Read(0) selects it with A5h instead of its
                // ROM.
                app.Get<CheckBox>("checkResume").Checked = true;
                app.Open();
                app.Tab(1);
                app.Read(0);
                Assert.Contains("// ___Device Select: Resume, FORMAT: A5h (command)\n<OVR> RP A5 \nF0 00 00", app.Log);
            }
        }

        [Fact]
        public void J7_ReadMemoryLogsEightBytesALine()
        {
            using (App app = App.OpenOnTab(App.Bus, 1))
            {
                app.Read(1);
                Assert.Contains("// Start Address 16,  length 16, data read: \n" + FF8 + "\n" + FF8 + "\n", app.Log);
            }
        }

        [Fact]
        public void J8_WriteMemoryWritesTwoBytesAtTheBlocksOwnAddress()
        {
            using (App app = App.OpenOnTab(App.Bus, 1))
            {
                // Segment 3 of block 2 is the two bytes at 32 + 3 × 2 = 38, which are the seventh
                // and eighth bytes of page 2, as the read-back line shows.
                app.Write(2, 3, "A5 5A");
                Assert.Contains("// Memory written", app.Log);
                app.Read(2);
                Assert.Contains("//    FF FF FF FF FF FF A5 5A\n" + FF8, app.Log);

                // A single byte is refused with a message box and a log line, and the text box
                // keeps the earlier data.
                app.Write(2, 3, "12");
                Assert.Equal("Error: Data length must be 2 bytes", app.Messages.Single());
                Assert.Contains("<< Error: Data length must be 2 bytes >>", app.Log);
                Assert.Equal("A5 5A", app.Get<TextBox>("textNewData").Text);

                // Block 8 is the two open bytes at 116 (74h); afterwards, page 0 must still read
                // as erased.
                app.Write(8, 0, "12 34");
                app.Read(8);
                Assert.Contains("// Start Address 116,  length 2, data read: 12 34", app.Log);
                app.Read(0);
                Assert.Contains("// Start Address 0,  length 16, data read: \n" + FF8 + "\n" + FF8 + "\n", app.Log);

                app.Click("writeButton");
                app.Click("writeButton");
            }
        }

        [Fact]
        public void J9_ProtectionModesRuleLaterWrites()
        {
            using (App app = App.OpenOnTab(App.Bus, 1))
            {
                app.Select("comboMemorySelector", 7);
                app.Click("writeButton");
                app.Select("comboBlock", 3);
                app.Get<RadioButton>("radioButtonWriteProtect").Checked = true;
                app.Click("executeButton");
                Assert.StartsWith("WARNING, The following operation will PERMANENTLY set", app.Messages.Single());
                Assert.Contains("// Memory protection written", app.Log);
                app.Read(7);
                Assert.Contains("//    Address 71h : Page 2(open) Page 3(Write Protected)", app.Log);
                // The device refuses a segment in a write-protected page and sends no completion
                // byte, so the write is logged as incomplete.
                app.Write(3, 0, "12 34");
                Assert.Contains("<< ERROR: Write memory segment did not complete >>", app.Log);

                app.Select("comboMemorySelector", 7);
                app.Click("writeButton");
                app.Select("comboBlock", 4);
                app.Get<RadioButton>("radioButtonEPROMMode").Checked = true;
                app.Click("executeButton");
                app.Read(7);
                Assert.Contains("//    Address 72h : Page 4(EPROM mode) Page 5(open)", app.Log);
                // In EPROM mode, each write ANDs with the stored value: FFh & 0Fh = 0Fh and FFh &
                // F0h = F0h, then 0Fh & 3Ch = 0Ch and F0h & 3Ch = 30h.
                app.Write(4, 0, "0F F0");
                app.Write(4, 0, "3C 3C");
                app.Read(4);
                Assert.Contains("//    0C 30 FF FF FF FF FF FF", app.Log);
            }
        }
    }
}
