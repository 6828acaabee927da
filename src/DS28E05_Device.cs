/*
 * Reads and writes a 1-Wire memory device through a PortAdapter, logging the bytes sent and
 * received to a LogIO status log. A read or write that is not a continuation first calls
 * DeviceSelect, which resets the bus and then addresses the device with Match ROM, Resume or Skip
 * ROM. It then sends the memory command and address with OWTransmitBlock and moves data with
 * OWReceiveBlock. write also checks the echoed data bytes, holds strong pull-up power for the
 * programming delay and checks a status byte. The use_resume and inOverdrive fields carry state
 * from one select to the next, so the order of calls changes which bytes go on the bus.
 */
using System;
using System.Threading;
using DalSemi.OneWire.Adapter;

namespace DS28E05_Evaluation_Program
{
    /// <summary>
    /// One instance wraps a single device, identified by the 8-byte ROM number copied in the
    /// constructor, and shares the caller's adapter and log.
    /// </summary>
    public class DS28E05_Device
    {
        #region --- Defines ---
        /// <summary>
        /// Milliseconds passed to msDelay while strong pull-up power is on during a write.
        /// </summary>
        private const byte EEPROM_WRITE_DELAY = 16;

        private const byte CMD_WRITE_MEMORY = 0x55;
        private const byte CMD_READ_MEMORY = 0xF0;

        public const byte BLOCK_WRITE_PROTECT = 0x0F;
        public const byte BLOCK_EPROM_PROTECT = 0x0A;

        private const byte ROM_CMD_SKIP = 0x3C;			// Overdrive Skip ROM Command
        private const byte ROM_CMD_RESUME = 0xA5;       // Overdrive Resume ROM Command

        /// <summary>
        /// select_method is compared with these, but DeviceSelect sends a ROM command only for
        /// SELECT_MATCH and SELECT_SKIP. Any other value gets just the reset.
        /// </summary>
        private const byte SELECT_SKIP = 0;
        private const byte SELECT_RESUME = 1;
        private const byte SELECT_MATCH = 2;
        private const byte SELECT_SEARCH = 4;
        private const byte SELECT_READROM = 5;

        private const byte DS28E05_FAMILY = 0x0D;
        private const byte DS28E05_PAGES = 7;
        #endregion

        #region --- Variables ---

        private PortAdapter adapter;			// Access to port device

        private bool attempt_ov = true;			// Attempt Overdrive Communication
        private bool attempt_resume = true;  // Attempt Using Resume ROM Command
        /// <summary>
        /// Starts true, so the first DeviceSelect resets at the adapter's current speed without the
        /// regular-speed 3Ch step. Only after a failed select clears it does the next select go
        /// through that switch.
        /// </summary>
        private bool inOverdrive = true;		// In Overdrive

        private LogIO log;						// Log Status

        private int TRUE = 1;
        private int FALSE = 0;

        private int MODE_NORMAL = 1;

        private int select_method;				// Exercise Skip, Resume, or Match ROM

        /// <summary>
        /// Set true after a full Match ROM. Cleared by Skip ROM, a failed select, an exception,
        /// Set_Error or an overdrive switch, so that the next select sends the full ROM number
        /// again.
        /// </summary>
        private bool use_resume;				// Use Resume on Next Select

        private byte[] ROM_NO;					// 64-Bit Net Address  1-byte family + 6-byte serial num + 1-byte CRC
        #endregion

        #region --- Constructors ---
        /// <summary>
        /// dev_ROM must hold at least 8 bytes or memcpy throws. The bytes are copied, so later
        /// changes to the caller's array do not affect addressing.
        /// </summary>
        public DS28E05_Device(PortAdapter dev_adapter, byte[] dev_ROM, LogIO logref)
        {
            adapter = dev_adapter;

            ROM_NO = new byte[8];
            memcpy(ROM_NO, 0, dev_ROM, 0, 8);

            log = logref;
        }
        #endregion

        #region --- Public ---

        /// <summary>
        /// useresume only permits Resume; it is actually sent only once a Match ROM has set
        /// use_resume.
        /// </summary>
        public void Set_Select(int select, bool useresume)
        {
            select_method = select;
            attempt_resume = useresume;
        }
        /// <summary>
        /// Clearing use_resume makes the next DeviceSelect send a full Match ROM instead of Resume.
        /// </summary>
        public void Set_Error(string error_msg)
        {
            log.statusWriteLN(error_msg, log.ERROR_COLOR);
            use_resume = false;
        }

