// Stand-in for the 1-Wire adapter library's AccessProvider and the adapter hardware: it hands out a
// PortAdapter on a simulated 1-Wire bus holding the devices named in the environment variable
// ONEWIRE_BUS (64-bit ROM IDs in hex, family byte first, separated by commas).
using System;
using System.Collections.Generic;
using DalSemi.OneWire.Adapter;

namespace DalSemi.OneWire
{
    public class AccessProvider
    {
        private static string busSpec;
        private static SimDevice[] bus;

        /// <summary>
        /// The adapter answers on every serial port that the system lists. The devices keep their
        /// memory until ONEWIRE_BUS changes.
        /// </summary>
        public static PortAdapter GetAdapter(string adapterName, string portName)
        {
            if (Array.IndexOf(System.IO.Ports.SerialPort.GetPortNames(), portName) < 0)
                throw new System.IO.IOException("Port not found: " + portName);

            string spec = Environment.GetEnvironmentVariable("ONEWIRE_BUS") ?? "";
            if (bus == null || spec != busSpec)
            {
                List<SimDevice> devices = new List<SimDevice>();
                foreach (string id in spec.Split(','))
                {
                    string hex = id.Replace(" ", "");
                    if (hex.Length == 0)
                        continue;
                    byte[] rom = new byte[8];
                    for (int i = 0; i < 8; i++)
                        rom[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                    devices.Add(new SimDevice(rom));
                }
                bus = devices.ToArray();
                busSpec = spec;
            }
            return new PortAdapter(adapterName + " " + portName, bus);
        }
    }
}
