using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DS28E05_Evaluation_Program;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The window as Main builds it, shown on a simulated bus. Message boxes are answered from a
    /// Windows Forms timer with Answer and their texts kept in Messages. Saved settings are removed
    /// before and after.
    /// </summary>
    sealed class App : IDisposable
    {
        public const string Bus = "0D 73 03 00 00 00 00 B7, 0D 01 02 03 04 05 06 B8, 28 AA BB CC DD EE 01 67";
        public const string One = "0D 73 03 00 00 00 00 B7";
        public const string Key = "SOFTWARE\\QuariLia\\OneWireAPI.NET\\DS28E25_DS28E22_DS28E15";

        public readonly OneWireIO Form;
        public readonly List<string> Messages = new List<string>();
        public string Answer = "OK";
        readonly Timer timer = new Timer { Interval = 50 };

        public App(string bus, bool keepSettings = false)
        {
            if (!keepSettings)
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            // A changed bus is a new one: the empty bus first gives each test devices as new.
            Environment.SetEnvironmentVariable("ONEWIRE_BUS", "");
            DalSemi.OneWire.AccessProvider.GetAdapter("", System.IO.Ports.SerialPort.GetPortNames()[0]);
            Environment.SetEnvironmentVariable("ONEWIRE_BUS", bus);
            Form = new OneWireIO();
            Form.Show();
            Application.DoEvents();
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (box is OneWireIO)
                        continue;
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    Button pick = null;
                    foreach (Control c in box.Controls)
                        if (pick == null || c.Text == Answer)
                            pick = (Button)c;
                    pick.PerformClick();
                }
            };
            timer.Start();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(OneWireIO).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        public void Select(string combo, int index)
        {
            Get<ComboBox>(combo).SelectedIndex = index;
        }

        public void Tab(int index)
        {
            Get<TabControl>("tabControl").SelectedIndex = index;
        }

        public string Log { get { return Get<RichTextBox>("logTextBox").Text; } }
        public string Raw { get { return Get<RichTextBox>("oneWireIOTextBox").Text; } }

        /// <summary>Setup: the first port, Open Adapter/Port.</summary>
        public void Open()
        {
            Select("portCombo", 0);
            Click("buttonOpenAdapter");
        }

        /// <summary>A new window with the adapter open, on the given tab.</summary>
        public static App OpenOnTab(string bus, int tab)
        {
            App app = new App(bus);
            app.Open();
            app.Tab(tab);
            return app;
        }

        /// <summary>Memory: a block, Read Memory, the whole block, Execute Command.</summary>
        public void Read(int block)
        {
            Select("comboMemorySelector", block);
            Click("readButton");
            Click("executeButton");
        }

        /// <summary>Memory: a block, Write Memory, a segment, New Data, Execute Command.</summary>
        public void Write(int block, int segment, string data)
        {
            Select("comboMemorySelector", block);
            Click("writeButton");
            Select("comboWriteAddress", segment);
            Get<TextBox>("textNewData").Text = data;
            Click("executeButton");
        }

        /// <summary>Closes the window, which saves its settings.</summary>
        public void Close()
        {
            timer.Stop();
            if (!Form.IsDisposed)
                Form.Close();
        }

        public void Dispose()
        {
            Close();
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }
    }
}