        /// <summary>
        /// With contflag true, no reset or command is sent and len more bytes are clocked in,
        /// continuing the previous read. Returns false if the select fails or either block helper
        /// reports fewer bytes than asked, which happens when the adapter throws.
        /// </summary>
        public bool read(int addr, int len, byte[] rdbuf, bool contflag)
        {
            byte[] readcomm = new byte[5];

            if (!contflag)
            {
                if (!DeviceSelect())
                    return false;

                // Command frame of three bytes: read command, low address byte and a zero high
                // byte. An addr above 255 is truncated by the cast.
                readcomm[0] = CMD_READ_MEMORY;
                readcomm[1] = (byte)addr;
                readcomm[2] = 0x00;
                if (OWTransmitBlock(FALSE, readcomm, 0, 3) != 3)
                    return false;
            }

            if (OWReceiveBlock(rdbuf, 0, len) != len)
                return false;

            return true;
        }
        /// <summary>
        /// Programs one two-byte segment taken from wrbuf[0] and wrbuf[1]. With contflag true, the
        /// select and the three-byte command header are skipped and only the next two data bytes
        /// are sent.
        /// </summary>
        public bool write(int page, int segment, byte[] wrbuf, bool contflag)
        {
            byte[] wrcomm = new byte[256];

            byte crf;
            int i = 0;

            if (!contflag)
            {
                if (!DeviceSelect())
                    return false;

                wrcomm[i++] = CMD_WRITE_MEMORY;
                // Packs page into the upper nibble and segment into bits 1 to 3. For example, page
                // 2 and segment 3 give 0x20 | 0x06 = 0x26.
                wrcomm[i++] = (byte)((page << 4) | (segment << 1));
                wrcomm[i++] = 0xFF;
            }

            wrcomm[i++] = wrbuf[0];
            wrcomm[i++] = wrbuf[1];

            OWTransmitBlock(FALSE, wrcomm, 0, i);

            // Reuses wrcomm as the receive buffer; the two bytes read back must equal the data
            // just sent or the write is abandoned before power is applied.
            OWReceiveBlock(wrcomm, 0, 2);

            if (wrcomm[0] != wrbuf[0] || wrcomm[1] != wrbuf[1])
                return false;

            // Power delivery is armed before the 0xFF byte, so the pull-up holds the line for the
            // EEPROM_WRITE_DELAY sleep until OWLevel restores normal power.
            OWWriteBytePower(0xFF);
            msDelay(EEPROM_WRITE_DELAY);
            OWLevel(MODE_NORMAL);

            // The write succeeds only if this byte, read after power returns to normal, is 0xAA.
            crf = OWReadByte();

            if (crf != 0xAA)
                return false;

            return true;
        }
        #endregion

        #region --- Private ---

