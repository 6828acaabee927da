/*
 * Windows Forms tool that drives a 1-Wire device through an adapter from the DalSemi.OneWire
 * library. It has three tabs: the Setup tab opens the adapter and finds devices, the Memory tab
 * reads and writes device memory through a DS28E05_Device object, and the Raw tab sends single
 * resets, ROM commands, bytes, bits and power pulses. All handlers share the same fields: the
 * adapter, the search state (ROM_NO, LastDiscrepancy, LastDeviceFlag), the crc8 accumulator and
 * the memimage shadow of device memory. Bus actions are logged through LogIO, or in a few handlers
 * through addText into the raw text box. The tab guard requires an open adapter before the Memory
 * or Raw tab is entered. Entering the Memory tab picks a device and loads the protection bytes
 * that later protection writes merge into; settings come from the registry in the constructor and
 * are saved in Dispose.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DS28E05_Evaluation_Program
{

	public class OneWireIO : System.Windows.Forms.Form
	{	
      const int TPROG_DELAY = 16;
      /// <summary>
      /// Family code of the supported device. It is compared with the first ROM byte after bit 7 is
      /// masked off, so a first byte of 8Dh counts as 0Dh.
      /// </summary>
      int family_DS28E05 = 0x0D;
      
      /// <summary>
      /// Log colors passed to LogIO: black for // comment lines, red for bytes, bits and presence
      /// read from the bus, blue for what is sent, and purple for &lt;&lt;error&gt;&gt; text.
      /// </summary>
      Color COMMENT_COLOR = Color.Black;
      Color RX_COLOR     = Color.Red;
      Color TX_COLOR     = Color.Blue;
      Color ERROR_COLOR  = Color.Purple;
      
      private System.Windows.Forms.Button onewireSearchButton; 
      private System.Windows.Forms.Button resetMatchROMButton;
      private System.Windows.Forms.Button resetODMatchROMButton;
      private System.Windows.Forms.Button resetSkipROMbutton;
      private System.Windows.Forms.Button resetODSkipROMButton;

      /// <summary>
      /// The open adapter, shared by every handler. It is null until an open succeeds and is set
      /// back to null whenever an open fails. The tab guard tests it before it allows the Memory or
      /// Raw tab.
      /// </summary>
      DalSemi.OneWire.Adapter.PortAdapter adapter;
      /// <summary>
      /// Start address and size of the block picked in comboMemorySelector; for example, Page 2
      /// gives 32 and 16. Read, write and the segment prefill all take their offsets from address.
      /// </summary>
      private int address, length;
      /// <summary>
      /// Adapter name passed to AccessProvider.GetAdapter. Only adapterCombo_SelectedIndexChanged
      /// sets it, so that handler must have run before any open.
      /// </summary>
      private string selectedAdapterName;
      /// <summary>
      /// 8-byte ROM of the device in use. Each device-list refresh clears it, and so does
      /// unchecking Search-ROM; the Memory tab then reads it with Read ROM instead.
      /// </summary>
      byte[] selectedDevice;
      /// <summary>
      /// memimage mirrors device memory by device address (0 to 7Fh is used here). Reads and writes
      /// update it, and the protection write and the Field selector take their current nibbles from
      /// it.
      /// </summary>
      byte[] memimage, protimage, romimage;
      bool use_resume;
      /// <summary>
      /// Search state kept between OWSearch calls. ROM_NO holds the last ROM found, and its bits
      /// steer the choices below LastDiscrepancy on the next call, so nothing else may change it
      /// between a first and a next search.
      /// </summary>
      byte [] ROM_NO;
      int LastDiscrepancy;
      int LastFamilyDiscrepancy;
      bool LastDeviceFlag;
      /// <summary>
      /// Index of the tab shown before the current change. It is used to log the end of a Raw
      /// session only when the Raw tab is left.
      /// </summary>
      int lasttab;
      /// <summary>
      /// Set when strong pullup is armed for the next bit or byte. The next bit or byte handler
      /// logs &lt;SP_ON&gt; once and clears the flag.
      /// </summary>
      bool afterbit, afterbyte;
      /// <summary>
      /// other_cnt counts search hits whose family is none of those asked for. The tab guard
      /// refuses Skip-ROM while it is above zero.
      /// </summary>
      int other_cnt, rand_cnt;
      /// <summary>
      /// crc8 is the running 1-Wire CRC shared by do_crc8 and its callers; each caller zeroes it
      /// before an 8-byte ROM.
      /// </summary>
      int maxpage, maxblock, crc8;
      /// <summary>
      /// Device object used by the Memory tab. It is rebuilt when a device is picked from the list
      /// or read with Read ROM.
      /// </summary>
      DS28E05_Device dev;
      int secret_number;
      /// <summary>
      /// Logger that writes to both log boxes and the status bar; most bus actions in the handlers
      /// go through it.
      /// </summary>
      LogIO log;

      private System.Windows.Forms.StatusBar StatusBar;
      private System.Windows.Forms.StatusBarPanel AdapterStatus;
      private System.Windows.Forms.StatusBarPanel Status;
		
		private System.Windows.Forms.Button touchByteButton;
		private System.Windows.Forms.RichTextBox oneWireIOTextBox;
		private System.Windows.Forms.NumericUpDown readBytesCount;
		private System.Windows.Forms.Button readBytesButton;
		private System.Windows.Forms.ComboBox bytesTextBox;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Registry key opened for writing in the constructor, then written and closed in Dispose.
		/// </summary>
		private Microsoft.Win32.RegistryKey key ;
		private System.Windows.Forms.Button oneBitButton;
		private System.Windows.Forms.Button zeroBitButton;
		private System.Windows.Forms.Button strongPullupButton;
		private System.Windows.Forms.Button setPowerNormalButton;
		private System.Windows.Forms.TabPage tabEval;
		private System.Windows.Forms.TabPage tabRaw;
		private System.Windows.Forms.TextBox textInfo;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel readPanel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboLength;
		private System.Windows.Forms.ComboBox comboAddress;
		private System.Windows.Forms.Button executeButton;
		private System.Windows.Forms.Button readButton;
		private System.Windows.Forms.Button writeButton;
		
		private System.Windows.Forms.ComboBox comboMemorySelector;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.RichTextBox logTextBox;
      private System.Windows.Forms.MenuItem menuItem33;
      private System.Windows.Forms.TabPage setupTab;
      private System.Windows.Forms.TextBox textBox1;
      private System.Windows.Forms.TextBox textBox2;
      private System.Windows.Forms.TextBox textBox3;
      private System.Windows.Forms.ComboBox adapterCombo;
      private System.Windows.Forms.TextBox textAdapterPartNum;
      private System.Windows.Forms.ComboBox portCombo;
      private System.Windows.Forms.TextBox textAdapterOpen;
      private System.Windows.Forms.TextBox textBox4;
      private System.Windows.Forms.CheckBox checkResume;
      private System.Windows.Forms.TextBox textBox5;
      private System.Windows.Forms.TextBox textBox6;
      private System.Windows.Forms.Button buttonOpenAdapter;
      private System.Windows.Forms.ComboBox comboDeviceList;
      private System.Windows.Forms.TextBox textDevice;
      private System.Windows.Forms.CheckBox checkSearchROM;
      private System.Windows.Forms.ComboBox comboSelectMethod;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Button refreshButton;
      private System.Windows.Forms.TabControl tabControl;
      private System.Windows.Forms.CheckBox autoOpenCheck;
      private System.Windows.Forms.GroupBox lowLevelBox;
      private System.Windows.Forms.ComboBox comboSpeed;
      private System.Windows.Forms.Button readBitButton;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.TextBox textBoxROM;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.Button strongPullupBitButton;
      private System.Windows.Forms.Button searchROMNextButton;
      private System.Windows.Forms.MenuItem menuItem34;
      private System.Windows.Forms.Button button1;
      private System.Windows.Forms.Button button2;
      private System.Windows.Forms.TextBox searchCommandText;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.MenuItem menuItem3;
      private System.Windows.Forms.MenuItem menuHelp;
      private System.Windows.Forms.TextBox textOtherDevices;
      private System.Windows.Forms.GroupBox LogGroup;
      private System.Windows.Forms.GroupBox KeyGroup;
      private System.Windows.Forms.GroupBox OptionsGroup;
      private System.Windows.Forms.GroupBox CommandsGroup;
      private System.Windows.Forms.GroupBox ROMGroup;
      private System.Windows.Forms.GroupBox DeviceGroup;
      private System.Windows.Forms.GroupBox AdapterGroup;
      private System.Windows.Forms.Button button4;
      private System.Windows.Forms.Button button3;
      private System.Windows.Forms.Panel writePanel;
      private System.Windows.Forms.ComboBox comboWriteAddress;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.TextBox textNewData;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Panel panelWriteProtect;
      private System.Windows.Forms.ComboBox comboBlock;
      private System.Windows.Forms.Label label27;
      private System.Windows.Forms.Button button5;
      private System.Windows.Forms.Button buttonAdapterSearch;
      private System.Windows.Forms.RadioButton radioButtonWriteProtect;
      private System.Windows.Forms.RadioButton radioButtonOpen;
      private System.Windows.Forms.RadioButton radioButtonEPROMMode;
      private System.Windows.Forms.OpenFileDialog openFileDialog;

		public OneWireIO()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Single-selection dialog that accepts only files that exist.
			openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;
			openFileDialog.Title = "Select Script";
			
			// Built after InitializeComponent because it needs the log boxes and the status bar to
			// exist already.
			log = new LogIO(logTextBox, oneWireIOTextBox, StatusBar);
			
			// UI shortcuts
			checkResume.Checked = false;
			// Defaults before the registry is read: Match-ROM with Search-ROM on, and Resume and
			// Auto-Open off.
			comboSelectMethod.SelectedIndex = 0;
			checkSearchROM.Checked = true;
			autoOpenCheck.Checked = false;

			// Selecting index 0 raises adapterCombo_SelectedIndexChanged, which sets
			// selectedAdapterName; every open path needs that name.
			adapterCombo.SelectedIndex = 0;

			use_resume = false;

			// Tab 0 is the Setup tab, the one shown at start.
			lasttab = 0;
			other_cnt = 0;
         
			//
			// read all COM ports
			//
			string s;
			string[] ports;

			// The port list comes from the serial port names the system reports; the saved port is
			// restored only if it is still in this list.
			ports = System.IO.Ports.SerialPort.GetPortNames();
			portCombo.Items.Clear();
			for(int i = 0; i < ports.Length; i++)
			{
				portCombo.Items.Add(ports[i]);
			}
				
			//default port settings
			string adapterPortSav=null, adapterNameSav=null;
				
			//
			// Read registry settings
			//
			key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
               "SOFTWARE\\QuariLia\\OneWireAPI.NET\\DS28E25_DS28E22_DS28E15", true);
			string most_recent;
			int mru_index;
			// A missing key leaves the defaults above in place; Dispose creates the key on exit.
			if (key != null) {
				adapterCombo.SelectedIndex = 0;
				
					// If the saved port is present and listed, it is selected. If it is present
					// but not listed, the first port is used when there is one. If it is absent,
					// nothing is selected, and OpenAdapterPort fails until a port is chosen.
					s=(string) key.GetValue("Port");
					if (s != null)
					{
						if (portCombo.Items.Contains(s))
						{
							portCombo.SelectedIndex = portCombo.Items.IndexOf(s);
						}
						else if (portCombo.Items.Count > 0)
						{
							portCombo.SelectedIndex = 0;
						}
						else
						{
							portCombo.SelectedIndex = -1;
						}
					}
					else
					{
						portCombo.SelectedIndex = -1;
					}

					// Flags are stored as the strings 1 and 0. A missing value reads as null and
					// so leaves the box unchecked.
					s=(string) key.GetValue("AutoOpen");
					autoOpenCheck.Checked = (s == "1");
					
					s=(string) key.GetValue("Resume");
					checkResume.Checked = (s == "1");
					
					s=(string) key.GetValue("SelectMethod");
					if (s != null)
					{
						// SelectMethod holds the combo index as text: 0 for Match-ROM and 1 for
						// Skip-ROM.
						comboSelectMethod.SelectedIndex = System.Int32.Parse(s, System.Globalization.NumberStyles.Integer);
					}
					else
					{
						comboSelectMethod.SelectedIndex = -1;
					}
					
					// adapter is still null here, so the CheckedChanged handlers raised by these
					// assignments do not search the bus.
					s=(string) key.GetValue("Search");
					checkSearchROM.Checked = (s == "1");
					// The device list, its label, the refresh button and the other-device count
					// are shown only while Search-ROM is on.
					comboDeviceList.Visible = checkSearchROM.Checked;
					textDevice.Visible = checkSearchROM.Checked;
					refreshButton.Visible = checkSearchROM.Checked;
					textOtherDevices.Text = "";
					textOtherDevices.Visible = checkSearchROM.Checked;
					
					adapterNameSav=(string) key.GetValue( "adapterName");
					adapterPortSav=(string) key.GetValue( "adapterPort");
				
					// Recent byte strings are stored as MRU0, MRU1 and so on. Loading stops at the
					// first missing index, so MRU0 to MRU2 with no MRU3 gives three entries.
					mru_index = 0;
					while ((most_recent = (string) key.GetValue(("MRU"+mru_index))) != null) {
						bytesTextBox.Items.Add(most_recent);
						++mru_index;
					}
			}
				
			//
			// Restore the saved adapter
			//
			try
			{
				// Both the saved name and the saved port must exist. A failure is reported in the
				// raw text box and leaves adapter null. Restoring through setAdapter does not
				// search for devices.
				if (adapterPortSav != null && adapterNameSav != null)
					setAdapter(adapterNameSav, adapterPortSav);
			}
			catch (Exception e)
			{
				addText("Failure: " + e.Message + "\n" + e.StackTrace + "\n" + (e.InnerException != null ? e.InnerException.Message : ""), Color.Red);
				AdapterStatus.Text = "Not Loaded";
				adapter = null;
			}
			// memimage and ROM_NO must be allocated before the auto-open below, because it can run
			// a device search that writes ROM_NO.
			memimage = new byte[512];
			protimage = new byte[16];
			for(int i=0; i< 16; i++)
			{
				protimage[i] = 0;
			}
			romimage = new byte[8];
			ROM_NO = new byte[8];

			log.statusWriteLN("//----------------------------------------------------------------", COMMENT_COLOR);
			log.statusWriteLN("// DS28E05 Eval Kit demo, Version 1.0 (PRELIMINARY)", COMMENT_COLOR);

			// Auto-Open reopens the port chosen above through OpenAdapterPort, which also
			// refreshes the device list when Search-ROM is on.
			if (this.autoOpenCheck.Checked){
				this.OpenAdapterPort();
				}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// If the constructor found no key, the same path is created here so the settings can
			// be saved.
			if (key == null)
				{
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(
					"SOFTWARE\\QuariLia\\OneWireAPI.NET\\DS28E25_DS28E22_DS28E15");
				}

			//
			// Save registry settings
			//
			try 
			{
				// Values are saved as strings so that the constructor's string casts and
				// Int32.Parse read them back. The port is written only when one is selected.
				key.SetValue("Adapter", this.adapterCombo.SelectedIndex.ToString());
				if (this.portCombo.SelectedIndex >= 0)
					key.SetValue("Port", this.portCombo.Items[this.portCombo.SelectedIndex]);
				if(autoOpenCheck.Checked)
					key.SetValue("AutoOpen", "1");
				else
					key.SetValue("AutoOpen", "0");

				if(checkResume.Checked)
					key.SetValue("Resume", "1");
				else
					key.SetValue("Resume", "0");
				key.SetValue("SelectMethod", this.comboSelectMethod.SelectedIndex.ToString());
				if(checkSearchROM.Checked)
					key.SetValue("Search", "1");
				else
					key.SetValue("Search", "0");

				key.SetValue("Device", this.comboDeviceList.SelectedIndex.ToString());
				// Each MRU item is written under its index in the current list order.
				for (int mru_index=0; mru_index < this.bytesTextBox.Items.Count; ++mru_index) {
					key.SetValue("MRU" + mru_index, bytesTextBox.Items[mru_index].ToString());
				}

				// Any registry failure is swallowed so that closing the form goes on.
				key.Close();
			} 
			catch 
			{ 
			}

			// Exclusive use is released before the adapter is disposed; errors here are ignored
			// because the form is closing.
			if (adapter != null) 
			{
				try 
				{
					adapter.EndExclusive();
					adapter.Dispose();
					adapter = null;
				} 
				catch 
				{
				}
			}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OneWireIO));
         this.onewireSearchButton = new System.Windows.Forms.Button();
         this.resetMatchROMButton = new System.Windows.Forms.Button();
         this.resetODMatchROMButton = new System.Windows.Forms.Button();
         this.resetSkipROMbutton = new System.Windows.Forms.Button();
         this.resetODSkipROMButton = new System.Windows.Forms.Button();
         this.StatusBar = new System.Windows.Forms.StatusBar();
         this.AdapterStatus = new System.Windows.Forms.StatusBarPanel();
         this.Status = new System.Windows.Forms.StatusBarPanel();
         this.touchByteButton = new System.Windows.Forms.Button();
         this.oneWireIOTextBox = new System.Windows.Forms.RichTextBox();
         this.readBytesCount = new System.Windows.Forms.NumericUpDown();
         this.readBytesButton = new System.Windows.Forms.Button();
         this.bytesTextBox = new System.Windows.Forms.ComboBox();
         this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
         this.menuItem1 = new System.Windows.Forms.MenuItem();
         this.menuItem34 = new System.Windows.Forms.MenuItem();
         this.menuItem33 = new System.Windows.Forms.MenuItem();
         this.menuItem3 = new System.Windows.Forms.MenuItem();
         this.menuItem2 = new System.Windows.Forms.MenuItem();
         this.menuHelp = new System.Windows.Forms.MenuItem();
         this.resetButton = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.oneBitButton = new System.Windows.Forms.Button();
         this.zeroBitButton = new System.Windows.Forms.Button();
         this.ROMGroup = new System.Windows.Forms.GroupBox();
         this.label20 = new System.Windows.Forms.Label();
         this.searchCommandText = new System.Windows.Forms.TextBox();
         this.button2 = new System.Windows.Forms.Button();
         this.button1 = new System.Windows.Forms.Button();
         this.searchROMNextButton = new System.Windows.Forms.Button();
         this.label19 = new System.Windows.Forms.Label();
         this.textBoxROM = new System.Windows.Forms.TextBox();
         this.strongPullupBitButton = new System.Windows.Forms.Button();
         this.setPowerNormalButton = new System.Windows.Forms.Button();
         this.strongPullupButton = new System.Windows.Forms.Button();
         this.tabControl = new System.Windows.Forms.TabControl();
         this.setupTab = new System.Windows.Forms.TabPage();
         this.DeviceGroup = new System.Windows.Forms.GroupBox();
         this.textOtherDevices = new System.Windows.Forms.TextBox();
         this.refreshButton = new System.Windows.Forms.Button();
         this.textDevice = new System.Windows.Forms.TextBox();
         this.comboDeviceList = new System.Windows.Forms.ComboBox();
         this.checkSearchROM = new System.Windows.Forms.CheckBox();
         this.textBox6 = new System.Windows.Forms.TextBox();
         this.textBox5 = new System.Windows.Forms.TextBox();
         this.comboSelectMethod = new System.Windows.Forms.ComboBox();
         this.checkResume = new System.Windows.Forms.CheckBox();
         this.AdapterGroup = new System.Windows.Forms.GroupBox();
         this.buttonAdapterSearch = new System.Windows.Forms.Button();
         this.autoOpenCheck = new System.Windows.Forms.CheckBox();
         this.textBox4 = new System.Windows.Forms.TextBox();
         this.textAdapterOpen = new System.Windows.Forms.TextBox();
         this.buttonOpenAdapter = new System.Windows.Forms.Button();
         this.portCombo = new System.Windows.Forms.ComboBox();
         this.textAdapterPartNum = new System.Windows.Forms.TextBox();
         this.textBox3 = new System.Windows.Forms.TextBox();
         this.textBox2 = new System.Windows.Forms.TextBox();
         this.textBox1 = new System.Windows.Forms.TextBox();
         this.adapterCombo = new System.Windows.Forms.ComboBox();
         this.tabEval = new System.Windows.Forms.TabPage();
         this.textInfo = new System.Windows.Forms.TextBox();
         this.LogGroup = new System.Windows.Forms.GroupBox();
         this.logTextBox = new System.Windows.Forms.RichTextBox();
         this.KeyGroup = new System.Windows.Forms.GroupBox();
         this.label12 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.OptionsGroup = new System.Windows.Forms.GroupBox();
         this.executeButton = new System.Windows.Forms.Button();
         this.panelWriteProtect = new System.Windows.Forms.Panel();
         this.radioButtonOpen = new System.Windows.Forms.RadioButton();
         this.radioButtonEPROMMode = new System.Windows.Forms.RadioButton();
         this.radioButtonWriteProtect = new System.Windows.Forms.RadioButton();
         this.comboBlock = new System.Windows.Forms.ComboBox();
         this.label27 = new System.Windows.Forms.Label();
         this.writePanel = new System.Windows.Forms.Panel();
         this.comboWriteAddress = new System.Windows.Forms.ComboBox();
         this.label14 = new System.Windows.Forms.Label();
         this.textNewData = new System.Windows.Forms.TextBox();
         this.label10 = new System.Windows.Forms.Label();
         this.readPanel = new System.Windows.Forms.Panel();
         this.label5 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.comboLength = new System.Windows.Forms.ComboBox();
         this.comboAddress = new System.Windows.Forms.ComboBox();
         this.CommandsGroup = new System.Windows.Forms.GroupBox();
         this.writeButton = new System.Windows.Forms.Button();
         this.readButton = new System.Windows.Forms.Button();
         this.comboMemorySelector = new System.Windows.Forms.ComboBox();
         this.label2 = new System.Windows.Forms.Label();
         this.tabRaw = new System.Windows.Forms.TabPage();
         this.lowLevelBox = new System.Windows.Forms.GroupBox();
         this.button5 = new System.Windows.Forms.Button();
         this.button4 = new System.Windows.Forms.Button();
         this.button3 = new System.Windows.Forms.Button();
         this.label13 = new System.Windows.Forms.Label();
         this.readBitButton = new System.Windows.Forms.Button();
         this.comboSpeed = new System.Windows.Forms.ComboBox();
         ((System.ComponentModel.ISupportInitialize)(this.AdapterStatus)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.Status)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.readBytesCount)).BeginInit();
         this.ROMGroup.SuspendLayout();
         this.tabControl.SuspendLayout();
         this.setupTab.SuspendLayout();
         this.DeviceGroup.SuspendLayout();
         this.AdapterGroup.SuspendLayout();
         this.tabEval.SuspendLayout();
         this.LogGroup.SuspendLayout();
         this.KeyGroup.SuspendLayout();
         this.OptionsGroup.SuspendLayout();
         this.panelWriteProtect.SuspendLayout();
         this.writePanel.SuspendLayout();
         this.readPanel.SuspendLayout();
         this.CommandsGroup.SuspendLayout();
         this.tabRaw.SuspendLayout();
         this.lowLevelBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // onewireSearchButton
         // 
         this.onewireSearchButton.Location = new System.Drawing.Point(8, 48);
         this.onewireSearchButton.Name = "onewireSearchButton";
         this.onewireSearchButton.Size = new System.Drawing.Size(152, 24);
         this.onewireSearchButton.TabIndex = 0;
         this.onewireSearchButton.Text = "Reset - Search-ROM (first)";
         this.onewireSearchButton.Click += new System.EventHandler(this.onewireSearchButton_Click);
         // 
         // resetMatchROMButton
         // 
         this.resetMatchROMButton.Location = new System.Drawing.Point(8, 112);
         this.resetMatchROMButton.Name = "resetMatchROMButton";
         this.resetMatchROMButton.Size = new System.Drawing.Size(136, 24);
         this.resetMatchROMButton.TabIndex = 4;
         this.resetMatchROMButton.Text = "Reset - Match ROM";
         this.resetMatchROMButton.Click += new System.EventHandler(this.resetMatchROMButton_Click);
         // 
         // resetODMatchROMButton
         // 
         this.resetODMatchROMButton.Location = new System.Drawing.Point(152, 112);
         this.resetODMatchROMButton.Name = "resetODMatchROMButton";
         this.resetODMatchROMButton.Size = new System.Drawing.Size(136, 24);
         this.resetODMatchROMButton.TabIndex = 5;
         this.resetODMatchROMButton.Text = "Reset - OD Match ROM";
         this.resetODMatchROMButton.Click += new System.EventHandler(this.resetODMatchROMButton_Click);
         // 
         // resetSkipROMbutton
         // 
         this.resetSkipROMbutton.Location = new System.Drawing.Point(8, 80);
         this.resetSkipROMbutton.Name = "resetSkipROMbutton";
         this.resetSkipROMbutton.Size = new System.Drawing.Size(136, 24);
         this.resetSkipROMbutton.TabIndex = 6;
         this.resetSkipROMbutton.Text = "Reset - Skip ROM";
         this.resetSkipROMbutton.Click += new System.EventHandler(this.resetSkipROMbutton_Click);
         // 
         // resetODSkipROMButton
         // 
         this.resetODSkipROMButton.Location = new System.Drawing.Point(152, 80);
         this.resetODSkipROMButton.Name = "resetODSkipROMButton";
         this.resetODSkipROMButton.Size = new System.Drawing.Size(136, 24);
         this.resetODSkipROMButton.TabIndex = 7;
         this.resetODSkipROMButton.Text = "Reset - OD Skip ROM";
         this.resetODSkipROMButton.Click += new System.EventHandler(this.resetODSkipROMButton_Click);
         // 
         // StatusBar
         // 
         this.StatusBar.Location = new System.Drawing.Point(0, 663);
         this.StatusBar.Name = "StatusBar";
         this.StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.AdapterStatus,
            this.Status});
         this.StatusBar.ShowPanels = true;
         this.StatusBar.Size = new System.Drawing.Size(509, 22);
         this.StatusBar.TabIndex = 7;
         this.StatusBar.Text = "Normal";
         // 
         // AdapterStatus
         // 
         this.AdapterStatus.Name = "AdapterStatus";
         this.AdapterStatus.Text = "Adapter Not Loaded";
         this.AdapterStatus.Width = 200;
         // 
         // Status
         // 
         this.Status.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
         this.Status.Name = "Status";
         this.Status.Text = "Normal";
         this.Status.Width = 292;
         // 
         // touchByteButton
         // 
         this.touchByteButton.Location = new System.Drawing.Point(8, 80);
         this.touchByteButton.Name = "touchByteButton";
         this.touchByteButton.Size = new System.Drawing.Size(88, 24);
         this.touchByteButton.TabIndex = 9;
         this.touchByteButton.Text = "Write Bytes";
         this.touchByteButton.Click += new System.EventHandler(this.touchByteButton_Click);
         // 
         // oneWireIOTextBox
         // 
         this.oneWireIOTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.oneWireIOTextBox.Font = new System.Drawing.Font("Courier New", 9F);
         this.oneWireIOTextBox.Location = new System.Drawing.Point(8, 382);
         this.oneWireIOTextBox.Name = "oneWireIOTextBox";
         this.oneWireIOTextBox.Size = new System.Drawing.Size(627, 243);
         this.oneWireIOTextBox.TabIndex = 0;
         this.oneWireIOTextBox.TabStop = false;
         this.oneWireIOTextBox.Text = "";
         this.oneWireIOTextBox.WordWrap = false;
         // 
         // readBytesCount
         // 
         this.readBytesCount.Font = new System.Drawing.Font("Courier New", 9F);
         this.readBytesCount.Location = new System.Drawing.Point(112, 48);
         this.readBytesCount.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
         this.readBytesCount.Name = "readBytesCount";
         this.readBytesCount.Size = new System.Drawing.Size(48, 21);
         this.readBytesCount.TabIndex = 12;
         this.readBytesCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.readBytesCount.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
         // 
         // readBytesButton
         // 
         this.readBytesButton.Location = new System.Drawing.Point(8, 48);
         this.readBytesButton.Name = "readBytesButton";
         this.readBytesButton.Size = new System.Drawing.Size(88, 24);
         this.readBytesButton.TabIndex = 13;
         this.readBytesButton.Text = "Read Bytes";
         this.readBytesButton.Click += new System.EventHandler(this.readBytesButton_Click);
         // 
         // bytesTextBox
         // 
         this.bytesTextBox.Font = new System.Drawing.Font("Courier New", 9F);
         this.bytesTextBox.Location = new System.Drawing.Point(112, 80);
         this.bytesTextBox.MaxDropDownItems = 10;
         this.bytesTextBox.Name = "bytesTextBox";
         this.bytesTextBox.Size = new System.Drawing.Size(336, 23);
         this.bytesTextBox.TabIndex = 8;
         this.bytesTextBox.Text = "33";
         this.bytesTextBox.DoubleClick += new System.EventHandler(this.bytesTextBox_DoubleClick);
         this.bytesTextBox.Click += new System.EventHandler(this.bytesTextBox_Click);
         // 
         // mainMenu1
         // 
         this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuHelp});
         // 
         // menuItem1
         // 
         this.menuItem1.Index = 0;
         this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem34,
            this.menuItem33,
            this.menuItem3,
            this.menuItem2});
         this.menuItem1.Text = "File";
         // 
         // menuItem34
         // 
         this.menuItem34.Index = 0;
         this.menuItem34.Text = "Clear Log";
         this.menuItem34.Click += new System.EventHandler(this.menuItem34_Click);
         // 
         // menuItem33
         // 
         this.menuItem33.Index = 1;
         this.menuItem33.Text = "Copy Log to Clipboard";
         this.menuItem33.Click += new System.EventHandler(this.menuItem33_Click);
         // 
         // menuItem3
         // 
         this.menuItem3.Index = 2;
         this.menuItem3.Text = "-";
         // 
         // menuItem2
         // 
         this.menuItem2.Index = 3;
         this.menuItem2.Text = "Exit";
         this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
         // 
         // menuHelp
         // 
         this.menuHelp.Index = 1;
         this.menuHelp.Text = "Help";
         this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
         // 
         // resetButton
         // 
         this.resetButton.Location = new System.Drawing.Point(8, 16);
         this.resetButton.Name = "resetButton";
         this.resetButton.Size = new System.Drawing.Size(88, 24);
         this.resetButton.TabIndex = 2;
         this.resetButton.Text = "1-Wire Reset";
         this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(168, 48);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(80, 24);
         this.label1.TabIndex = 18;
         this.label1.Text = "Number of Bytes to Read";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.label1.Click += new System.EventHandler(this.label1_Click);
         // 
         // oneBitButton
         // 
         this.oneBitButton.Location = new System.Drawing.Point(264, 112);
         this.oneBitButton.Name = "oneBitButton";
         this.oneBitButton.Size = new System.Drawing.Size(88, 24);
         this.oneBitButton.TabIndex = 19;
         this.oneBitButton.Text = "Write 1 Bit";
         this.oneBitButton.Click += new System.EventHandler(this.oneBitButton_Click);
         // 
         // zeroBitButton
         // 
         this.zeroBitButton.Location = new System.Drawing.Point(360, 112);
         this.zeroBitButton.Name = "zeroBitButton";
         this.zeroBitButton.Size = new System.Drawing.Size(88, 24);
         this.zeroBitButton.TabIndex = 20;
         this.zeroBitButton.Text = "Write 0 Bit";
         this.zeroBitButton.Click += new System.EventHandler(this.zeroBitButton_Click);
         // 
         // ROMGroup
         // 
         this.ROMGroup.Controls.Add(this.label20);
         this.ROMGroup.Controls.Add(this.searchCommandText);
         this.ROMGroup.Controls.Add(this.button2);
         this.ROMGroup.Controls.Add(this.button1);
         this.ROMGroup.Controls.Add(this.searchROMNextButton);
         this.ROMGroup.Controls.Add(this.label19);
         this.ROMGroup.Controls.Add(this.textBoxROM);
         this.ROMGroup.Controls.Add(this.onewireSearchButton);
         this.ROMGroup.Controls.Add(this.resetODSkipROMButton);
         this.ROMGroup.Controls.Add(this.resetSkipROMbutton);
         this.ROMGroup.Controls.Add(this.resetODMatchROMButton);
         this.ROMGroup.Controls.Add(this.resetMatchROMButton);
         this.ROMGroup.Location = new System.Drawing.Point(8, 232);
         this.ROMGroup.Name = "ROMGroup";
         this.ROMGroup.Size = new System.Drawing.Size(472, 144);
         this.ROMGroup.TabIndex = 22;
         this.ROMGroup.TabStop = false;
         this.ROMGroup.Text = "ROM Level";
         // 
         // label20
         // 
         this.label20.Location = new System.Drawing.Point(328, 39);
         this.label20.Name = "label20";
         this.label20.Size = new System.Drawing.Size(58, 33);
         this.label20.TabIndex = 27;
         this.label20.Text = "Search Command";
         this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // searchCommandText
         // 
         this.searchCommandText.Location = new System.Drawing.Point(392, 46);
         this.searchCommandText.Name = "searchCommandText";
         this.searchCommandText.Size = new System.Drawing.Size(32, 20);
         this.searchCommandText.TabIndex = 26;
         this.searchCommandText.Text = "F0";
         // 
         // button2
         // 
         this.button2.Location = new System.Drawing.Point(296, 80);
         this.button2.Name = "button2";
         this.button2.Size = new System.Drawing.Size(136, 24);
         this.button2.TabIndex = 25;
         this.button2.Text = "Reset - Resume";
         this.button2.Click += new System.EventHandler(this.button2_Click);
         // 
         // button1
         // 
         this.button1.Location = new System.Drawing.Point(296, 112);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(136, 24);
         this.button1.TabIndex = 24;
         this.button1.Text = "Reset - Read ROM";
         this.button1.Click += new System.EventHandler(this.button1_Click);
         // 
         // searchROMNextButton
         // 
         this.searchROMNextButton.Location = new System.Drawing.Point(168, 48);
         this.searchROMNextButton.Name = "searchROMNextButton";
         this.searchROMNextButton.Size = new System.Drawing.Size(152, 24);
         this.searchROMNextButton.TabIndex = 23;
         this.searchROMNextButton.Text = "Reset - Search-ROM (next)";
         this.searchROMNextButton.Click += new System.EventHandler(this.searchROMNextButton_Click);
         // 
         // label19
         // 
         this.label19.Location = new System.Drawing.Point(8, 16);
         this.label19.Name = "label19";
         this.label19.Size = new System.Drawing.Size(240, 24);
         this.label19.TabIndex = 22;
         this.label19.Text = "ROM to use with ROM commands                  (auto filled with Search-ROM an" +
            "d Read-ROM)";
         this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // textBoxROM
         // 
         this.textBoxROM.Location = new System.Drawing.Point(254, 16);
         this.textBoxROM.Name = "textBoxROM";
         this.textBoxROM.Size = new System.Drawing.Size(150, 20);
         this.textBoxROM.TabIndex = 12;
         this.textBoxROM.DoubleClick += new System.EventHandler(this.textBoxROM_DoubleClick);
         // 
         // strongPullupBitButton
         // 
         this.strongPullupBitButton.Location = new System.Drawing.Point(216, 144);
         this.strongPullupBitButton.Name = "strongPullupBitButton";
         this.strongPullupBitButton.Size = new System.Drawing.Size(136, 40);
         this.strongPullupBitButton.TabIndex = 3;
         this.strongPullupBitButton.Text = "Start Strong-Pullup after next Bit";
         this.strongPullupBitButton.Click += new System.EventHandler(this.strongPullupBitButton_Click);
         // 
         // setPowerNormalButton
         // 
         this.setPowerNormalButton.Location = new System.Drawing.Point(360, 144);
         this.setPowerNormalButton.Name = "setPowerNormalButton";
         this.setPowerNormalButton.Size = new System.Drawing.Size(88, 40);
         this.setPowerNormalButton.TabIndex = 2;
         this.setPowerNormalButton.Text = "Set Power Normal";
         this.setPowerNormalButton.Click += new System.EventHandler(this.setPowerNormalButton_Click);
         // 
         // strongPullupButton
         // 
         this.strongPullupButton.Location = new System.Drawing.Point(72, 144);
         this.strongPullupButton.Name = "strongPullupButton";
         this.strongPullupButton.Size = new System.Drawing.Size(136, 40);
         this.strongPullupButton.TabIndex = 1;
         this.strongPullupButton.Text = "Start Strong-Pullup after next Byte";
         this.strongPullupButton.Click += new System.EventHandler(this.strongPullupButton_Click);
         // 
         // tabControl
         // 
         this.tabControl.Controls.Add(this.setupTab);
         this.tabControl.Controls.Add(this.tabEval);
         this.tabControl.Controls.Add(this.tabRaw);
         this.tabControl.Location = new System.Drawing.Point(12, 0);
         this.tabControl.Name = "tabControl";
         this.tabControl.SelectedIndex = 0;
         this.tabControl.Size = new System.Drawing.Size(651, 657);
         this.tabControl.TabIndex = 26;
         this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
         // 
         // setupTab
         // 
         this.setupTab.Controls.Add(this.DeviceGroup);
         this.setupTab.Controls.Add(this.AdapterGroup);
         this.setupTab.Location = new System.Drawing.Point(4, 22);
         this.setupTab.Name = "setupTab";
         this.setupTab.Size = new System.Drawing.Size(643, 631);
         this.setupTab.TabIndex = 2;
         this.setupTab.Text = "Setup";
         // 
         // DeviceGroup
         // 
         this.DeviceGroup.Controls.Add(this.textOtherDevices);
         this.DeviceGroup.Controls.Add(this.refreshButton);
         this.DeviceGroup.Controls.Add(this.textDevice);
         this.DeviceGroup.Controls.Add(this.comboDeviceList);
         this.DeviceGroup.Controls.Add(this.checkSearchROM);
         this.DeviceGroup.Controls.Add(this.textBox6);
         this.DeviceGroup.Controls.Add(this.textBox5);
         this.DeviceGroup.Controls.Add(this.comboSelectMethod);
         this.DeviceGroup.Controls.Add(this.checkResume);
         this.DeviceGroup.Location = new System.Drawing.Point(8, 152);
         this.DeviceGroup.Name = "DeviceGroup";
         this.DeviceGroup.Size = new System.Drawing.Size(472, 328);
         this.DeviceGroup.TabIndex = 1;
         this.DeviceGroup.TabStop = false;
         this.DeviceGroup.Text = "Device Selection Methods";
         // 
         // textOtherDevices
         // 
         this.textOtherDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textOtherDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textOtherDevices.Location = new System.Drawing.Point(32, 280);
         this.textOtherDevices.Multiline = true;
         this.textOtherDevices.Name = "textOtherDevices";
         this.textOtherDevices.ReadOnly = true;
         this.textOtherDevices.Size = new System.Drawing.Size(320, 16);
         this.textOtherDevices.TabIndex = 46;
         this.textOtherDevices.Text = "(0) non-DS28E205 Devices found on network";
         // 
         // refreshButton
         // 
         this.refreshButton.Location = new System.Drawing.Point(280, 240);
         this.refreshButton.Name = "refreshButton";
         this.refreshButton.Size = new System.Drawing.Size(112, 32);
         this.refreshButton.TabIndex = 45;
         this.refreshButton.Text = "Refresh Selection";
         this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
         // 
         // textDevice
         // 
         this.textDevice.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textDevice.Location = new System.Drawing.Point(32, 232);
         this.textDevice.Multiline = true;
         this.textDevice.Name = "textDevice";
         this.textDevice.ReadOnly = true;
         this.textDevice.Size = new System.Drawing.Size(224, 16);
         this.textDevice.TabIndex = 44;
         this.textDevice.Text = "DS28E05 Device Selection";
         // 
         // comboDeviceList
         // 
         this.comboDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboDeviceList.Location = new System.Drawing.Point(32, 248);
         this.comboDeviceList.Name = "comboDeviceList";
         this.comboDeviceList.Size = new System.Drawing.Size(208, 21);
         this.comboDeviceList.TabIndex = 43;
         this.comboDeviceList.SelectedIndexChanged += new System.EventHandler(this.comboDeviceList_SelectedIndexChanged);
         // 
         // checkSearchROM
         // 
         this.checkSearchROM.Checked = true;
         this.checkSearchROM.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkSearchROM.Location = new System.Drawing.Point(32, 200);
         this.checkSearchROM.Name = "checkSearchROM";
         this.checkSearchROM.Size = new System.Drawing.Size(432, 32);
         this.checkSearchROM.TabIndex = 42;
         this.checkSearchROM.Text = "Use Search-ROM to find first available EVKit device (Recommended)";
         this.checkSearchROM.CheckedChanged += new System.EventHandler(this.checkSearchROM_CheckedChanged);
         // 
         // textBox6
         // 
         this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox6.Location = new System.Drawing.Point(152, 48);
         this.textBox6.Multiline = true;
         this.textBox6.Name = "textBox6";
         this.textBox6.ReadOnly = true;
         this.textBox6.Size = new System.Drawing.Size(312, 24);
         this.textBox6.TabIndex = 37;
         this.textBox6.Text = "WARNING, use SKIP-ROM only on networks with only 1 device!";
         // 
         // textBox5
         // 
         this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox5.Location = new System.Drawing.Point(32, 24);
         this.textBox5.Multiline = true;
         this.textBox5.Name = "textBox5";
         this.textBox5.ReadOnly = true;
         this.textBox5.Size = new System.Drawing.Size(120, 16);
         this.textBox5.TabIndex = 31;
         this.textBox5.Text = "ROM Selection Method";
         // 
         // comboSelectMethod
         // 
         this.comboSelectMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboSelectMethod.Items.AddRange(new object[] {
            "Match-ROM",
            "Skip-ROM"});
         this.comboSelectMethod.Location = new System.Drawing.Point(32, 40);
         this.comboSelectMethod.Name = "comboSelectMethod";
         this.comboSelectMethod.Size = new System.Drawing.Size(104, 21);
         this.comboSelectMethod.TabIndex = 30;
         this.comboSelectMethod.SelectedIndexChanged += new System.EventHandler(this.comboSelectMethod_SelectedIndexChanged);
         // 
         // checkResume
         // 
         this.checkResume.Location = new System.Drawing.Point(32, 80);
         this.checkResume.Name = "checkResume";
         this.checkResume.Size = new System.Drawing.Size(248, 24);
         this.checkResume.TabIndex = 0;
         this.checkResume.Text = "Use \'Resume\' command when possible";
         // 
         // AdapterGroup
         // 
         this.AdapterGroup.Controls.Add(this.buttonAdapterSearch);
         this.AdapterGroup.Controls.Add(this.autoOpenCheck);
         this.AdapterGroup.Controls.Add(this.textBox4);
         this.AdapterGroup.Controls.Add(this.textAdapterOpen);
         this.AdapterGroup.Controls.Add(this.buttonOpenAdapter);
         this.AdapterGroup.Controls.Add(this.portCombo);
         this.AdapterGroup.Controls.Add(this.textAdapterPartNum);
         this.AdapterGroup.Controls.Add(this.textBox3);
         this.AdapterGroup.Controls.Add(this.textBox2);
         this.AdapterGroup.Controls.Add(this.textBox1);
         this.AdapterGroup.Controls.Add(this.adapterCombo);
         this.AdapterGroup.Location = new System.Drawing.Point(8, 8);
         this.AdapterGroup.Name = "AdapterGroup";
         this.AdapterGroup.Size = new System.Drawing.Size(472, 136);
         this.AdapterGroup.TabIndex = 0;
         this.AdapterGroup.TabStop = false;
         this.AdapterGroup.Text = "1-Wire Adapter";
         // 
         // buttonAdapterSearch
         // 
         this.buttonAdapterSearch.Location = new System.Drawing.Point(368, 40);
         this.buttonAdapterSearch.Name = "buttonAdapterSearch";
         this.buttonAdapterSearch.Size = new System.Drawing.Size(80, 22);
         this.buttonAdapterSearch.TabIndex = 38;
         this.buttonAdapterSearch.Text = "Auto-Search";
         this.buttonAdapterSearch.UseVisualStyleBackColor = true;
         this.buttonAdapterSearch.Click += new System.EventHandler(this.buttonAdapterSearch_Click);
         // 
         // autoOpenCheck
         // 
         this.autoOpenCheck.Location = new System.Drawing.Point(376, 88);
         this.autoOpenCheck.Name = "autoOpenCheck";
         this.autoOpenCheck.Size = new System.Drawing.Size(88, 24);
         this.autoOpenCheck.TabIndex = 37;
         this.autoOpenCheck.Text = "Auto-Open";
         // 
         // textBox4
         // 
         this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox4.Location = new System.Drawing.Point(184, 80);
         this.textBox4.Multiline = true;
         this.textBox4.Name = "textBox4";
         this.textBox4.ReadOnly = true;
         this.textBox4.Size = new System.Drawing.Size(96, 16);
         this.textBox4.TabIndex = 36;
         this.textBox4.Text = "Status";
         // 
         // textAdapterOpen
         // 
         this.textAdapterOpen.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.textAdapterOpen.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textAdapterOpen.Location = new System.Drawing.Point(184, 96);
         this.textAdapterOpen.Multiline = true;
         this.textAdapterOpen.Name = "textAdapterOpen";
         this.textAdapterOpen.ReadOnly = true;
         this.textAdapterOpen.Size = new System.Drawing.Size(168, 16);
         this.textAdapterOpen.TabIndex = 35;
         // 
         // buttonOpenAdapter
         // 
         this.buttonOpenAdapter.Location = new System.Drawing.Point(32, 80);
         this.buttonOpenAdapter.Name = "buttonOpenAdapter";
         this.buttonOpenAdapter.Size = new System.Drawing.Size(120, 32);
         this.buttonOpenAdapter.TabIndex = 34;
         this.buttonOpenAdapter.Text = "Open Adapter/Port";
         this.buttonOpenAdapter.Click += new System.EventHandler(this.buttonOpenAdapter_Click);
         // 
         // portCombo
         // 
         this.portCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.portCombo.Location = new System.Drawing.Point(254, 40);
         this.portCombo.Name = "portCombo";
         this.portCombo.Size = new System.Drawing.Size(96, 21);
         this.portCombo.TabIndex = 33;
         this.portCombo.SelectedIndexChanged += new System.EventHandler(this.portCombo_SelectedIndexChanged);
         // 
         // textAdapterPartNum
         // 
         this.textAdapterPartNum.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.textAdapterPartNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textAdapterPartNum.Location = new System.Drawing.Point(152, 45);
         this.textAdapterPartNum.Name = "textAdapterPartNum";
         this.textAdapterPartNum.ReadOnly = true;
         this.textAdapterPartNum.Size = new System.Drawing.Size(88, 13);
         this.textAdapterPartNum.TabIndex = 32;
         this.textAdapterPartNum.Text = "DS9481";
         this.textAdapterPartNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.textAdapterPartNum.TextChanged += new System.EventHandler(this.textAdapterPartNum_TextChanged);
         // 
         // textBox3
         // 
         this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox3.Location = new System.Drawing.Point(254, 24);
         this.textBox3.Multiline = true;
         this.textBox3.Name = "textBox3";
         this.textBox3.ReadOnly = true;
         this.textBox3.Size = new System.Drawing.Size(96, 16);
         this.textBox3.TabIndex = 31;
         this.textBox3.Text = "Adapter Port";
         // 
         // textBox2
         // 
         this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox2.Location = new System.Drawing.Point(152, 24);
         this.textBox2.Multiline = true;
         this.textBox2.Name = "textBox2";
         this.textBox2.ReadOnly = true;
         this.textBox2.Size = new System.Drawing.Size(96, 16);
         this.textBox2.TabIndex = 30;
         this.textBox2.Text = "Adapter Part #";
         // 
         // textBox1
         // 
         this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox1.Location = new System.Drawing.Point(32, 24);
         this.textBox1.Multiline = true;
         this.textBox1.Name = "textBox1";
         this.textBox1.ReadOnly = true;
         this.textBox1.Size = new System.Drawing.Size(96, 16);
         this.textBox1.TabIndex = 29;
         this.textBox1.Text = "Adapter Port Type";
         // 
         // adapterCombo
         // 
         this.adapterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.adapterCombo.Items.AddRange(new object[] {
            "USB (COM)"});
         this.adapterCombo.Location = new System.Drawing.Point(32, 40);
         this.adapterCombo.Name = "adapterCombo";
         this.adapterCombo.Size = new System.Drawing.Size(104, 21);
         this.adapterCombo.TabIndex = 0;
         this.adapterCombo.SelectedIndexChanged += new System.EventHandler(this.adapterCombo_SelectedIndexChanged);
         // 
         // tabEval
         // 
         this.tabEval.Controls.Add(this.textInfo);
         this.tabEval.Controls.Add(this.LogGroup);
         this.tabEval.Controls.Add(this.OptionsGroup);
         this.tabEval.Controls.Add(this.CommandsGroup);
         this.tabEval.Controls.Add(this.comboMemorySelector);
         this.tabEval.Controls.Add(this.label2);
         this.tabEval.Location = new System.Drawing.Point(4, 22);
         this.tabEval.Name = "tabEval";
         this.tabEval.Size = new System.Drawing.Size(643, 631);
         this.tabEval.TabIndex = 0;
         this.tabEval.Text = "Memory";
         // 
         // textInfo
         // 
         this.textInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textInfo.Location = new System.Drawing.Point(8, 48);
         this.textInfo.Multiline = true;
         this.textInfo.Name = "textInfo";
         this.textInfo.ReadOnly = true;
         this.textInfo.Size = new System.Drawing.Size(464, 12);
         this.textInfo.TabIndex = 28;
         this.textInfo.Text = "This is a test of the emergency broadcast system";
         this.textInfo.Visible = false;
         // 
         // LogGroup
         // 
         this.LogGroup.Controls.Add(this.logTextBox);
         this.LogGroup.Controls.Add(this.KeyGroup);
         this.LogGroup.Location = new System.Drawing.Point(0, 310);
         this.LogGroup.Name = "LogGroup";
         this.LogGroup.Size = new System.Drawing.Size(480, 318);
         this.LogGroup.TabIndex = 27;
         this.LogGroup.TabStop = false;
         this.LogGroup.Text = "Log";
         // 
         // logTextBox
         // 
         this.logTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.logTextBox.AutoSize = true;
         this.logTextBox.Font = new System.Drawing.Font("Courier New", 9F);
         this.logTextBox.Location = new System.Drawing.Point(8, 16);
         this.logTextBox.Name = "logTextBox";
         this.logTextBox.Size = new System.Drawing.Size(464, 201);
         this.logTextBox.TabIndex = 6;
         this.logTextBox.TabStop = false;
         this.logTextBox.Text = "";
         this.logTextBox.WordWrap = false;
         this.logTextBox.SelectionChanged += new System.EventHandler(this.logTextBox_SelectionChanged);
         this.logTextBox.ModifiedChanged += new System.EventHandler(this.logTextBox_ModifiedChanged);
         // 
         // KeyGroup
         // 
         this.KeyGroup.Controls.Add(this.label12);
         this.KeyGroup.Controls.Add(this.label6);
         this.KeyGroup.Controls.Add(this.label3);
         this.KeyGroup.Location = new System.Drawing.Point(8, 238);
         this.KeyGroup.Name = "KeyGroup";
         this.KeyGroup.Size = new System.Drawing.Size(464, 76);
         this.KeyGroup.TabIndex = 5;
         this.KeyGroup.TabStop = false;
         this.KeyGroup.Text = "Key";
         // 
         // label12
         // 
         this.label12.Location = new System.Drawing.Point(14, 50);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(440, 16);
         this.label12.TabIndex = 2;
         this.label12.Text = "<<>> - Error  // line comment  <STD>/<OVR> - standard/overdrive speed";
         // 
         // label6
         // 
         this.label6.Location = new System.Drawing.Point(16, 32);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(440, 16);
         this.label6.TabIndex = 1;
         this.label6.Text = "HH - write to device   [HH] - read from device    B - write bit   [B] - read bi" +
            "t";
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point(16, 16);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(440, 16);
         this.label3.TabIndex = 0;
         this.label3.Text = "RP/RN - Reset+Presence/No-presence  <SP_ON>/<SP_OFF> - strong pull-on/off";
         // 
         // OptionsGroup
         // 
         this.OptionsGroup.Controls.Add(this.executeButton);
         this.OptionsGroup.Controls.Add(this.panelWriteProtect);
         this.OptionsGroup.Controls.Add(this.writePanel);
         this.OptionsGroup.Controls.Add(this.readPanel);
         this.OptionsGroup.Location = new System.Drawing.Point(0, 136);
         this.OptionsGroup.Name = "OptionsGroup";
         this.OptionsGroup.Size = new System.Drawing.Size(640, 174);
         this.OptionsGroup.TabIndex = 26;
         this.OptionsGroup.TabStop = false;
         this.OptionsGroup.Text = "Options";
         // 
         // executeButton
         // 
         this.executeButton.Location = new System.Drawing.Point(408, 15);
         this.executeButton.Name = "executeButton";
         this.executeButton.Size = new System.Drawing.Size(64, 48);
         this.executeButton.TabIndex = 0;
         this.executeButton.Text = "Execute Command";
         this.executeButton.Visible = false;
         this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
         // 
         // panelWriteProtect
         // 
         this.panelWriteProtect.Controls.Add(this.radioButtonOpen);
         this.panelWriteProtect.Controls.Add(this.radioButtonEPROMMode);
         this.panelWriteProtect.Controls.Add(this.radioButtonWriteProtect);
         this.panelWriteProtect.Controls.Add(this.comboBlock);
         this.panelWriteProtect.Controls.Add(this.label27);
         this.panelWriteProtect.Location = new System.Drawing.Point(3, 13);
         this.panelWriteProtect.Name = "panelWriteProtect";
         this.panelWriteProtect.Size = new System.Drawing.Size(396, 152);
         this.panelWriteProtect.TabIndex = 22;
         this.panelWriteProtect.Visible = false;
         // 
         // radioButtonOpen
         // 
         this.radioButtonOpen.AutoSize = true;
         this.radioButtonOpen.Location = new System.Drawing.Point(230, 68);
         this.radioButtonOpen.Name = "radioButtonOpen";
         this.radioButtonOpen.Size = new System.Drawing.Size(51, 17);
         this.radioButtonOpen.TabIndex = 35;
         this.radioButtonOpen.TabStop = true;
         this.radioButtonOpen.Text = "Open";
         this.radioButtonOpen.UseVisualStyleBackColor = true;
         // 
         // radioButtonEPROMMode
         // 
         this.radioButtonEPROMMode.AutoSize = true;
         this.radioButtonEPROMMode.Location = new System.Drawing.Point(230, 45);
         this.radioButtonEPROMMode.Name = "radioButtonEPROMMode";
         this.radioButtonEPROMMode.Size = new System.Drawing.Size(143, 17);
         this.radioButtonEPROMMode.TabIndex = 34;
         this.radioButtonEPROMMode.TabStop = true;
         this.radioButtonEPROMMode.Text = "EPROM Emulation Mode";
         this.radioButtonEPROMMode.UseVisualStyleBackColor = true;
         this.radioButtonEPROMMode.CheckedChanged += new System.EventHandler(this.radioButtonEPROMMode_CheckedChanged);
         // 
         // radioButtonWriteProtect
         // 
         this.radioButtonWriteProtect.AutoSize = true;
         this.radioButtonWriteProtect.Location = new System.Drawing.Point(230, 22);
         this.radioButtonWriteProtect.Name = "radioButtonWriteProtect";
         this.radioButtonWriteProtect.Size = new System.Drawing.Size(87, 17);
         this.radioButtonWriteProtect.TabIndex = 33;
         this.radioButtonWriteProtect.TabStop = true;
         this.radioButtonWriteProtect.Text = "Write Protect";
         this.radioButtonWriteProtect.UseVisualStyleBackColor = true;
         // 
         // comboBlock
         // 
         this.comboBlock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBlock.Items.AddRange(new object[] {
            "Page 0",
            "Page 1",
            "Page 2",
            "Page 3",
            "Page 4",
            "Page 5",
            "Page 6",
            "Page Protect (70h to 73h)"});
         this.comboBlock.Location = new System.Drawing.Point(62, 22);
         this.comboBlock.Name = "comboBlock";
         this.comboBlock.Size = new System.Drawing.Size(158, 21);
         this.comboBlock.TabIndex = 28;
         this.comboBlock.SelectedIndexChanged += new System.EventHandler(this.comboBlock_SelectedIndexChanged_1);
         // 
         // label27
         // 
         this.label27.Location = new System.Drawing.Point(21, 27);
         this.label27.Name = "label27";
         this.label27.Size = new System.Drawing.Size(47, 18);
         this.label27.TabIndex = 29;
         this.label27.Text = "Field";
         // 
         // writePanel
         // 
         this.writePanel.Controls.Add(this.comboWriteAddress);
         this.writePanel.Controls.Add(this.label14);
         this.writePanel.Controls.Add(this.textNewData);
         this.writePanel.Controls.Add(this.label10);
         this.writePanel.Location = new System.Drawing.Point(5, 13);
         this.writePanel.Name = "writePanel";
         this.writePanel.Size = new System.Drawing.Size(400, 101);
         this.writePanel.TabIndex = 20;
         this.writePanel.Visible = false;
         // 
         // comboWriteAddress
         // 
         this.comboWriteAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboWriteAddress.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
         this.comboWriteAddress.Location = new System.Drawing.Point(86, 15);
         this.comboWriteAddress.Name = "comboWriteAddress";
         this.comboWriteAddress.Size = new System.Drawing.Size(64, 21);
         this.comboWriteAddress.TabIndex = 14;
         this.comboWriteAddress.SelectedIndexChanged += new System.EventHandler(this.comboWriteAddress_SelectedIndexChanged);
         // 
         // label14
         // 
         this.label14.Location = new System.Drawing.Point(33, 19);
         this.label14.Name = "label14";
         this.label14.Size = new System.Drawing.Size(52, 18);
         this.label14.TabIndex = 16;
         this.label14.Text = "Segment";
         // 
         // textNewData
         // 
         this.textNewData.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textNewData.Location = new System.Drawing.Point(282, 15);
         this.textNewData.Name = "textNewData";
         this.textNewData.Size = new System.Drawing.Size(46, 20);
         this.textNewData.TabIndex = 13;
         this.textNewData.Text = "00 00";
         // 
         // label10
         // 
         this.label10.Location = new System.Drawing.Point(225, 18);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(56, 16);
         this.label10.TabIndex = 2;
         this.label10.Text = "New Data";
         // 
         // readPanel
         // 
         this.readPanel.Controls.Add(this.label5);
         this.readPanel.Controls.Add(this.label4);
         this.readPanel.Controls.Add(this.comboLength);
         this.readPanel.Controls.Add(this.comboAddress);
         this.readPanel.Location = new System.Drawing.Point(8, 16);
         this.readPanel.Name = "readPanel";
         this.readPanel.Size = new System.Drawing.Size(400, 152);
         this.readPanel.TabIndex = 1;
         this.readPanel.Visible = false;
         // 
         // label5
         // 
         this.label5.Location = new System.Drawing.Point(210, 22);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(72, 16);
         this.label5.TabIndex = 3;
         this.label5.Text = "Read Length";
         // 
         // label4
         // 
         this.label4.Location = new System.Drawing.Point(11, 24);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(93, 28);
         this.label4.TabIndex = 2;
         this.label4.Text = "Starting Address";
         // 
         // comboLength
         // 
         this.comboLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboLength.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
         this.comboLength.Location = new System.Drawing.Point(288, 16);
         this.comboLength.Name = "comboLength";
         this.comboLength.Size = new System.Drawing.Size(64, 21);
         this.comboLength.TabIndex = 1;
         // 
         // comboAddress
         // 
         this.comboAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboAddress.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
         this.comboAddress.Location = new System.Drawing.Point(104, 16);
         this.comboAddress.Name = "comboAddress";
         this.comboAddress.Size = new System.Drawing.Size(64, 21);
         this.comboAddress.TabIndex = 0;
         this.comboAddress.SelectedIndexChanged += new System.EventHandler(this.comboAddress_SelectedIndexChanged);
         // 
         // CommandsGroup
         // 
         this.CommandsGroup.Controls.Add(this.writeButton);
         this.CommandsGroup.Controls.Add(this.readButton);
         this.CommandsGroup.Location = new System.Drawing.Point(0, 66);
         this.CommandsGroup.Name = "CommandsGroup";
         this.CommandsGroup.Size = new System.Drawing.Size(480, 70);
         this.CommandsGroup.TabIndex = 25;
         this.CommandsGroup.TabStop = false;
         this.CommandsGroup.Text = "Commands";
         // 
         // writeButton
         // 
         this.writeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.writeButton.Location = new System.Drawing.Point(86, 16);
         this.writeButton.Name = "writeButton";
         this.writeButton.Size = new System.Drawing.Size(64, 48);
         this.writeButton.TabIndex = 18;
         this.writeButton.Text = "Write Memory";
         this.writeButton.Visible = false;
         this.writeButton.Click += new System.EventHandler(this.writeButton_Click);
         // 
         // readButton
         // 
         this.readButton.Location = new System.Drawing.Point(16, 16);
         this.readButton.Name = "readButton";
         this.readButton.Size = new System.Drawing.Size(64, 48);
         this.readButton.TabIndex = 12;
         this.readButton.Text = "Read Memory";
         this.readButton.Visible = false;
         this.readButton.Click += new System.EventHandler(this.readButton_Click);
         // 
         // comboMemorySelector
         // 
         this.comboMemorySelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboMemorySelector.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.comboMemorySelector.Items.AddRange(new object[] {
            "00h to 0Fh   R/(W)    Data page 0",
            "10h to 1Fh   R/(W)    Data page 1",
            "20h to 2Fh   R/(W)    Data page 2",
            "30h to 3Fh   R/(W)    Data page 3",
            "40h to 4Fh   R/(W)    Data page 4",
            "50h to 5Fh   R/(W)    Data page 5",
            "60h to 6Fh   R/(W)    Data page 6",
            "70h to 73h   R/(w)    Page Protection",
            "74h to 75h   R/(W)    User Memory or Manufacturer ID",
            "76h to 77h   R        Factory Word",
            "78h to 7Fh   R        ROM ID, alternate readout"});
         this.comboMemorySelector.Location = new System.Drawing.Point(0, 18);
         this.comboMemorySelector.Name = "comboMemorySelector";
         this.comboMemorySelector.Size = new System.Drawing.Size(480, 22);
         this.comboMemorySelector.TabIndex = 24;
         this.comboMemorySelector.SelectedIndexChanged += new System.EventHandler(this.comboMemorySelector_SelectedIndexChanged);
         // 
         // label2
         // 
         this.label2.Location = new System.Drawing.Point(8, 0);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(456, 24);
         this.label2.TabIndex = 23;
         this.label2.Text = "Memory Resource Selection";
         // 
         // tabRaw
         // 
         this.tabRaw.Controls.Add(this.lowLevelBox);
         this.tabRaw.Controls.Add(this.oneWireIOTextBox);
         this.tabRaw.Controls.Add(this.ROMGroup);
         this.tabRaw.Location = new System.Drawing.Point(4, 22);
         this.tabRaw.Name = "tabRaw";
         this.tabRaw.Size = new System.Drawing.Size(643, 631);
         this.tabRaw.TabIndex = 1;
         this.tabRaw.Text = "Raw 1-Wire";
         // 
         // lowLevelBox
         // 
         this.lowLevelBox.Controls.Add(this.button5);
         this.lowLevelBox.Controls.Add(this.button4);
         this.lowLevelBox.Controls.Add(this.button3);
         this.lowLevelBox.Controls.Add(this.label13);
         this.lowLevelBox.Controls.Add(this.readBitButton);
         this.lowLevelBox.Controls.Add(this.comboSpeed);
         this.lowLevelBox.Controls.Add(this.resetButton);
         this.lowLevelBox.Controls.Add(this.label1);
         this.lowLevelBox.Controls.Add(this.readBytesButton);
         this.lowLevelBox.Controls.Add(this.readBytesCount);
         this.lowLevelBox.Controls.Add(this.bytesTextBox);
         this.lowLevelBox.Controls.Add(this.touchByteButton);
         this.lowLevelBox.Controls.Add(this.oneBitButton);
         this.lowLevelBox.Controls.Add(this.zeroBitButton);
         this.lowLevelBox.Controls.Add(this.strongPullupButton);
         this.lowLevelBox.Controls.Add(this.strongPullupBitButton);
         this.lowLevelBox.Controls.Add(this.setPowerNormalButton);
         this.lowLevelBox.Location = new System.Drawing.Point(8, 8);
         this.lowLevelBox.Name = "lowLevelBox";
         this.lowLevelBox.Size = new System.Drawing.Size(472, 218);
         this.lowLevelBox.TabIndex = 26;
         this.lowLevelBox.TabStop = false;
         this.lowLevelBox.Text = "Low Level";
         // 
         // button5
         // 
         this.button5.Location = new System.Drawing.Point(216, 188);
         this.button5.Name = "button5";
         this.button5.Size = new System.Drawing.Size(104, 24);
         this.button5.TabIndex = 26;
         this.button5.Text = "12V 1-Wire Pulse";
         this.button5.Click += new System.EventHandler(this.button5_Click);
         // 
         // button4
         // 
         this.button4.Location = new System.Drawing.Point(326, 188);
         this.button4.Name = "button4";
         this.button4.Size = new System.Drawing.Size(122, 24);
         this.button4.TabIndex = 25;
         this.button4.Text = "Power Down 1-Wire";
         this.button4.Click += new System.EventHandler(this.button4_Click);
         // 
         // button3
         // 
         this.button3.Location = new System.Drawing.Point(72, 188);
         this.button3.Name = "button3";
         this.button3.Size = new System.Drawing.Size(136, 24);
         this.button3.TabIndex = 24;
         this.button3.Text = "7V VCC Pulse (100ms)";
         this.button3.Click += new System.EventHandler(this.button3_Click);
         // 
         // label13
         // 
         this.label13.Location = new System.Drawing.Point(8, 152);
         this.label13.Name = "label13";
         this.label13.Size = new System.Drawing.Size(64, 32);
         this.label13.TabIndex = 21;
         this.label13.Text = "Power Delivery:";
         this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // readBitButton
         // 
         this.readBitButton.Location = new System.Drawing.Point(360, 48);
         this.readBitButton.Name = "readBitButton";
         this.readBitButton.Size = new System.Drawing.Size(88, 24);
         this.readBitButton.TabIndex = 19;
         this.readBitButton.Text = "Read Bit";
         this.readBitButton.Click += new System.EventHandler(this.readBitButton_Click);
         // 
         // comboSpeed
         // 
         this.comboSpeed.Items.AddRange(new object[] {
            "Speed - Standard",
            "Speed - Overdrive"});
         this.comboSpeed.Location = new System.Drawing.Point(112, 16);
         this.comboSpeed.Name = "comboSpeed";
         this.comboSpeed.Size = new System.Drawing.Size(168, 21);
         this.comboSpeed.TabIndex = 3;
         this.comboSpeed.SelectedIndexChanged += new System.EventHandler(this.comboSpeed_SelectedIndexChanged);
         // 
         // OneWireIO
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(509, 685);
         this.Controls.Add(this.tabControl);
         this.Controls.Add(this.StatusBar);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Menu = this.mainMenu1;
         this.MinimumSize = new System.Drawing.Size(424, 450);
         this.Name = "OneWireIO";
         this.Text = "DS28E05 Eval Kit";
         this.Load += new System.EventHandler(this.OneWireIO_Load);
         this.Resize += new System.EventHandler(this.OneWireIO_Resize);
         ((System.ComponentModel.ISupportInitialize)(this.AdapterStatus)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.Status)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.readBytesCount)).EndInit();
         this.ROMGroup.ResumeLayout(false);
         this.ROMGroup.PerformLayout();
         this.tabControl.ResumeLayout(false);
         this.setupTab.ResumeLayout(false);
         this.DeviceGroup.ResumeLayout(false);
         this.DeviceGroup.PerformLayout();
         this.AdapterGroup.ResumeLayout(false);
         this.AdapterGroup.PerformLayout();
         this.tabEval.ResumeLayout(false);
         this.tabEval.PerformLayout();
         this.LogGroup.ResumeLayout(false);
         this.LogGroup.PerformLayout();
         this.KeyGroup.ResumeLayout(false);
         this.OptionsGroup.ResumeLayout(false);
         this.panelWriteProtect.ResumeLayout(false);
         this.panelWriteProtect.PerformLayout();
         this.writePanel.ResumeLayout(false);
         this.writePanel.PerformLayout();
         this.readPanel.ResumeLayout(false);
         this.CommandsGroup.ResumeLayout(false);
         this.tabRaw.ResumeLayout(false);
         this.lowLevelBox.ResumeLayout(false);
         this.ResumeLayout(false);
      }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the form's message loop. The single-threaded apartment set on Main is what the
			// clipboard calls in label1_Click and menuItem33_Click need.
			Application.Run(new OneWireIO());
		}

      /// <summary>
      /// Overdrive Match-ROM: the reset and 69h go out at standard speed, then the ROM bytes at
      /// overdrive. OWReset reads comboSpeed, so the combo index decides the reset speed.
      /// </summary>
      private void resetODMatchROMButton_Click(object sender, System.EventArgs e)
      {
         try
         {
         log.statusWrite("", TX_COLOR);
         log.statusWrite("// Overdrive Match ROM, FORMAT: 69h (command), change to overdrive, Registration Number (8 bytes)", COMMENT_COLOR);
         // Setting index 0 raises comboSpeed_SelectedIndexChanged, which puts the adapter at
         // standard speed for the reset and 69h even if overdrive was selected.
         comboSpeed.SelectedIndex = 0;
         if (this.OWReset())
         {
               adapter.PutByte(0x69);
               log.statusWrite("69 ", TX_COLOR);
               // Switching the combo to 1 moves the adapter to overdrive, so the 8 ROM bytes go
               // out at the new speed.
               comboSpeed.SelectedIndex = 1;
               // The ROM text may contain spaces or other separators, because FromHex keeps only
               // hex digits; 0D 73 03 00 00 00 00 B7 yields 8 bytes.
               byte[] rom = FromHex(textBoxROM.Text);
               if (rom.Length != 8)
            {
               MessageBox.Show("WARNING, There must be 8 hex bytes in the ROM text box to use Match-ROM.\r\n"
                  + "For example: 0D 73 03 00 00 00 00 B7.",
                  "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return;
            }
               adapter.DataBlock(rom, 0, 8);
               log.statusWrite(ToHex(rom, 0, 8), TX_COLOR);
               log.statusWrite("", RX_COLOR);
         }
         }
         catch (Exception ex)
         {
            // Any adapter error is logged as <<message>> rather than shown in a box; this includes
            // the exception a null adapter causes.
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }
		
      /// <summary>
      /// Standard Match-ROM: a reset at the speed comboSpeed selects, then 55h, then the 8-byte ROM
      /// from textBoxROM. Nothing is sent after the reset if no presence pulse was seen.
      /// </summary>
      private void resetMatchROMButton_Click(object sender, System.EventArgs e)
      {
         try
         {
         log.statusWrite("", TX_COLOR);
         log.statusWrite("// Match ROM, FORMAT: 55h (command), Registration Number (8 bytes)", COMMENT_COLOR);
         if (this.OWReset())
         {
               adapter.PutByte(0x55);
               log.statusWrite("55 ", TX_COLOR);
               byte[] rom = FromHex(textBoxROM.Text);
               // A parsed byte count other than 8 shows the warning and stops before DataBlock.
               if (rom.Length != 8)
               {
                  MessageBox.Show("WARNING, There must be 8 hex bytes in the ROM text box to use Match-ROM.\r\n"
                     + "For example: 0D 73 03 00 00 00 00 B7.",
                     "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  return;
               }
               adapter.DataBlock(rom, 0, 8);
               log.statusWrite(ToHex(rom, 0, 8), TX_COLOR);
               log.statusWrite("", RX_COLOR);
         }
      }
      catch (Exception ex)
      {
         log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
         log.statusWrite("", ERROR_COLOR);
      }
      }

      /// <summary>
      /// Skip-ROM: a reset at the current combo speed followed by CCh. Nothing is sent if no
      /// presence pulse was seen.
      /// </summary>
      private void resetSkipROMbutton_Click(object sender, System.EventArgs e)
      {
         try
         {
         log.statusWrite("", TX_COLOR);
         log.statusWrite("// Skip-ROM, FORMAT: CCh (command)", COMMENT_COLOR);
         if (this.OWReset())
               {
                  adapter.PutByte(0xcc);
                  log.statusWrite("CC ", TX_COLOR);
               }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      /// <summary>
      /// Resets the bus at the speed comboSpeed selects and reports whether any device answered.
      /// RESET_ALARM counts as present, just like RESET_PRESENCE. Any other result, or an exception
      /// such as one from a missing adapter, gives false. The log shows &lt;STD&gt; or &lt;OVR&gt;,
      /// then R, then P or N, as in the log key.
      /// </summary>
      public bool OWReset()
      {
         try
         {
            log.statusWrite("", TX_COLOR);
            if (comboSpeed.SelectedIndex == 1)
            {
               log.statusWrite("<OVR> ", TX_COLOR);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
            }
            else
            {
               log.statusWrite("<STD> ", TX_COLOR);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
            }
            log.statusWrite("R", TX_COLOR);
            DalSemi.OneWire.Adapter.OWResetResult reset_res = adapter.Reset();
            if ((reset_res == DalSemi.OneWire.Adapter.OWResetResult.RESET_PRESENCE) || (reset_res == DalSemi.OneWire.Adapter.OWResetResult.RESET_ALARM))
               {
                  log.statusWrite("P ", RX_COLOR);
                  return (true);
               }
               else
               {
                  log.statusWrite("N ", RX_COLOR);
                  return (false);
               }
         }   
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
            return (false);
         }
      }
      
      /// <summary>
      /// Overdrive Skip-ROM: 3Ch is sent at standard speed, then comboSpeed index 1 switches the
      /// adapter to overdrive for what follows.
      /// </summary>
      private void resetODSkipROMButton_Click(object sender, System.EventArgs e)
      {
         try
         {
         log.statusWrite("", TX_COLOR);
         log.statusWrite("// Overdrive Skip-ROM, FORMAT: 3Ch (command), change to overdrive", COMMENT_COLOR);
         comboSpeed.SelectedIndex = 0;
         if (this.OWReset())
         {
               adapter.PutByte(0x3c);
               log.statusWrite("3C ", TX_COLOR);
               comboSpeed.SelectedIndex = 1;
         }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }
		
		/// <summary>
		/// Search first. OWSearch with resetsearch true clears the previous search state. Only the
		/// first byte from the command box is used, so F0 gives a normal search and EC a
		/// conditional one. The overdrive flag follows comboSpeed and only changes the log tag.
		/// </summary>
		private void onewireSearchButton_Click(object sender, System.EventArgs e)
		{
         byte[] search_char = FromHex(searchCommandText.Text);
         if (search_char.Length < 1)
         {
            MessageBox.Show("WARNING, There must be a Search Command in the search command text box.\r\n"
               + "Typical choices are: F0 or EC.",
               "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         log.statusWrite("", COMMENT_COLOR);
         if (this.OWSearch(true, (comboSpeed.SelectedIndex == 1), search_char[0]))
         {
            // On success ROM_NO holds the ROM just found; it is copied here so the ROM commands
            // can use it.
            textBoxROM.Text = ToHex(ROM_NO, 0, 8);
         }
		}

      /// <summary>
      /// Writes each byte from the byte box with PutByte and logs each one as it goes. The trimmed
      /// text is put at the top of the MRU list only if it is not already there, and Dispose saves
      /// that list.
      /// </summary>
      private void touchByteButton_Click(object sender, System.EventArgs e)
      {
         //
         // Save to MRU
         // 
         bytesTextBox.Text = bytesTextBox.Text.Trim();
         if (!bytesTextBox.Items.Contains(bytesTextBox.Text)) {
            bytesTextBox.Items.Insert(0, bytesTextBox.Text);
         }
         
         try{
            if(bytesTextBox.Text.Length>0)
            {
               // The text is parsed as hex digits with separators dropped; for example, CC 33
               // sends CCh and then 33h.
               byte[] buffer=FromHex(bytesTextBox.Text);
               for(int i=0;i<buffer.Length;i++)
               {
                  log.statusWrite(buffer[i].ToString("X2") + " ", TX_COLOR);
                  adapter.PutByte(buffer[i]);
                  // After the first byte sent since strongPullupButton armed power delivery,
                  // <SP_ON> is logged once.
                  if (afterbyte)
                  {
                     log.statusWrite("<SP_ON> ", TX_COLOR);
                     afterbyte = false;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }
      
      /// <summary>
      /// Resets at regular speed, then sends the byte-box contents as one DataBlock. The buffer is
      /// logged before the call as Send and after it as Recv. Output goes through addText to the
      /// raw text box, not through LogIO.
      /// </summary>
      private void resetTouchBytesButton_Click(object sender, System.EventArgs e)
      {
         //
         // Save to MRU
         // 
         bytesTextBox.Text = bytesTextBox.Text.Trim();
         if (!bytesTextBox.Items.Contains(bytesTextBox.Text)) {
            bytesTextBox.Items.Insert(0, bytesTextBox.Text);
         }
         
         //
         // Attempt to reset segment
         //
         if (adapter != null) {
            try {
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
               addText("Reset: " + 
                       adapter.Speed + " - " +  
                       adapter.Reset(), Color.Blue); 

               byte[] buffer;
               if (bytesTextBox.Text.Length > 0) {
                  buffer = FromHex(bytesTextBox.Text);
               
                  addText("Send: " + adapter.Speed, Color.Green);
                  addText(ToHex(buffer, 0, buffer.Length), Color.Green);
                  adapter.DataBlock(buffer, 0, buffer.Length);
                  addText("Recv: " + adapter.Speed, Color.Black);
                  addText(ToHex(buffer, 0, buffer.Length), Color.Black);
               }
            }
            catch (Exception ex) {
               addText("Failure: " + ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.Message : ""), Color.Red);
            }
         } else {
            addText("No Adapter", Color.Red);
         }
      }
      
      private void odResetTouchBytes_Click(object sender, System.EventArgs e)
      {
      }
		
		/// <summary>
		/// Reads readBytesCount bytes one at a time; the count runs from 0 to 256 and defaults to
		/// 8, and 0 reads nothing. Each byte is logged in brackets, the notation for data read from
		/// the device.
		/// </summary>
		private void readBytesButton_Click(object sender, System.EventArgs e)
		{
         try 
         {
            int read_byte;
            for(int i=0; i < readBytesCount.Value; i++) 
            {
               read_byte = adapter.GetByte();
               log.statusWrite("[" + read_byte.ToString("X2") + "] ", RX_COLOR);
               if (afterbyte)
               {
                  log.statusWrite("<SP_ON> ", TX_COLOR);
                  afterbyte = false;
               }
            }
			}
			catch (Exception ex) 
			{
         log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
         log.statusWrite("", ERROR_COLOR);
			}
		}
		
		/// <summary>
		/// Appends a colored line to the raw text box; SelectionColor is set before AppendText so
		/// the new text gets that color. Focus then goes back to the byte box with its text
		/// selected, so the next bytes typed replace it. Errors go to the console.
		/// </summary>
		private void addText(String text, System.Drawing.Color col)
		{
			// Add some text to the Rich Text Box
			try {
				oneWireIOTextBox.SelectionColor = col;
				oneWireIOTextBox.AppendText(text + "\r\n");
				oneWireIOTextBox.Focus();
				oneWireIOTextBox.ScrollToCaret();
				bytesTextBox.Focus();
				bytesTextBox.SelectAll();
			}
			catch (Exception ex) {
				System.Console.Out.WriteLine(ex);
			}
		}
		
		private void clearTextButton_Click(object sender, System.EventArgs e)
		{
		}
		
		private void pureDS9097U_Click(object sender, System.EventArgs e)
		{
		}
		
		private void DS9097U_Click(object sender, System.EventArgs e)
		{
		}
		
		private void DS1410E_Click(object sender, System.EventArgs e)
		{
		}
		
		private void DS9490_Click(object sender, System.EventArgs e)
		{
		}
		
		private void DS9097E_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Replaces the open adapter with the named one on the given port and takes it for
		/// exclusive use. On any failure the new adapter is disposed and adapter is left null, so
		/// callers test adapter rather than a return value.
		/// </summary>
		private void setAdapter(String adapterName, String portName)
		{
			try 
			{
            if (adapter != null) 
            {
               adapter.EndExclusive();
               adapter.Dispose();
               adapter = null;
            }
            adapter = DalSemi.OneWire.AccessProvider.GetAdapter(adapterName, portName);
            
            if(adapter != null) 
            {
               AdapterStatus.Text = adapter.ToString();
               adapter.BeginExclusive(true);

               //
               // Excercise the adapter to ensure full configuration
               //
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
               adapter.Reset();
               adapter.PutByte(0x3C);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
               adapter.PutByte(0x3C);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
               adapter.Reset();
               adapter.PutByte(0x3C);
               adapter.PutByte(0x3C);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
               adapter.Reset();
               adapter.PutByte(0x3C);
               // The sequence leaves the adapter at overdrive; the Raw and Memory tabs set their
               // own speed when they are entered.
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
            }
			} // end try
			catch (Exception ex) 
			{
            System.Console.WriteLine("Failed to set adapter: " + ex.Message);
            System.Console.WriteLine("StackTrace = " + ex.StackTrace);
				addText("Failure: " + ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.Message : ""), Color.Red);
				AdapterStatus.Text = "Not Loaded";
            if (adapter != null) 
            {
               adapter.Dispose();
            }
				adapter = null;
			}
		}

		/// <summary>
		/// Closing the form leads to Dispose, which saves the settings and releases the adapter.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void resetButton_Click(object sender, System.EventArgs e)
		{
			this.OWReset();
		}

		/// <summary>
		/// Overdrive reset reported through addText. Unlike OWReset, it does not read comboSpeed,
		/// and it leaves the adapter at overdrive.
		/// </summary>
		private void odResetButton_Click(object sender, System.EventArgs e)
		{
			if (adapter != null) 
			{
				try 
				{
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
					addText("Reset: " + 
							adapter.Speed + " - " +  
							adapter.Reset(), Color.Blue); 
				}
				catch (Exception ex) 
				{
					addText("Failure: " + ex.Message + "\n" + ex.StackTrace + "\n" + (ex.InnerException != null ? ex.InnerException.Message : ""), Color.Red);
				}
			}
			else
			{
				addText("No Adapter", Color.Red);
			}
		}

      /// <summary>
      /// Writes a 0 time slot. If strong pullup was armed for the next bit, &lt;SP_ON&gt; is logged
      /// after this bit and the flag is cleared.
      /// </summary>
      private void zeroBitButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            adapter.PutBit(false);
            log.statusWrite("0 ", TX_COLOR);
            if (afterbit)
            {
               log.statusWrite("<SP_ON> ", TX_COLOR);
               afterbit = false;
            }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }
		
		/// <summary>
		/// Writes a 1 time slot, with the same &lt;SP_ON&gt; handling as the 0-bit button.
		/// </summary>
		private void oneBitButton_Click(object sender, System.EventArgs e)
		{
         try
         {
            adapter.PutBit(true);
            log.statusWrite("1 ", TX_COLOR);
            if (afterbit)
            {
               log.statusWrite("<SP_ON> ", TX_COLOR);
               afterbit = false;
            }
			}
			catch (Exception ex)
			{
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
			}
		}

		private void menuItem25_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem26_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem27_Click(object sender, System.EventArgs e)
		{
		}

		private void startAfterByteRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void startAfterBitRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Arms strong pullup to start after the next byte transfer. afterbyte is set only when the
		/// adapter accepts the request.
		/// </summary>
		private void strongPullupButton_Click(object sender, System.EventArgs e)
		{
         log.statusWrite("", COMMENT_COLOR);
         log.statusWriteLN("// Set power delivery after next byte", COMMENT_COLOR);
         try
         {
				adapter.StartPowerDelivery(DalSemi.OneWire.Adapter.OWPowerStart.STARTS_BYTE_XFER);
				afterbyte = true;
			} 
			catch (Exception ex) 
			{
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
			}
		}

		/// <summary>
		/// Returns the bus to normal pullup and ends any strong pullup; this is logged as
		/// &lt;SP_OFF&gt;.
		/// </summary>
		private void setPowerNormalButton_Click(object sender, System.EventArgs e)
		{
         try
         {
            log.statusWrite("<SP_OFF> ", TX_COLOR);
            adapter.SetPowerNormal();
			} 
			catch (Exception ex) 
			{
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
			}
		}

		/// <summary>
		/// Formats len bytes starting at off as two-digit upper-case hex separated by single
		/// spaces; for example, 0Dh, 73h gives 0D 73. buff[off] is read before the loop, so off
		/// must be inside the array.
		/// </summary>
		private static string ToHex(byte[] buff, int off, int len)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(buff.Length * 3);

			sb.Append(buff[off].ToString("X2"));

			for(int i = 1; i < len; i++)
			{
				sb.Append(" ");
				sb.Append(buff[off + i].ToString("X2"));
			}
				
			return sb.ToString();
		}

		/// <summary>
		/// Upper-cases the text, drops every character that is not a hex digit and parses the rest
		/// two digits per byte, so 0d:73-03 gives 0Dh 73h 03h. Empty or non-hex text gives an empty
		/// array, which the callers test by length.
		/// </summary>
		private static byte[] FromHex(string s)
		{
			s = System.Text.RegularExpressions.Regex.Replace(s.ToUpper(), "[^0-9A-F]", "");
			byte[] buff = new byte[s.Length / 2];
			for(int i = 0; i < s.Length; i += 2)
			{
            buff[i / 2] = System.Byte.Parse(s.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
			}

			return buff;
		}

      
		/// <summary>
		/// Clicking the label copies the first two lines of the raw text box. Math.Min keeps the
		/// count within the lines present, so a one-line box copies one line.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
         string clipboardString = String.Join("\r\n", oneWireIOTextBox.Lines, 0, Math.Min(2, oneWireIOTextBox.Lines.Length));
         Clipboard.SetDataObject(clipboardString, true);
		}

		/// <summary>
		/// Puts the Memory tab back in its idle state, then sets address and length for the chosen
		/// block and shows the commands that block allows. The index is cast to Block_DS28E05, so
		/// the combo order and the enum must match. No selection (-1) falls to default and leaves
		/// everything hidden.
		/// </summary>
		private void comboMemorySelector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			readButton.Visible = false;
			writeButton.Visible = false;
			
			// Popup style marks neither command as chosen; executeButton_Click tests for Standard
			// style to tell whether Read or Write was picked last.
			readButton.FlatStyle = FlatStyle.Popup;
			writeButton.FlatStyle = FlatStyle.Popup;

			readButton.BackColor = SystemColors.Control;
			writeButton.BackColor = SystemColors.Control;

			textInfo.Visible = false;

			readPanel.Visible = false;
			writePanel.Visible = false;
			executeButton.Visible= false;
			panelWriteProtect.Visible = false;
			log.statusWriteLN("//------------------------------------------------------------------------------------", COMMENT_COLOR);

			switch((Block_DS28E05) comboMemorySelector.SelectedIndex)
			{
				case Block_DS28E05.Page0:
					// Each data page is 16 bytes starting at page * 16; for example, Page 6 starts
					// at 96 (60h).
					this.address = 0;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 0";
					textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 0     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.Page1:
					this.address = 16;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 1";
               textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 1     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.Page2:
					this.address = 32;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 2";
               textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 2     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.Page3:
					this.address = 48;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 3";
               textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 3     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.Page4:
					this.address = 64;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 4";
					textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 4     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.Page5:
					this.address = 80;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 5";
               textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 5     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.Page6:
					this.address = 96;
					this.length = 16;
					readButton.Visible = true;
               writeButton.Visible = true;
               textInfo.Text = "Access depends on protection control for Page 6";
               textInfo.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Page 6     User Memory", COMMENT_COLOR);
					break;
            case Block_DS28E05.PageProtect:
					// 112 is 70h: four protection bytes, each holding the settings of two pages.
					this.address = 112;
					this.length = 4;
               textInfo.Text = "Page Protection Control";
					textInfo.Visible = true;
					readButton.Visible = true;
					writeButton.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Block Protection", COMMENT_COLOR);
					break;
				case Block_DS28E05.ManufacturerID:
					// 116 is 74h, the two bytes before the 76h factory word.
					this.address = 116;
					this.length = 2;
               textInfo.Text = "User Memory or Manufacturer ID";
					textInfo.Visible = true;
					readButton.Visible = true;
					writeButton.Visible = true;
					log.statusWriteLN("// Memory Range Selected: User Memory or Manufacturer ID", COMMENT_COLOR);
					break;
            // Factory Word and ROM ID show only the Read command.
            case Block_DS28E05.Factory:
					this.address = 118;
					this.length = 2;
               textInfo.Text = "Factory Word";
					textInfo.Visible = true;
					readButton.Visible = true;
					log.statusWriteLN("// Memory Range Selected: Factory Word", COMMENT_COLOR);
					break;
            case Block_DS28E05.ROMID:
					// 120 is 78h, eight bytes through 7Fh.
					this.address = 120;
					this.length = 8;
               textInfo.Text = "ROM ID";
					textInfo.Visible = true;
					readButton.Visible = true;
               log.statusWriteLN("// Memory Range Selected: ROM ID", COMMENT_COLOR);
					break;
            default:
					break;
         }
      }

      /// <summary>
      /// Selects the whole log box and copies it to the clipboard.
      /// </summary>
      private void menuItem33_Click(object sender, System.EventArgs e)
      {
         logTextBox.SelectAll();
         logTextBox.Copy();
      }

      /// <summary>
      /// Marks Read as the chosen command and fills the start-address list with the block's
      /// addresses; for example, Page 1 lists 10h to 1Fh. Clear leaves no selection, so setting
      /// index 0 always raises comboAddress_SelectedIndexChanged, which builds the length list.
      /// </summary>
      private void readButton_Click(object sender, System.EventArgs e)
      {
         readButton.FlatStyle = FlatStyle.Standard;
         writeButton.FlatStyle = FlatStyle.Popup;

         readButton.BackColor = Color.Yellow;
         writeButton.BackColor = SystemColors.Control;

         comboAddress.Items.Clear();
         for(int i = 0; i < length;i++)
         {
            comboAddress.Items.Add((this.address + i).ToString("X2") + "h");
         }
         comboAddress.SelectedIndex = 0;
         readPanel.Visible = true;
         executeButton.Visible = true;
         writePanel.Visible = false;
         panelWriteProtect.Visible = false;
      }
      
      /// <summary>
      /// Runs the command picked last: Read when readButton has Standard style, Write when
      /// writeButton has it. Read uses dev.read on the chosen range and copies the bytes into
      /// memimage. Write either merges one protection nibble into the shadow bytes of 70h-73h and
      /// writes that 2-byte segment, or writes two data bytes to one segment. dev must exist, which
      /// entering the Memory tab ensures.
      /// </summary>
      private void executeButton_Click(object sender, System.EventArgs e)
		{
         // 32 bytes hold the longest read (16 bytes) as well as the two-byte write buffers.
         byte[] buffer = new Byte[32];
         byte[] newBytes;
         int i;
         // This local hides the length field, so the block size kept in the field is not changed
         // here.
         int length;
         int xaddress = 0;
         int page;
         int k = 0;
         byte protbyte;
         
         log.statusWrite("//***  Execute: ", COMMENT_COLOR);
            
            if (readButton.FlatStyle == FlatStyle.Standard)
            {
               log.statusWrite("Read Memory", COMMENT_COLOR);
               log.statusWrite("", COMMENT_COLOR);

               // Example: in the Page 2 block (address 32), start index 5 (25h) with the default
               // length of 11 reads 25h to 2Fh.
               length = comboLength.SelectedIndex + 1;
               if (dev.read(address + comboAddress.SelectedIndex, length, buffer, false))
               {
                  log.statusWrite("// Start Address " + (address + comboAddress.SelectedIndex).ToString() + ",  length " + length.ToString() + ", data read: ", COMMENT_COLOR);
                  
                  // More than 8 bytes are printed 8 per line, so 11 bytes give one line of 8 and
                  // one of 3.
                  if (length > 8)
                  {
                     log.statusWrite("", COMMENT_COLOR);

                     for (i = 0; i < length; i += 8)
                     {
                        byte num_bytes;
                        num_bytes = (byte) (length - i);

                        if (num_bytes > 8)
                           num_bytes = 8;

                        log.statusWriteLN("//    " + toHexString(buffer, i, num_bytes, 32, true), COMMENT_COLOR);
                     }
                  }
                  else
                  {
                     log.statusWrite(toHexString(buffer, 0, length, 32, true), COMMENT_COLOR);
                     log.statusWrite("", COMMENT_COLOR);
                  }

                  // save new read data into memimage
                  for (i = 0; i < length; i++)
                  {
                     // memimage is indexed by device address, so the shadow copy lines up with the
                     // range just read.
                     memimage[address + comboAddress.SelectedIndex + i] = buffer[i];
                  }
               }
               else
                  dev.Set_Error("<< ERROR: Read did not complete >>");

               // display special formatting for selected block
               if (comboMemorySelector.SelectedIndex == (int) Block_DS28E05.PageProtect)
               {
                  // For the protection block each byte is shown as two nibbles, low nibble first.
                  // The high nibble of 73h is labelled All Protection Bytes.
                  log.statusWriteLN("// Protection bytes:", COMMENT_COLOR);
                  for (i = 0; i < length; i++)
                  {
                     xaddress = i + address + comboAddress.SelectedIndex;
                     // page is (xaddress - 70h) * 2 and is then incremented for the high nibble,
                     // so 71h gives pages 2 and 3.
                     page = (xaddress - 0x70) * 2;

                     protbyte = buffer[i];

                     log.statusWrite("//    Address " + xaddress.ToString("X2") + "h :", COMMENT_COLOR);
                     for (k = 0; k < 2; k++)
                     {
                        if ((xaddress == 0x73) && (k == 1))
                           log.statusWrite(" All Protection Bytes: ", COMMENT_COLOR);                           
                        else
                           log.statusWrite(" Page " + page.ToString(), COMMENT_COLOR);

                        // A nibble equal to BLOCK_EPROM_PROTECT means EPROM mode, zero means open,
                        // and any other value means write protected.
                        if ((protbyte & 0x0F) == DS28E05_Device.BLOCK_EPROM_PROTECT)
                           log.statusWrite("(EPROM mode)", COMMENT_COLOR);
                        else
                        {
                           if ((protbyte & 0x0F) == 0)
                              log.statusWrite("(open)", COMMENT_COLOR);                           
                           else
                              log.statusWrite("(Write Protected)", COMMENT_COLOR);
                        }

                        page ++;
                        // The shift brings the high nibble down for the second pass.
                        protbyte >>= 4;
                     }
                     log.statusWriteLN("", COMMENT_COLOR);
                  }
               }
            }
            else if (writeButton.FlatStyle == FlatStyle.Standard)
            {
               // handle page protect memory block
               if (comboMemorySelector.SelectedIndex == (int) Block_DS28E05.PageProtect)
               {
                  // Nibble values written are BLOCK_EPROM_PROTECT (Ah) for EPROM mode,
                  // BLOCK_WRITE_PROTECT (Fh) for write protect and 0 for open. These match the
                  // decoding used when reading.
                  byte protection;
                  // warning is set when the targeted nibble is already non-zero, that is, when the
                  // page already has a protection setting.
                  bool warning = false;

                  // get mode and write to protection
                  if (radioButtonEPROMMode.Checked)
                     protection = DS28E05_Device.BLOCK_EPROM_PROTECT;
                  else if (radioButtonWriteProtect.Checked)
                     protection = DS28E05_Device.BLOCK_WRITE_PROTECT;
                  else
                     protection = 0;

                  // Index n selects the nibble for page n: even indexes take the low nibble, odd
                  // ones the high nibble. Indexes 0-3 use 70h and 71h (segment 0), and 4-7 use 72h
                  // and 73h (segment 1). buffer starts as the two shadow bytes, so the other three
                  // nibbles are written back unchanged. For example, index 5 replaces only the
                  // high nibble of the 72h shadow byte.
                  switch (comboBlock.SelectedIndex)
                  {
                     case 0:
                        xaddress = 0;
                        buffer[0] = memimage[112];
                        buffer[1] = memimage[113];

                        if ((buffer[0] & 0x0F) != 0)
                           warning = true;

                        buffer[0] = (byte) ((buffer[0] & 0xF0) | protection);
                        break;
                     case 1:
                        xaddress = 0;
                        buffer[0] = memimage[112];
                        buffer[1] = memimage[113];

                        if ((buffer[0] & 0xF0) != 0)
                           warning = true;

                        buffer[0] = (byte) ((buffer[0] & 0x0F) | (protection << 4));
                        break;
                     case 2:
                        xaddress = 0;
                        buffer[0] = memimage[112];
                        buffer[1] = memimage[113];

                        if ((buffer[1] & 0x0F) != 0)
                           warning = true;

                        buffer[1] = (byte) ((buffer[1] & 0xF0) | protection);
                        break;
                     case 3:
                        xaddress = 0;
                        buffer[0] = memimage[112];
                        buffer[1] = memimage[113];

                        if ((buffer[1] & 0xF0) != 0)
                           warning = true;

                        buffer[1] = (byte)((buffer[1] & 0x0F) | (protection << 4));
                        break;
                     // Indexes 4 to 7 write segment 1, the bytes at 72h and 73h; index 7 is the
                     // high nibble of 73h.
                     case 4:
                        xaddress = 1;
                        buffer[0] = memimage[114];
                        buffer[1] = memimage[115];

                        if ((buffer[0] & 0x0F) != 0)
                           warning = true;

                        buffer[0] = (byte) ((buffer[0] & 0xF0) | protection);
                        break;
                     case 5:
                        xaddress = 1;
                        buffer[0] = memimage[114];
                        buffer[1] = memimage[115];

                        if ((buffer[0] & 0xF0) != 0)
                           warning = true;

                        buffer[0] = (byte)((buffer[0] & 0x0F) | (protection << 4));
                        break;
                     case 6:
                        xaddress = 1;
                        buffer[0] = memimage[114];
                        buffer[1] = memimage[115];

                        if ((buffer[1] & 0x0F) != 0)
                           warning = true;

                        buffer[1] = (byte) ((buffer[1] & 0xF0) | protection);
                        break;
                     case 7:
                        xaddress = 1;
                        buffer[0] = memimage[114];
                        buffer[1] = memimage[115];

                        if ((buffer[1] & 0xF0) != 0)
                           warning = true;

                        buffer[1] = (byte)((buffer[1] & 0x0F) | (protection << 4));
                        break;
                  }

                  // Changing an existing setting asks for confirmation. Otherwise any non-zero
                  // setting asks too, so only writing open over open goes ahead without a dialog.
                  // Cancel logs the abort and returns before anything is sent.
                  if (warning)
                  {
                     if (MessageBox.Show("WARNING, Attempt to overwrite protection!" + "\r\n"
                        + "CANCEL to abort operation or OK to continue.",
                        "DS28E05 Eval Kit", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                     {
                        log.statusWriteLN("// Operation Aborted", COMMENT_COLOR);
                        return;
                     }
                  }
                  else if (protection != 0)
                  {
                     if (MessageBox.Show("WARNING, The following operation will PERMANENTLY set this feature on the DS28E05!" + "\r\n"
                        + "CANCEL to abort operation or OK to continue.",
                        "DS28E05 Eval Kit", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                     {
                        log.statusWriteLN("// Operation Aborted", COMMENT_COLOR);
                        return;
                     }
                  }
                  log.statusWrite("Write to Protection", COMMENT_COLOR);
                  log.statusWrite("", COMMENT_COLOR);
                  // PageProtect is also the page number of 70h-7Fh. xaddress is the 2-byte
                  // segment inside that block.
                  if (dev.write((int) Block_DS28E05.PageProtect, xaddress, buffer, false))
                  {
                     // On success the two bytes go back into memimage at 70h + segment * 2; for
                     // example, segment 1 updates 72h and 73h.
                     log.statusWriteLN("// Memory protection written", COMMENT_COLOR);
                     // write updated protection to memory image
                     for (i = 0; i < 2; i++)
                        memimage[0x70 + i + xaddress * 2] = buffer[i];
                  }
                  else
                     dev.Set_Error("<< ERROR: Write protection did not complete >>");
               }
               else
               {
                  log.statusWrite("Write", COMMENT_COLOR);
                  log.statusWrite("", COMMENT_COLOR);

                  // toByteArray parses hex tokens separated by spaces or line breaks. Exactly two
                  // bytes are required; with any other count the box is refilled with the
                  // segment's current shadow bytes.
                  newBytes = toByteArray(textNewData.Text);
                  if (newBytes.Length != 2)
                  {
                     MessageBox.Show("Error: Data length must be 2 bytes", "DS28E05 Eval Kit");
                     log.statusWriteLN("<< Error: Data length must be 2 bytes >>", ERROR_COLOR);
                     textNewData.Text = ToHex(memimage, address + (comboWriteAddress.SelectedIndex * 2), 2);
                     return;
                  }
                  if (newBytes.Length == 0)
                  {
                     MessageBox.Show("Error: Data length is zero which may indicate an invalid hex string, format: HH HH", "DS28E05 Eval Kit");
                     log.statusWriteLN("<< Error: Data length is zero which may indicate an invalid hex string >>", ERROR_COLOR);
                     textNewData.Text = ToHex(memimage, address + (comboWriteAddress.SelectedIndex * 2), 2);
                     return;
                  }

                  log.statusWriteLN("// Ready to write memory segment: " + comboWriteAddress.SelectedIndex.ToString() + ", with data: " + toHexString(newBytes, 0, newBytes.Length, 32, true), COMMENT_COLOR);

                  // Page and segment come from the block's start address, so the 74h block
                  // writes page 7 from segment 2 on.
                  if (dev.write(address >> 4, ((address & 0x0F) >> 1) + comboWriteAddress.SelectedIndex, newBytes, false))
                  {
                     // The shadow address is the block start + segment*2, e.g. page 3 segment 5
                     // gives 48 + 10 = 58 (3Ah).
                     log.statusWriteLN("// Memory written", COMMENT_COLOR);
                     // write updated data to memory image
                     for (i = 0; i < 2; i++)
                        memimage[address + i + comboWriteAddress.SelectedIndex * 2] = newBytes[i];
                  }
                  else
                     dev.Set_Error("<< ERROR: Write memory segment did not complete >>");
               }
            }
            log.statusWrite("", COMMENT_COLOR);
         }

      private void textAdapterPartNum_TextChanged(object sender, System.EventArgs e)
      {
      }

      private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }
      /// <summary>
      /// Guards tab changes and prepares the tab being entered. Raw and Memory need an open
      /// adapter. Memory also needs a device ROM for Match-ROM and refuses Skip-ROM when other
      /// devices were found; it only warns when Skip-ROM is used without a search. Each refusal
      /// sets the index back to 0, which raises this handler again for Setup; that inner call
      /// records lasttab as 0 before the outer call returns.
      /// </summary>
      private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         byte[] buffer = new byte[50];

         if ((tabControl.SelectedIndex != 0) && (adapter == null)) 
         {
            MessageBox.Show("The 1-Wire Adapter/Port must be opened before proceeding to the Memory or Raw tab.\r\n"
               + "Click OK to return to the Setup tab.",
               "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            tabControl.SelectedIndex = 0;
            return;
         }
         else if ((tabControl.SelectedIndex == 1) && (selectedDevice == null) && (comboSelectMethod.SelectedIndex == 0)) 
         {
               MessageBox.Show("ERROR, Selected Match-ROM option but DS28E05 device not indicated.\r\n" + 
                  "Click OK to return to the Setup tab to select a device or change to Skip-ROM.", 
                  "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               tabControl.SelectedIndex = 0;
               return;
         }
         else if ((tabControl.SelectedIndex == 1) && (other_cnt > 0) && (comboSelectMethod.SelectedIndex == 1))
         {
               MessageBox.Show("ERROR, Selected Skip-ROM or Overdrive Skip-ROM but other devices detected on 1-Wire." + "\r\n"
                  + "Click OK to return to the Setup tab to removed a device or change to Match-ROM.",
               "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
               tabControl.SelectedIndex = 0;
               return;
         } 
         else if ((tabControl.SelectedIndex == 1) && !checkSearchROM.Checked && (comboSelectMethod.SelectedIndex == 1))
         {
               MessageBox.Show("WARNING, Selected Skip-ROM or Overdrive Skip-ROM and no Search-ROM so the contents of the 1-Wire network are unknown.\r\n" + 
                  "Other 1-Wire devices MAY be present. Proceed with caution.", 
                  "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }

         // Entering Raw clears the pullup flags and steps comboSpeed through 0 to 1. The speed
         // handler this raises leaves the adapter at overdrive and writes the tags to the log.
         if (tabControl.SelectedIndex == 2) 
         {
            log.statusWriteLN("// Start RAW -------------------------------------------------------------------------", COMMENT_COLOR);
            log.setRawState(true);
            comboSpeed.SelectedIndex = 0;
            use_resume = false;
            afterbit = false;
            afterbyte = false;
            comboSpeed.SelectedIndex = 1;
            if (dev != null)
               dev.Set_Error("");
         }
         else if ((tabControl.SelectedIndex != 2) && (lasttab == 2)) 
         {
            log.statusWrite("", COMMENT_COLOR);
            log.statusWriteLN("// End RAW   -------------------------------------------------------------------------", COMMENT_COLOR);
            log.statusWrite("", COMMENT_COLOR);
            log.setRawState(false);
         }
         if (tabControl.SelectedIndex == 1)
         {
            int i, j, mode, page;
            byte prot;
            DalSemi.OneWire.Adapter.OWResetResult reset_res;
            
            // The Memory tab always starts at overdrive.
            adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
            //make sure there is a device selected 
            if ((checkSearchROM.Checked == false) || (selectedDevice == null) || (dev == null))
            {
               // If there is no searched and selected device, the ROM is read with Read ROM (33h)
               // at overdrive. That command gives one clean ROM only with a single device on the
               // bus, and the CRC check below tests the result.
               selectedDevice = new Byte[8];

               // manually select device in case Search-ROM is not performed
               selectedDevice[0] = 0;

               //read rom and read protection
               try
               {
                  log.statusWriteLN("// Read ROM, FORMAT: 33h (command), read Registration Number (8 bytes)", COMMENT_COLOR);
                  log.statusWrite("<OVR> ", TX_COLOR);
                  adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
                  log.statusWrite("R", TX_COLOR);
                  reset_res = adapter.Reset();
                  if ((reset_res == DalSemi.OneWire.Adapter.OWResetResult.RESET_PRESENCE) || (reset_res == DalSemi.OneWire.Adapter.OWResetResult.RESET_ALARM))
                  {
                     log.statusWrite("P ", RX_COLOR);
                  }
                  else
                  {
                     log.statusWrite("N ", RX_COLOR);
                     log.statusWriteLN("<< ERROR, no device present>> ", ERROR_COLOR);
                     MessageBox.Show("ERROR, no 1-Wire device present", "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                     tabControl.SelectedIndex = 0;
                     return;
                  }
                  adapter.PutByte(0x33);
                  log.statusWrite("33 ", TX_COLOR);

                  // Run over the 8 ROM bytes, the ROM's own CRC byte included, the CRC ends at 0
                  // when the bytes are intact. A non-zero result returns to Setup without building
                  // dev.
                  crc8 = 0;
                  for (i = 0; i < 8; i++)
                  {
                     selectedDevice[i] = (byte) adapter.GetByte();
                     log.statusWrite("[" + selectedDevice[i].ToString("X2") + "] ", RX_COLOR);
                     do_crc8(selectedDevice[i]);
                  }

                  textBoxROM.Text = ToHex(selectedDevice, 0, 8);
                  log.statusWrite("", COMMENT_COLOR);

                  if (crc8 == 0)
                  {
                     log.statusWriteLN("// CRC8 in ROM verified ", COMMENT_COLOR);
                     dev = new DS28E05_Device(adapter, selectedDevice, log);
                  }
                  else
                  {
                     log.statusWriteLN("<< ERROR, CRC8 in ROM is invalid, more then one 1-Wire device may be present>> ", ERROR_COLOR);
                     MessageBox.Show("ERROR, CRC8 in ROM is invalid, more then one 1-Wire device may be present", "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                     tabControl.SelectedIndex = 0;
                     return;
                  }
               }
               catch (Exception ex)
               {
                  log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
                  log.statusWrite("", ERROR_COLOR);
                  tabControl.SelectedIndex = 0;
                  return;
               }
            }

            // set DS28E05 slave select method
            mode = 0;
            // Match-ROM (index 0) maps to mode 2 and Skip-ROM (index 1) to mode 0; the mode goes
            // to DS28E05_Device.Set_Select together with the Resume setting.
            if (comboSelectMethod.SelectedIndex == 0)
               mode = 2;
            else if (comboSelectMethod.SelectedIndex == 1)
               mode = 0;

            dev.Set_Select(mode, checkResume.Checked);

            //Read protection bytes
            log.statusWriteLN("// Protection bytes:", COMMENT_COLOR);

            // The four protection bytes 70h-73h are read into memimage here; this gives the
            // protection write and the Field selector their starting values.
            if (dev.read(0x70, 4, buffer, false))
            {
               for (i = 0; i < 4; i++)
               {
                  int xaddress = i + 0x70;
                  page = (xaddress - 0x70) * 2;

                  //store to memimage
                  memimage[xaddress] = buffer[i];

                  prot = buffer[i];

                  log.statusWrite("//    Address " + xaddress.ToString("X2") + "h :", COMMENT_COLOR);
                  for (j = 0; j < 2; j++)
                  {
                     if ((xaddress == 0x73) && (j == 1))
                        log.statusWrite(" All Protection Bytes: ", COMMENT_COLOR);
                     else
                        log.statusWrite(" Page " + page.ToString(), COMMENT_COLOR);

                     if ((prot & 0x0F) == DS28E05_Device.BLOCK_EPROM_PROTECT)
                        log.statusWrite("(EPROM mode)", COMMENT_COLOR);
                     else
                     {
                        if ((prot & 0x0F) == 0)
                           log.statusWrite("(open)", COMMENT_COLOR);
                        else
                           log.statusWrite("(Write Protected)", COMMENT_COLOR);
                     }

                     page++;
                     prot >>= 4;
                  }
                  log.statusWriteLN("", COMMENT_COLOR);
               }
            }
         }
         
         //store value of tab we are leaving
         lasttab = tabControl.SelectedIndex;

         // Keeps the log scrolled to its latest text.
         logTextBox.Focus();
         logTextBox.ScrollToCaret(); 
      }

      /// <summary>
      /// Whatever the index, the part number shown and the adapter name are the same fixed values.
      /// Every GetAdapter call in this form uses that name.
      /// </summary>
      private void adapterCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         textAdapterPartNum.Text="DS9481R-3C7";
         selectedAdapterName="{" + "DS9097U" + "}";
      }

      private void buttonOpenAdapter_Click(object sender, System.EventArgs e)
      {
         OpenAdapterPort();
      }

      /// <summary>
      /// Releases any adapter already open, then opens selectedAdapterName on the selected port and
      /// shows the result on the Setup tab; with Search-ROM on, it refreshes the device list. On
      /// any failure it returns false and leaves adapter null. With no port selected, selectedPort
      /// is null and its ToString call throws into the same catch.
      /// </summary>
      public bool OpenAdapterPort()
      {
         textAdapterOpen.Text = "";
				
         object selectedPort = portCombo.SelectedItem;

         try
         {
            if (adapter != null) 
            {
               adapter.EndExclusive();
               adapter.Dispose();
               adapter = null;
            }
            adapter = DalSemi.OneWire.AccessProvider.GetAdapter(selectedAdapterName, selectedPort.ToString());

            textAdapterOpen.ForeColor = Color.Green;
            textAdapterOpen.Text = "Success";
            AdapterStatus.Text = adapter.ToString();
            Status.Text = "Normal";
            log.statusWriteLN("// Adapter: " + textAdapterPartNum.Text + ", Port: " + selectedPort.ToString(), COMMENT_COLOR);


            //Refresh the device list if search rom
            if (checkSearchROM.Checked == true)
            {
               // refreshDeviceList runs on the new adapter and clears selectedDevice first, so a
               // device from the previous port is not kept.
               refreshDeviceList(family_DS28E05, 0, 0);
            }
            return (true);
         }   
         catch (Exception exc)
         {
            textAdapterOpen.ForeColor = Color.Red;
            textAdapterOpen.Text = "Error: " + exc.Message;
            AdapterStatus.Text = "Adapter Open Failure";  
            Status.Text = "ERROR: " + exc.Message;
            adapter = null;
            return (false);
         }
      }

      /// <summary>
      /// Rebuilds the device list from a full search and returns how many ROMs matched family1,
      /// family2 or family3. Before searching it sends the compatibility sequence: a reset at
      /// standard speed, 3Ch, then a switch to overdrive, so the whole search runs at overdrive.
      /// The do_overdrive argument of OWSearch only changes the log tag. Non-matching ROMs are
      /// counted in other_cnt. Any exception returns 0, with the list as far as it got.
      /// </summary>
      private int refreshDeviceList(int family1, int family2, int family3)
      {
         try
         {
            // read compatibility sequence
            selectedDevice = null;
            comboDeviceList.Items.Clear();

            adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
            log.statusWriteLN("// Compatibility Sequence:", COMMENT_COLOR);
            log.statusWrite("<STD> R", log.TX_COLOR);
            adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
            adapter.Reset();
            log.statusWrite("? ", log.RX_COLOR);
            adapter.PutByte(0x3c);
            log.statusWrite("3C <OVR> ", log.TX_COLOR);
            adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
            log.statusWrite("", log.RX_COLOR);

            bool result = this.OWSearch(true, true, 0xf0);

            other_cnt = 0;
            while (result == true)
            {
               // Bit 7 of the family byte is ignored, so first bytes 0Dh and 8Dh both match family
               // 0Dh.
               if ((family1 == (ROM_NO[0] & 0x7F)) || (family2 == (ROM_NO[0] & 0x7F)) || (family3 == (ROM_NO[0] & 0x7F)))
               {
                  //it matches a family type
                  comboDeviceList.Items.Add(ToHex(ROM_NO, 0, 8));
               }
               else {
                  ++other_cnt;
               }

               // Later passes continue from the state the previous OWSearch call left. The loop
               // ends when OWSearch returns false after the last device.
               result = this.OWSearch(false, false, 0xf0);
            }
            textOtherDevices.Text = "(" + other_cnt.ToString() + ") non-DS28E05 Devices found on network";

            if (comboDeviceList.Items.Count > 0)
            {
               // Clear left no selection, so selecting the first entry raises
               // comboDeviceList_SelectedIndexChanged, which sets selectedDevice and builds dev.
               comboDeviceList.SelectedIndex = 0;
            }
            return (comboDeviceList.Items.Count);
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            use_resume = false;
            log.statusWrite("", ERROR_COLOR);
            return (0);
         }
      }

      /// <summary>
      /// Takes the chosen list entry as the device ROM and builds a new DS28E05_Device for it. The
      /// entry text is the spaced hex from ToHex, which FromHex turns back into 8 bytes.
      /// </summary>
      private void comboDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         object selectedDeviceName = comboDeviceList.SelectedItem;
         selectedDevice = FromHex(selectedDeviceName.ToString());
         log.statusWriteLN("// Registration Number selected: " + selectedDeviceName.ToString(), COMMENT_COLOR);
         use_resume = false;

         if (comboDeviceList.Items.Count > 0)
            dev = new DS28E05_Device(adapter, selectedDevice, log);
      }
      
      private void checkOverdrive_CheckedChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Shows or hides the device-selection controls. Turning Search-ROM on searches again when an
      /// adapter is open. Turning it off forgets the device list, selectedDevice and other_cnt, so
      /// the Memory tab reads the ROM itself and the other-device guard no longer applies.
      /// </summary>
      private void checkSearchROM_CheckedChanged(object sender, System.EventArgs e)
      {
         comboDeviceList.Visible = checkSearchROM.Checked;
         textDevice.Visible = checkSearchROM.Checked;
         refreshButton.Visible = checkSearchROM.Checked;
         if (checkSearchROM.Checked == true)
         {
            textOtherDevices.Text = "";
         }
         textOtherDevices.Visible = checkSearchROM.Checked;

         if (checkSearchROM.Checked == true)
         {
            // try Search-ROM
            if (adapter != null)
            {
               refreshDeviceList(family_DS28E05, 0, 0);
            }
         }
         else 
         {
            comboDeviceList.Items.Clear();
            other_cnt = 0;
            selectedDevice = null;
         }
      }

      /// <summary>
      /// Like ToHex, but spaces are optional and a line break comes before every byteBreak-th byte,
      /// after the space. With byteBreak 2, the bytes 0D 73 03 04 give 0D 73 followed by a space,
      /// then a new line with 03 04. The callers here pass 32, so their output of up to 16 bytes
      /// never breaks.
      /// </summary>
      private String toHexString(byte[] buffer, int offset, int count, int byteBreak, bool space)
      {
         System.Text.StringBuilder stringBuild = new System.Text.StringBuilder(count * 3 - 1);

         for (int i = 0; i < count; i++)
         {
            if (i != 0)
            {
               if (space) stringBuild.Append(" ");

               if ((i % byteBreak) == 0) stringBuild.Append("\r\n");
            }
            stringBuild.Append(buffer[offset + i].ToString("X2"));
         }

         return stringBuild.ToString();
      }

      /// <summary>
      /// Folds one byte into crc8 with the 1-Wire CRC-8, reflected polynomial 8Ch, least
      /// significant bit first. Starting from 0, the byte 01h passes through 8Ch, 46h, 23h, 9Dh,
      /// C2h, 61h and BCh and ends at 5Eh. Callers zero crc8 first; over all 8 ROM bytes, whose
      /// last byte is the ROM's own CRC, a valid ROM ends at 0.
      /// </summary>
      public void do_crc8(int data)
      {
         int i;
         crc8 = crc8 ^ data;

         for (i = 0; i < 8; i++)
         {
            if ((crc8 & 0x01) == 1) crc8 = (crc8 >> 1) ^ 0x8C;
            else crc8 = crc8 >> 1;
         }
      }	

      /// <summary>
      /// Splits on spaces and line breaks, skips empty pieces and parses each remaining piece as
      /// hex, so 12 AB gives 12h ABh even with several spaces between them. Any piece that is not
      /// hex makes int.Parse throw, and the method then returns an empty array.
      /// </summary>
      private byte[] toByteArray(string strData)
      {
         // split into separate bytes
         string[] strBytes = strData.Split(' ', '\r', '\n');
         ArrayList intBytes = new ArrayList(strBytes.Length);
         try {
            for (int i=0; i < strBytes.Length; ++i) {
               if (strBytes[i].Length > 0)
               intBytes.Add((byte)int.Parse(strBytes[i], System.Globalization.NumberStyles.HexNumber));
            }
            byte[] newBytes = new byte[intBytes.Count];
            intBytes.CopyTo(0, newBytes, 0, newBytes.Length);

            return newBytes;
         }
         catch {
            // invalid hex digits give an empty array
            return new byte[0];
         }
      }

      /// <summary>
      /// Runs whenever the segment changes, including the -1 then 0 step in writeButton_Click.
      /// </summary>
      private void comboWriteAddress_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // Prefills the two current shadow bytes of the segment, e.g. page 2 segment 3 reads
         // memimage[32 + 6]. No segment (index -1) leaves the box as it is.
         if (comboWriteAddress.SelectedIndex >= 0)
            textNewData.Text = ToHex(memimage, address + (comboWriteAddress.SelectedIndex * 2), 2);
      }

      /// <summary>
      /// One pass of the standard 1-Wire ROM search: reset, send cmd, then for each of 64 bits read
      /// the bit and its complement and write the chosen direction. resetsearch true starts a new
      /// search; false continues from LastDiscrepancy, using the ROM_NO bits left by the previous
      /// pass. It returns true, with the new ROM in ROM_NO, when all 64 bits were read and the CRC
      /// is 0. do_overdrive only picks the log tag; the adapter keeps its current speed.
      /// </summary>
      public bool OWSearch(bool resetsearch, bool do_overdrive, byte cmd)
      {
         try
         {
            if (resetsearch == true)
            {  LastDiscrepancy = 0;
               LastDeviceFlag = false;
               LastFamilyDiscrepancy = 0; }

            DalSemi.OneWire.Adapter.OWResetResult reset_res;
            int search_direction;
            // id_bit_number counts bits 1 to 64, while rom_byte_number and rom_byte_mask point at
            // the same bit inside ROM_NO.
            int id_bit_number = 1;
            int last_zero = 0, rom_byte_number = 0;
            bool search_result, id_bit, cmp_id_bit;
            byte rom_byte_mask = 1;

            search_result = false;
            // crc8 is rebuilt during the pass from each completed ROM byte.
            crc8 = 0;

            // if the last call was not the last one
            if (!LastDeviceFlag)
            {
               // When the previous pass set LastDeviceFlag, nothing is sent on the bus: the call
               // logs End of Search, and the reset of state below makes the next call start a new
               // search.
               log.statusWriteLN("//------------------------------------------------------------------------------------", COMMENT_COLOR);
               log.statusWriteLN("// Device search, state reset = " + resetsearch.ToString(), COMMENT_COLOR);
               if (cmd == 0xf0)
                  log.statusWriteLN("// Search-ROM, FORMAT: F0h (command), [read bit, read compliment, write direction bit] * 64", COMMENT_COLOR);
               else if (cmd == 0xec)
                  log.statusWriteLN("// Conditional Search-ROM, FORMAT: ECh (command), [read bit, read compliment, write direction bit] * 64", COMMENT_COLOR);
               else
                  log.statusWriteLN("// Custom Search-ROM, FORMAT: " + cmd.ToString("X2") + "h (command), [read bit, read compliment, write direction bit] * 64", COMMENT_COLOR);

               // 1-Wire reset
               if (do_overdrive)
                  log.statusWrite("<OVR> ", TX_COLOR);
               else
                  log.statusWrite("<STD> ", TX_COLOR);
               log.statusWrite("R", TX_COLOR);

               reset_res = adapter.Reset();
               if ((reset_res != DalSemi.OneWire.Adapter.OWResetResult.RESET_PRESENCE) && (reset_res != DalSemi.OneWire.Adapter.OWResetResult.RESET_ALARM))
               {
                  // reset the search and return false if reset failed
                  LastDiscrepancy = 0;
                  LastDeviceFlag = false;
                  LastFamilyDiscrepancy = 0;
                  return (false);
               }
               log.statusWrite("P ", RX_COLOR);

               // cmd is sent as given, so custom search commands work; only F0h and ECh get their
               // own log line.
               adapter.PutByte(cmd);
               log.statusWrite(cmd.ToString("X2") + " ", TX_COLOR);
               log.statusWrite("", TX_COLOR);

               do
               {
                  // read a bit and its complement
                  id_bit = adapter.GetBit();
                  if (id_bit == true)
                     log.statusWrite("[1] ", RX_COLOR);
                  else
                     log.statusWrite("[0] ", RX_COLOR);
                  cmp_id_bit = adapter.GetBit();
                  if (cmp_id_bit == true)
                     log.statusWrite("[1] ", RX_COLOR);
                  else
                     log.statusWrite("[0] ", RX_COLOR);

                  // check for no devices on 1-wire
                  if ((id_bit == true) && (cmp_id_bit == true))
                     break;
                  else
                  {
                     // all devices coupled have 0 or 1
                     if (id_bit != cmp_id_bit)
                     {
                        if (id_bit == true)
                           search_direction = 1;
                        else
                           search_direction = 0;  // bit write value for search
                     }
                     else
                     {
                        // if this discrepancy is before the Last Discrepancy
                        // on a previous next then pick the same as last time
                        if (id_bit_number < LastDiscrepancy)
                        {
                           // Example: two devices first differ at bit 3. The first pass has
                           // LastDiscrepancy 0, picks 0 there and records last_zero 3. The next
                           // pass picks 1 at bit 3 because it equals LastDiscrepancy. With no
                           // other zero pick, it ends with LastDiscrepancy 0 and LastDeviceFlag
                           // true.
                           if ((ROM_NO[rom_byte_number] & rom_byte_mask) > 0)
                              search_direction = 1;
                           else
                              search_direction = 0;
                        }
                        else
                        {
                           // if equal to last pick 1, if not then pick 0
                           if (id_bit_number == LastDiscrepancy)
                              search_direction = 1;
                           else
                              search_direction = 0;
                        }
                        // if 0 was picked then record its position in LastZero
                        if (search_direction == 0)
                        {
                           // LastFamilyDiscrepancy tracks only zero picks in bits 1 to 8, the
                           // family byte.
                           last_zero = id_bit_number;

                           // check for Last discrepancy in family
                           if (last_zero < 9)
                              LastFamilyDiscrepancy = last_zero;
                        }
                     }

                     // set or clear the bit in the ROM byte rom_byte_number
                     // with mask rom_byte_mask
                     if (search_direction == 1)
                        ROM_NO[rom_byte_number] |= rom_byte_mask;
                     else
                        ROM_NO[rom_byte_number] &= (byte) ~rom_byte_mask;

                     // serial number search direction write bit
                     adapter.PutBit((search_direction == 1));

                     // increment the byte counter id_bit_number
                     // and shift the mask rom_byte_mask
                     log.statusWrite(search_direction.ToString() + " ", TX_COLOR);
                     id_bit_number++;
                     // rom_byte_mask is a byte, so shifting 80h left wraps to 0, which marks the
                     // end of a ROM byte.
                     rom_byte_mask <<= 1;

                     // if the mask is 0 then go to new SerialNum byte rom_byte_number
                     if (rom_byte_mask == 0)
                     {
                        log.statusWriteLN("// ROM BYTE #" + rom_byte_number.ToString() + " is " + ROM_NO[rom_byte_number].ToString("X2") + "h ", COMMENT_COLOR);
                        do_crc8(ROM_NO[rom_byte_number]);  // accumulate the CRC
                        rom_byte_number++;
                        rom_byte_mask = 1;
                     }
                  }
               }
               while (rom_byte_number < 8);
               // id_bit_number reaches 65 only if all 64 bits were processed without the both-ones
               // break.
               if ((id_bit_number >= 65) && (crc8 == 0))
               {
                  // search successful so set LastDiscrepancy,LastDeviceFlag,search_result
                  LastDiscrepancy = last_zero;
                  // check for last device
                  if (LastDiscrepancy == 0)
                     LastDeviceFlag = true;

                  log.statusWriteLN("// CRC8 is correct, last discrepancy at bit " + LastDiscrepancy.ToString() + ", Last device flag = " + LastDeviceFlag.ToString(), COMMENT_COLOR);
                  log.statusWriteLN("// Device found: " + ToHex(ROM_NO, 0, 8), COMMENT_COLOR);
                  // The same family test as in refreshDeviceList: bit 7 of byte 0 is masked off.
                  if ((ROM_NO[0] & 0x7F) == family_DS28E05)
                     log.statusWriteLN("// Device type: DS28E05", COMMENT_COLOR);
                  else
                     log.statusWriteLN("// Device type: NOT SUPPORTED", COMMENT_COLOR);
                  search_result = true;
               }
               else
               {
                  log.statusWrite("", COMMENT_COLOR);
                  log.statusWriteLN("// Search-ROM sequence did not find a device ", COMMENT_COLOR);
               }
            }
            else
               log.statusWriteLN("// End of Search ", COMMENT_COLOR);

            // if no device found then reset counters so next 'search' will be like a first
            if (!search_result || (ROM_NO[0] == 0))
            {
               // A ROM whose first byte is 00h is also treated as no device, with the same reset
               // of the search state.
               LastDiscrepancy = 0;
               LastDeviceFlag = false;
               LastFamilyDiscrepancy = 0;
               search_result = false;
            }

            return (search_result);
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            use_resume = false;
            log.statusWrite("", ERROR_COLOR);
            return (false);
         }
      }

      /// <summary>
      /// Runs the same family search as opening the adapter does. With no adapter open,
      /// refreshDeviceList logs the error and returns 0.
      /// </summary>
      private void refreshButton_Click(object sender, System.EventArgs e)
      {
         refreshDeviceList(family_DS28E05, 0, 0);
      }

      /// <summary>
      /// Match-ROM needs a ROM from the device list, so choosing it turns Search-ROM on. That
      /// raises checkSearchROM_CheckedChanged, which searches if an adapter is open.
      /// </summary>
      private void comboSelectMethod_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         if ((comboSelectMethod.SelectedIndex == 0) && (checkSearchROM.Checked == false))
         {
            checkSearchROM.Checked = true;
         }
      }

      /// <summary>
      /// Every change of the speed combo sets the adapter speed and logs the tag. This includes the
      /// changes made from code by the ROM buttons and on entering the Raw tab. Errors, such as
      /// those with no open adapter, are logged.
      /// </summary>
      private void comboSpeed_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         try
         {
            if (comboSpeed.SelectedIndex == 0)
            {
               log.statusWrite("<STD> ", TX_COLOR);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_REGULAR;
            }
            else
            {
               log.statusWrite("<OVR> ", TX_COLOR);
               adapter.Speed = DalSemi.OneWire.Adapter.OWSpeed.Speed_OVERDRIVE;
            }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      /// <summary>
      /// Reads one time slot; &lt;SP_ON&gt; follows if strong pullup was armed for the next bit.
      /// </summary>
      private void readBitButton_Click(object sender, System.EventArgs e)
      {
         try
         {
				bool rec_bit = adapter.GetBit();
            if (rec_bit)
               log.statusWrite("[1] ", RX_COLOR);
            else
               log.statusWrite("[0] ", RX_COLOR);
            if (afterbit)
            {
               log.statusWrite("<SP_ON> ", TX_COLOR);
               afterbit = false;
            }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      /// <summary>
      /// Arms strong pullup after the next bit, the bit counterpart of strongPullupButton_Click.
      /// afterbit is set only if the adapter accepts the request.
      /// </summary>
      private void strongPullupBitButton_Click(object sender, System.EventArgs e)
      {
         log.statusWrite("", COMMENT_COLOR);
         log.statusWriteLN("// Set power delivery after next bit", COMMENT_COLOR);
         try
         {
				adapter.StartPowerDelivery(DalSemi.OneWire.Adapter.OWPowerStart.STARTS_BIT_XFER);
				afterbit = true;
			}
			catch (Exception ex)
			{
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
			}
      }

      /// <summary>
      /// Search next: continues from the state the previous call left. After the last device it
      /// returns false, and the following click starts a new search.
      /// </summary>
      private void searchROMNextButton_Click(object sender, System.EventArgs e)
      {
         byte[] search_char = FromHex(searchCommandText.Text);
         if (search_char.Length < 1)
         {
            MessageBox.Show("WARNING, There must be a Search Command in the search command text box.\r\n"
               + "Typical choices are: F0 or EC.",
               "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }
         log.statusWrite("", COMMENT_COLOR);
         if (this.OWSearch(false, (comboSpeed.SelectedIndex == 1), search_char[0]))
         {
            textBoxROM.Text = ToHex(ROM_NO, 0, 8);
         }
      }

      private void deviceAddressList_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Clears both the raw text box and the log box.
      /// </summary>
      private void menuItem34_Click(object sender, System.EventArgs e)
      {
         oneWireIOTextBox.Clear();
         logTextBox.Clear();
      }

      /// <summary>
      /// Read ROM: a reset, 33h, then eight bytes read and CRC-checked. The ROM goes to textBoxROM
      /// even when the CRC fails; in that case the error is logged.
      /// </summary>
      private void button1_Click(object sender, System.EventArgs e)
      {
         byte[] rom = new Byte[8];
         try
         {
            log.statusWrite("", TX_COLOR);
            log.statusWrite("// Read ROM, FORMAT: 33h (command), read Registration Number (8 bytes)", COMMENT_COLOR);
            if (this.OWReset())
            {
               adapter.PutByte(0x33);
               log.statusWrite("33 ", TX_COLOR);

               crc8 = 0;
               for (int i=0; i < 8; ++i)
               {
                  rom[i] = (byte) adapter.GetByte();
                  log.statusWrite("[" + rom[i].ToString("X2") + "] ", RX_COLOR);
                  do_crc8(rom[i]);
               }

               textBoxROM.Text = ToHex(rom, 0, 8);
               if (crc8 == 0)
               {
                  log.statusWriteLN("// CRC8 in ROM verified ", COMMENT_COLOR);
               }
               else
               {
                  log.statusWriteLN("<< ERROR, CRC8 in ROM is invalid, more then one 1-Wire device may be present>> ", ERROR_COLOR);
               }
            }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      /// <summary>
      /// Resume: a reset and A5h at the current combo speed; nothing is sent without a presence
      /// pulse.
      /// </summary>
      private void button2_Click(object sender, System.EventArgs e)
      {
         try
         {
            log.statusWrite("", TX_COLOR);
            log.statusWrite("// Resume Command, FORMAT: A5h (command)", COMMENT_COLOR);
            if (this.OWReset())
            {
               adapter.PutByte(0xA5);
               log.statusWrite("A5 ", TX_COLOR);
            }
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      private void menuHelp_Click(object sender, System.EventArgs e)
      {
         MessageBox.Show("DS28E05 Eval Kit" + "\r\n" + "Version 1.0 (PRELIMINARY)",
            "DS28E05 Eval Kit");
      }

      private void OneWireIO_Load(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Fits the tab control and the groups to the window; for example, the 509x685 client area
      /// gives a 493x661 tab control. KeyGroup keeps its height and is moved to 16 pixels above the
      /// bottom of LogGroup.
      /// </summary>
      private void OneWireIO_Resize(object sender, System.EventArgs e)
      {
         tabControl.Size = new System.Drawing.Size(this.ClientSize.Width - 16, this.ClientSize.Height - 24);
         LogGroup.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 8, tabControl.ClientRectangle.Height - LogGroup.Top - 16);
         KeyGroup.Size = new System.Drawing.Size(LogGroup.ClientRectangle.Width - 16, KeyGroup.Size.Height);
         KeyGroup.Top = LogGroup.Size.Height - KeyGroup.Size.Height - 16;
         OptionsGroup.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 8, OptionsGroup.Size.Height);
         CommandsGroup.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 8, CommandsGroup.Size.Height);

         AdapterGroup.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 24, AdapterGroup.Size.Height);
         DeviceGroup.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 24, DeviceGroup.Size.Height);
         lowLevelBox.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 24, lowLevelBox.Size.Height);
         ROMGroup.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 24, ROMGroup.Size.Height);
         comboMemorySelector.Size = new System.Drawing.Size(tabControl.ClientRectangle.Width - 8, comboMemorySelector.Size.Height);
      }

      /// <summary>
      /// Shortens the selection to two characters from its start, one hex byte of the spaced text.
      /// </summary>
      private void textNewData_DoubleClick(object sender, System.EventArgs e)
      {
         textNewData.SelectionLength = 2;
      }

      private void bytesTextBox_DoubleClick(object sender, System.EventArgs e)
      {
      }

      /// <summary>
      /// Same two-character selection as for the new-data box, here on the ROM box.
      /// </summary>
      private void textBoxROM_DoubleClick(object sender, System.EventArgs e)
      {
         textBoxROM.SelectionLength = 2;
      }

      /// <summary>
      /// A click that selected three characters, a byte and its space, is cut back to the two hex
      /// digits.
      /// </summary>
      private void bytesTextBox_Click(object sender, System.EventArgs e)
      {
         if (bytesTextBox.SelectionLength == 3) 
         {
            bytesTextBox.SelectionLength = 2;
         }
      }

      private void portCombo_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Asks the adapter for its 7 V pulse immediately; any error is logged.
      /// </summary>
      private void button3_Click(object sender, System.EventArgs e)
      {
         log.statusWrite("", COMMENT_COLOR);
         log.statusWriteLN("// 7V Vcc Pulse", COMMENT_COLOR);
         try
         {
            adapter.Start7VPulse(DalSemi.OneWire.Adapter.OWPowerStart.STARTS_IMMEDIATE);
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      /// <summary>
      /// Calls the adapter's StartBreak, which is logged as a power-down of the 1-Wire.
      /// </summary>
      private void button4_Click(object sender, System.EventArgs e)
      {
         log.statusWrite("", COMMENT_COLOR);
         log.statusWriteLN("// Power down 1-Wire", COMMENT_COLOR);
         try
         {
            adapter.StartBreak();
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }

      private void comboBlock_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         CheckHiddenDataChanged();
      }

      private void Pg3InputBox_TextChanged(object sender, System.EventArgs e)
      {

      }

      private void CheckHiddenDataChanged()
      {

      }

      /// <summary>
      /// Lists the lengths that stay inside the block from the chosen start and selects the
      /// largest. For example, start index 1 in the 4-byte protection block lists 1 to 3 and
      /// selects 3, covering 71h-73h.
      /// </summary>
      private void comboAddress_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         comboLength.Items.Clear();
         for (int i = comboAddress.SelectedIndex, j = 1; i < length; i++, j++) 
         {
            comboLength.Items.Add(j.ToString());
         }
         comboLength.SelectedIndex = comboLength.Items.Count - 1;
      }

      private void comboSegment_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Sets the mode buttons to the current shadow setting of the chosen field. Indexes 0-6 read
      /// page n's nibble in byte 70h + n/2, the high nibble for odd n; for example, index 3 reads
      /// the high nibble of 71h. Index 7 reads the high nibble of 73h, where only open or write
      /// protect is offered, so EPROM mode is hidden.
      /// </summary>
      private void comboBlock_SelectedIndexChanged_1(object sender, System.EventArgs e)
      {
         int xaddress;
         byte prot;
         if (comboBlock.SelectedIndex == 7)
         {
            // page protect area
            radioButtonEPROMMode.Visible = false;
            if ((memimage[0x73] & 0xF0) == 0)  // check for open
               radioButtonOpen.Checked = true;
            else
               radioButtonWriteProtect.Checked = true;
         }
         else
         {
            radioButtonEPROMMode.Visible = true;
            // Integer division also maps index -1, set briefly by writeButton_Click, to 70h; -1
            // minus 0 is not 1, so the low nibble is used.
            xaddress = (comboBlock.SelectedIndex / 2) + 0x70;
            prot = memimage[xaddress];
            if ((comboBlock.SelectedIndex - ((xaddress - 0x70) * 2)) == 1)
               prot >>= 4;
            if ((prot & 0x0F) == 0)
               radioButtonOpen.Checked = true;
            else if ((prot & 0x0F) == DS28E05_Device.BLOCK_EPROM_PROTECT)
               radioButtonEPROMMode.Checked = true;
            else
               radioButtonWriteProtect.Checked = true;
         }
      }

      private void logTextBox_ModifiedChanged(object sender, System.EventArgs e)
      {

      }

      private void logTextBox_SelectionChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// Marks Write as the chosen command and shows either the protection panel or the data panel.
      /// Setting -1 and then 0 makes the selection change even if 0 was already chosen, so the
      /// prefill handler runs and reloads its values from memimage.
      /// </summary>
      private void writeButton_Click(object sender, System.EventArgs e)
      {
         readButton.FlatStyle = FlatStyle.Popup;
         writeButton.FlatStyle = FlatStyle.Standard;

         readButton.BackColor = SystemColors.Control;
         writeButton.BackColor = Color.Yellow;

         readPanel.Visible = false;
         panelWriteProtect.Visible = false;

         // setup UI for either write protect or data write
         if (comboMemorySelector.SelectedIndex == (int) Block_DS28E05.PageProtect)
         {
            comboBlock.SelectedIndex = -1;
            comboBlock.SelectedIndex = 0;

            panelWriteProtect.Visible = true;
         }
         else
         {
            comboWriteAddress.SelectedIndex = -1;
            comboWriteAddress.SelectedIndex = 0;

            writePanel.Visible = true;
         }

         executeButton.Visible = true;
      }

      /// <summary>
      /// Requires confirmation, then asks the adapter for an immediate program pulse; a false
      /// result is logged as an error.
      /// </summary>
      private void button5_Click(object sender, System.EventArgs e)
      {
         if (MessageBox.Show("WARNING, The following operation will put a 12V 512us pulse on the 1-Wire. Any non EPROM will be damaged!" + "\r\n"
            + "CANCEL to abort operation or OK to continue.",
            "DS28E05 Eval Kit", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
         {
            log.statusWriteLN("// Operation Aborted", COMMENT_COLOR);
            return;
         }

         log.statusWrite("", COMMENT_COLOR);
         log.statusWriteLN("// 12V 512us 1-Wire Pulse", COMMENT_COLOR);
         try
         {
            if (adapter.StartProgramPulse(DalSemi.OneWire.Adapter.OWPowerStart.STARTS_IMMEDIATE))
               log.statusWriteLN("// Complete", COMMENT_COLOR);
            else
               log.statusWrite("<< ERROR, pulse did not complete >>", ERROR_COLOR);
         }
         catch (Exception ex)
         {
            log.statusWrite("<<" + ex.Message + ">>", ERROR_COLOR);
            log.statusWrite("", ERROR_COLOR);
         }
      }


      /// <summary>
      /// Tries each listed port in order with selectedAdapterName and keeps the first one that
      /// opens. It selects that port in portCombo and refreshes the device list as OpenAdapterPort
      /// does. A port that throws is reported in the status fields and the loop moves on. If none
      /// opens, adapter stays null and a message says so.
      /// </summary>
      private void buttonAdapterSearch_Click(object sender, System.EventArgs e)
      {
         textAdapterOpen.Text = "";

         object selectedPort = portCombo.SelectedItem;

         this.Cursor = Cursors.WaitCursor;
         for (int i = 0; i < portCombo.Items.Count; ++i)
         {
            try
            {
               Status.Text = "Trying: " + portCombo.Items[i];
               textAdapterOpen.ForeColor = Color.Red;
               textAdapterOpen.Text = "Searching....";
               textAdapterOpen.Refresh();
               AdapterStatus.Text = "Adapter Search";

               portCombo.SelectedIndex = i;

               if (adapter != null)
               {
                  adapter.EndExclusive();
                  adapter.Dispose();
                  adapter = null;
               }
               adapter = DalSemi.OneWire.AccessProvider.GetAdapter(selectedAdapterName, (string) portCombo.Items[i]);

               textAdapterOpen.ForeColor = Color.Green;
               textAdapterOpen.Text = "Success";
               AdapterStatus.Text = adapter.ToString();
               Status.Text = "Normal";
               log.statusWriteLN("// Adapter: " + textAdapterPartNum.Text + ", Port: " + portCombo.Items[i], COMMENT_COLOR);


               //Refresh the device list if search rom
               if (checkSearchROM.Checked == true)
               {
                  refreshDeviceList(family_DS28E05, 0, 0);
               }
               this.Cursor = Cursors.Default;
               MessageBox.Show("DS9481R-3C7 found on " + portCombo.Items[i],
                  "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

               return;
            }
            catch (Exception exc)
            {
               textAdapterOpen.ForeColor = Color.Red;
               textAdapterOpen.Text = "Error: " + exc.Message;
               Status.Text = "ERROR: " + exc.Message;
               adapter = null;
            }
         }
         this.Cursor = Cursors.Default;
         MessageBox.Show("No DS9481R-3C7 found on the system.",
            "DS28E05 Eval Kit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

      private void radioButtonEPROMMode_CheckedChanged(object sender, System.EventArgs e)
      {

      }

      /// <summary>
      /// The order must match the comboMemorySelector items. Page0-Page6 and PageProtect (7) are
      /// also the page numbers that dev.write takes.
      /// </summary>
      private enum Block_DS28E05: int {Page0, Page1, Page2, Page3, Page4, Page5, Page6, PageProtect, ManufacturerID, Factory, ROMID};

      
   }

}
