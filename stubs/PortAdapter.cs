// Stand-in for the 1-Wire adapter library's PortAdapter and the adapter hardware: it drives a
// simulated 1-Wire bus, a wired AND of the devices on it, one time slot a bit, least significant
// bit first. Power delivery, pulses and exclusive access change nothing on the simulated bus.
using System;

namespace DalSemi.OneWire.Adapter
{
    public enum OWSpeed { Speed_REGULAR, Speed_OVERDRIVE }

    public enum OWResetResult { RESET_NOPRESENCE, RESET_PRESENCE, RESET_ALARM }

    public enum OWPowerStart { STARTS_IMMEDIATE, STARTS_BIT_XFER, STARTS_BYTE_XFER }

    public class PortAdapter : IDisposable
    {
        private string name;
        private SimDevice[] devices;

        internal PortAdapter(string adapterName, SimDevice[] bus)
        {
            name = adapterName;
            devices = bus;
        }

        /// <summary>
        /// The devices answer at either speed.
        /// </summary>
        public OWSpeed Speed { get; set; }

        public OWResetResult Reset()
        {
            foreach (SimDevice d in devices)
                d.Reset();
            return devices.Length > 0 ? OWResetResult.RESET_PRESENCE : OWResetResult.RESET_NOPRESENCE;
        }

        /// <summary>
        /// One time slot: the bus reads 0 when the master or any device drives 0.
        /// </summary>
        private bool Slot(bool master)
        {
            bool line = master;
            foreach (SimDevice d in devices)
                line &= d.Drive;
            foreach (SimDevice d in devices)
                d.Sample(line);
            return line;
        }

        private int TouchByte(int data)
        {
            int read = 0;
            for (int i = 0; i < 8; i++)
                if (Slot(((data >> i) & 1) != 0))
                    read |= 1 << i;
            return read;
        }

        public void PutBit(bool bit)
        {
            Slot(bit);
        }

        public bool GetBit()
        {
            return Slot(true);
        }

        public void PutByte(int data)
        {
            TouchByte(data);
        }

        public int GetByte()
        {
            return TouchByte(0xFF);
        }

        /// <summary>
        /// Writes the block and puts what was read back into the same array.
        /// </summary>
        public void DataBlock(byte[] block, int offset, int length)
        {
            for (int i = offset; i < offset + length; i++)
                block[i] = (byte)TouchByte(block[i]);
        }

        public void StartPowerDelivery(OWPowerStart start) { }

        public void SetPowerNormal() { }

        public void Start7VPulse(OWPowerStart start) { }

        public void StartBreak() { }

        public bool StartProgramPulse(OWPowerStart start)
        {
            return true;
        }

        public void BeginExclusive(bool blocking) { }

        public void EndExclusive() { }

        public void Dispose() { }

        public override string ToString()
        {
            return name;
        }
    }
}