        public bool DeviceSelect()
        {
            try
            {
                OWResetResult resok;

                // After a failed select, the device is first switched back to overdrive with Skip
                // ROM at regular speed; this part always ends with inOverdrive true.
                if (!inOverdrive)
                {
                	log.statusWrite("// ___Device Select: ", log.COMMENT_COLOR);
                	log.statusWriteLN("Overdrive Skip-ROM, FORMAT: 3Ch (command), change to overdrive", log.COMMENT_COLOR);

                    log.statusWrite("<STD> R", log.TX_COLOR);

                    adapter.Speed = OWSpeed.Speed_REGULAR;
                    resok = adapter.Reset();

                    // RESET_ALARM is treated the same as a presence pulse, here and in the main
                    // reset below.
                    if (resok == OWResetResult.RESET_PRESENCE || resok == OWResetResult.RESET_ALARM)
                        log.statusWrite("P ", log.RX_COLOR);
				    else
				        log.statusWrite("N ", log.RX_COLOR);

				    adapter.PutByte(ROM_CMD_SKIP);
                    log.statusWrite("3C <OVR> ", log.TX_COLOR);
					adapter.Speed = OWSpeed.Speed_OVERDRIVE;

					log.statusWrite("", log.RX_COLOR);

					//Must use MATCH ROM or READ ROM command after switching to overdrive
					use_resume = false;

					inOverdrive = true;
                }

                log.statusWrite("// ___Device Select: ", log.COMMENT_COLOR);
                if (select_method == SELECT_MATCH)
                {
                    if (attempt_resume && use_resume)
                        log.statusWrite("Resume, FORMAT: A5h (command)", log.COMMENT_COLOR);
                    else
                        log.statusWrite("Match ROM, FORMAT: 55h (command), Registration Number (8 bytes)", log.COMMENT_COLOR);
                }
                else if (select_method == SELECT_SKIP)
                {
                    log.statusWrite("Skip-ROM, FORMAT: CCh (command)", log.COMMENT_COLOR);
                }
                log.statusWrite("", log.RX_COLOR);

                if (inOverdrive)
                    log.statusWrite("<OVR> ", log.TX_COLOR);
                else
                {
                    log.statusWrite("<STD> ", log.TX_COLOR);
                    adapter.Speed = OWSpeed.Speed_REGULAR;
                }
                log.statusWrite("R", log.TX_COLOR);
                // This reset runs at overdrive speed whenever the block above has run or
                // inOverdrive was already true.
                resok = adapter.Reset();

                if (resok == OWResetResult.RESET_PRESENCE || resok == OWResetResult.RESET_ALARM)
                {
                    log.statusWrite("P ", log.RX_COLOR);

                    if (select_method == SELECT_MATCH)
                    {
                        if (attempt_resume && use_resume)
                        {
                            adapter.PutByte(ROM_CMD_RESUME);
                            log.statusWrite("A5 ", log.TX_COLOR);
                            log.statusWrite("", log.TX_COLOR);
                        }
                        else
                        {
                            adapter.PutByte(0x55);
                            log.statusWrite("55 ", log.TX_COLOR);

                            adapter.DataBlock(ROM_NO, 0, 8);

                            log.statusWrite(ToHex(ROM_NO, 0, 8), log.TX_COLOR);
                            log.statusWrite("", log.RX_COLOR);

                            use_resume = true;
                        }
                    }
                    else if (select_method == SELECT_SKIP)
                    {
                        adapter.PutByte(0xCC);
                        log.statusWrite("CC ", log.TX_COLOR);
                        log.statusWrite("", log.RX_COLOR);

                        use_resume = false;
                    }

                    // Returns true on any presence, whether or not a ROM command was sent.
                    return true;
                }
                else
                {
                    log.statusWrite("N ", log.RX_COLOR);
                    log.statusWrite("", log.RX_COLOR);

                    // No presence at overdrive speed clears inOverdrive, so the next call retries
                    // via the regular-speed overdrive switch.
                    use_resume = false;

                    //Speed not supported
                    inOverdrive = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any adapter exception during select is logged and handled like a missing
                // presence pulse.
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);

                use_resume = false;

                //Speed not supported
                inOverdrive = false;

                log.statusWrite("", log.ERROR_COLOR);
                return false;
            }
        }
        /// <summary>
        /// tx_mac is not used. Exceptions are logged, not rethrown; the caller then sees 0 bytes
        /// sent.
        /// </summary>
        private int OWTransmitBlock(int tx_mac, byte[] tran_buf, int tran_offset, int tran_len)
        {
            try
            {
                adapter.DataBlock(tran_buf, tran_offset, tran_len);
            }
            catch (Exception e)
            {
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                log.statusWrite("", log.ERROR_COLOR);
                return 0;
            }
            // The bytes are logged only after DataBlock succeeds; a failed transfer logs just the
            // error text.
            log.statusWrite(ToHex(tran_buf, tran_offset, tran_len) + " ", log.TX_COLOR);

            return tran_len;
        }
        /// <summary>
        /// Each byte is preset to 0xFF so the block transfer sends all ones and the slave's replies
        /// overwrite them; on an exception the buffer keeps whatever was there and 0 bytes are
        /// returned.
        /// </summary>
        private int OWReceiveBlock(byte[] rx_buf, int rx_offset, int rx_len)
        {
            int i = 0;

            for (; i < rx_len; i++)
                rx_buf[i + rx_offset] = 0xFF;
            
            try
            {
                adapter.DataBlock(rx_buf, rx_offset, rx_len);
            }
            catch (Exception e)
            {
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                log.statusWrite("", log.ERROR_COLOR);
                return 0;
            }

            // Logging uses the buffer after DataBlock, so the values shown are the bytes read back
            // from the bus.
            i = 0;
            for (; i < rx_len; i++)
                log.statusWrite("[" + rx_buf[i + rx_offset].ToString("X2") + "] ", log.RX_COLOR);

            return rx_len;
        }
        /// <summary>
        /// Sleeps first and logs afterward, so the log line appears only once the delay has passed.
        /// </summary>
        private void msDelay(int delay)
        {
            Thread.Sleep(delay);
            log.statusWriteLN("// " + "Delay " + delay + "ms ", log.COMMENT_COLOR);
        }
        private void OWWriteBytePower(byte data)
        {
            // Arming with STARTS_BYTE_XFER makes the pull-up begin after the following PutByte
            // completes. If PutByte throws, the error is logged and the byte is still written to
            // the log as sent.
            adapter.StartPowerDelivery(OWPowerStart.STARTS_BYTE_XFER);

            try
            {
                adapter.PutByte(data);
            }
            catch (Exception e)
            {
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                log.statusWrite("", log.ERROR_COLOR);
            }
            log.statusWrite(data.ToString("X2") + " <SP_ON> ", log.TX_COLOR);
        }
        private void OWWriteByte(byte data)
        {
            try
            {
                adapter.PutByte(data);
            }
            catch (Exception e)
            {
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                log.statusWrite("", log.ERROR_COLOR);
            }
            log.statusWrite(data.ToString("X2") + " ", log.TX_COLOR);
        }
        private byte OWReadBytePower()
        {
            byte data = 0;

            try
            {
                adapter.StartPowerDelivery(OWPowerStart.STARTS_BYTE_XFER);
                data = (byte)adapter.GetByte();
            }
            catch (Exception e)
            {
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                log.statusWrite("", log.ERROR_COLOR);
            }
            log.statusWrite("[" + data.ToString("X2") + "] ", log.RX_COLOR);
            log.statusWrite("<SP_ON> ", log.TX_COLOR);

            return data;
        }
        /// <summary>
        /// Only MODE_NORMAL does anything; other levels leave the power state unchanged and log
        /// nothing.
        /// </summary>
        private void OWLevel(int level)
        {
            if (level == MODE_NORMAL)
            {
                try
                {
                    adapter.SetPowerNormal();
                }
                catch (Exception e)
                {
                    log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                    log.statusWrite("", log.ERROR_COLOR);
                }
                log.statusWrite(" <SP_OFF> ", log.TX_COLOR);
            }
        }
        /// <summary>
        /// On an adapter exception this returns 0 after logging, so callers cannot tell a failure
        /// from a real zero byte.
        /// </summary>
        private byte OWReadByte()
        {
            byte data = 0;

            try
            {
                data = (byte)adapter.GetByte();
            }
            catch (Exception e)
            {
                log.statusWrite("<<" + e.Message + ">>", log.ERROR_COLOR);
                log.statusWrite("", log.ERROR_COLOR);
            }
            log.statusWrite("[" + data.ToString("X2") + "] ", log.RX_COLOR);

            return data;
        }

		private void memset(byte[] toset, int set_offset, byte value, int num)
		{
			for (int i = 0; i < num; i++)
				toset[i + set_offset] = value;
		}
		private void memcpy(byte[] dest, int dest_offset, byte[] src, int src_offset, int num)
		{
			for (int i = 0; i < num; i++)
				dest[i + dest_offset] = src[i + src_offset];
		}
		/// <summary>
		/// Expects len of at least 1 and off inside buff, because the first byte is appended before
		/// the loop. For example, bytes 0x0D 0x01 give "0D 01".
		/// </summary>
		private static string ToHex(byte[] buff, int off, int len)
		{
			var sb = new System.Text.StringBuilder(buff.Length * 3);
			sb.Append(buff[off].ToString("X2"));
			for (int i = 1; i < len; i++)
			{
				sb.Append(" ");
				sb.Append(buff[off + i].ToString("X2"));
			}
			return sb.ToString();
		}
        #endregion
	}
}
