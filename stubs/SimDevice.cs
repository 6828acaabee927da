// Stand-in for the 1-Wire hardware: one simulated device on the bus. It answers the ROM commands;
// a device of family 0Dh (bit 7 ignored) is a DS28E05 with 128 bytes of memory and also answers
// Read Memory (F0h) and Write Memory (55h).
using System.Collections.Generic;

namespace DalSemi.OneWire.Adapter
{
    internal class SimDevice
    {
        private byte[] rom;
        private byte[] mem;
        private bool resume;            // last selected by a Match or a Search
        private IEnumerator<bool> run;  // what the device drives, one time slot a step
        private bool line;              // the bus level of the last slot
        private int data;               // the last byte read by Read()

        public SimDevice(byte[] id)
        {
            rom = id;
            if ((rom[0] & 0x7F) == 0x0D)
            {
                // 00h-6Fh pages 0-6, 70h-73h protection, 74h-77h, 78h-7Fh the ROM ID
                mem = new byte[128];
                for (int i = 0; i < 0x78; i++)
                    mem[i] = (byte)(i >= 0x70 && i < 0x74 ? 0x00 : 0xFF);
                rom.CopyTo(mem, 0x78);
            }
        }

        /// <summary>
        /// False while the device pulls the bus low in the current slot.
        /// </summary>
        public bool Drive
        {
            get { return run == null || run.Current; }
        }

        public void Sample(bool level)
        {
            line = level;
            if (run != null && !run.MoveNext())
                run = null;
        }

        public void Reset()
        {
            run = Run().GetEnumerator();
            run.MoveNext();
        }

        private IEnumerable<bool> Read()
        {
            data = 0;
            for (int i = 0; i < 8; i++)
            {
                yield return true;
                if (line)
                    data |= 1 << i;
            }
        }

        private IEnumerable<bool> Send(int value)
        {
            for (int i = 0; i < 8; i++)
                yield return ((value >> i) & 1) != 0;
        }

        private IEnumerable<bool> Run()
        {
            foreach (bool b in Read()) yield return b;
            switch (data)
            {
                case 0x33:  // Read ROM
                    foreach (byte r in rom)
                        foreach (bool b in Send(r)) yield return b;
                    break;
                case 0x55:  // Match ROM
                case 0x69:  // Overdrive Match ROM
                    resume = true;
                    foreach (byte r in rom)
                    {
                        foreach (bool b in Read()) yield return b;
                        resume &= data == r;
                    }
                    if (!resume)
                        yield break;
                    break;
                case 0xCC:  // Skip ROM
                case 0x3C:  // Overdrive Skip ROM
                    resume = false;
                    break;
                case 0xA5:  // Resume
                    if (!resume)
                        yield break;
                    break;
                case 0xF0:  // Search ROM
                    resume = false;
                    for (int i = 0; i < 64; i++)
                    {
                        bool bit = ((rom[i / 8] >> (i % 8)) & 1) != 0;
                        yield return bit;
                        yield return !bit;
                        yield return true;
                        if (line != bit)
                            yield break;
                    }
                    resume = true;
                    break;
                default:    // Conditional Search and the rest: silent until the next reset
                    yield break;
            }
            if (mem == null)
                yield break;

            foreach (bool b in Read()) yield return b;
            if (data == 0xF0)       // Read Memory: address low, high, then the bytes
            {
                foreach (bool b in Read()) yield return b;
                int address = data;
                foreach (bool b in Read()) yield return b;
                for (address |= data << 8; ; address++)
                    foreach (bool b in Send(address < 128 ? mem[address] : 0xFF)) yield return b;
            }
            else if (data == 0x55)  // Write Memory: segment address, FFh, two bytes, echo, program
            {
                foreach (bool b in Read()) yield return b;
                int address = data;
                foreach (bool b in Read()) yield return b;
                byte[] segment = new byte[2];
                for (int i = 0; i < 2; i++)
                {
                    foreach (bool b in Read()) yield return b;
                    segment[i] = (byte)data;
                }
                foreach (byte s in segment)
                    foreach (bool b in Send(s)) yield return b;
                foreach (bool b in Read()) yield return b;

                int mode = Protection(address);
                if (mode != 0 && mode != 0x0A)
                    yield break;
                for (int i = 0; i < 2; i++)
                    mem[address + i] = (byte)(mode == 0x0A ? mem[address + i] & segment[i] : segment[i]);
                foreach (bool b in Send(0xAA)) yield return b;
            }
        }

        /// <summary>
        /// The protection nibble that covers an address: 0 open, Ah EPROM mode, any other value
        /// write protected. Each of 70h-73h covers two pages, low nibble the even page; the high
        /// nibble of 73h covers the protection bytes themselves.
        /// </summary>
        private int Protection(int address)
        {
            if (address < 0x70)
                return (mem[0x70 + address / 32] >> (address / 16 % 2 * 4)) & 0x0F;
            if (address < 0x74)
                return mem[0x73] >> 4;
            return address < 0x76 ? 0 : 0x0F;
        }
    }
}
