/*
 * Identifies pyrometers from their model word and finds them on serial ports. DeviceInfo holds
 * what CTDeviceDecider reads and classifies the model word into a device type and a display name.
 * MinimalModelInfo decodes only the model word and temperature range of the 30-byte model block.
 * DeviceScanner makes one SerialPort per candidate name and probes every port in parallel through
 * CTDeviceDecider.GetDevice and the device's loadDeviceInfo. It collects the answering devices by
 * port name. Candidate names come from all system ports or from a WMI search for listed USB vendor
 * and product ids.
 */
using PyrometerCommunication.Com;
using PyrometerCommunication.CT;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading.Tasks;

namespace PyrometerCommunication.Devices
{
    public class DeviceInfo
    {
        /// <summary>
        /// Model word values. MD_LT and MD_1M are 0, so a bitwise test against them never matches.
        /// MD_3M (0x0600) covers the bits of both MD_G5 (0x0200) and MD_2M (0x0400).
        /// </summary>
        public const int MD_LT										= 0x0000;
        public const int MD_P7										= 0x0100;
        public const int MD_G5										= 0x0200;
        public const int MD_1M										= 0x0000;
        public const int MD_2M										= 0x0400;
        public const int MD_MT										= 0x0500;
        public const int MD_3M										= 0x0600;
        /// <summary>
        /// MD_RATIO is 0x1000 and MD_XM_2 is 2 × 0x1000 = 0x2000: two separate bits above the
        /// 0x0_00 family.
        /// </summary>
        public const int MD_RATIO									= 0x1000;
        public const int MD_XM_2                                    = 2 * 0x1000;

        /// <summary>
        /// Feature bits. The MF_ and MF1_ sets reuse the same low values (0x0001 is both MF_CTlaser
        /// and MF1_DynSlope), so each set must be tested against its own flag word.
        /// </summary>
        public const int MF_CTlaser									= 0x0001; // data for LT- laser distance
        public const int MF_largeHC									= 0x0002; // large head/core
        public const int MF_1ms_Steps								= 0x0004;
        public const int MF_10ms_Steps								= 0x0008;
        public const int MF_SlopeEpsAna								= 0x0010;
        public const int MF_PinHoldReset							= 0x0020;
        public const int MF_Relayboard								= 0x0040; // Supports Relayboard
        public const int MF_AlHyst							        = 0x0080; // alarm hysteresis (hid explicitly)
        public const int MF1_DynSlope                               = 0x0001;   // requires min/max and timebase values, supported by new POTD
        public const int MF1_5SETS									= 0x0002;
        public const int MF1_UncommittedValue						= 0x0004;   
        public const int MF1_IOPMLASER								= 0x0008;	// IOPM Laser supported

        public int FirmwareRevision { get; set; }
        public uint SerialNumber { get; set; }
        /// <summary>
        /// Must be set before DeviceType, GetTypeName or GetFullName is used, since they read
        /// ModelInfo.Modelword and throw NullReferenceException on null.
        /// </summary>
        public MinimalModelInfo ModelInfo { get; set; }
        public string[] ModelStrings { get; set; }
        
        /// <summary>
        /// Bits are tested in order, with the ratio bit first, so 0x1400 is CTRatio. Next, a word
        /// with 0x0400, a word with 0x0200 (through the MD_3M mask) or a word with 0x2000 is CTxM.
        /// Anything else, for example 0x0100 or 0, throws ArgumentException, which GetDevice turns
        /// into null.
        /// </summary>
        public DeviceType DeviceType
        {
            get
            {
                int mw = ModelInfo.Modelword;

                if ((mw & MD_RATIO) > 0)
                {
                    return Devices.DeviceType.CTRatio;
                }
                else if ((mw & MD_2M) > 0)
                {
                    return Devices.DeviceType.CTxM;
                }
                else if ((mw & MD_3M) > 0)
                {
                    return Devices.DeviceType.CTxM;
                }
                else if ((mw & MD_XM_2) > 0)
                {
                    return Devices.DeviceType.CTxM;
                }
                else
                {
                    throw new ArgumentException("Unknown DeviceType for ModelWord " + mw);
                }
            }
        }

        /// <summary>
        /// Joins the three strings only when exactly three are present; otherwise, null included,
        /// it returns the empty string.
        /// </summary>
        public string ModelString
        {
            get
            {
                if (ModelStrings != null && ModelStrings.Length == 3)
                {
                    return ModelStrings[0] + ModelStrings[1] + ModelStrings[2];
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The serial number in decimal; it also forms the second half of GetFullName.
        /// </summary>
        public string Name
        {
            get
            {
                return SerialNumber.ToString();
            }
        }

        /// <summary>
        /// Type name and serial number joined by an underscore, for example CTRatio_12345 for a
        /// ratio device with serial 12345.
        /// </summary>
        public String GetFullName()
        {
            return GetTypeName() + "_" + Name;
        }

        /// <summary>
        /// The test order decides the name. 0x0600 equals the full MD_3M mask and gives CT3M.
        /// 0x0400 or 0x0500 has only the 0x0400 bit of that mask and gives CT2M. A word with only
        /// 0x0200 reaches the last mask test and also gives CT3M. Words that match nothing fall
        /// through to DeviceType, which throws ArgumentException.
        /// </summary>
        public String GetTypeName()
        {
            int mw = ModelInfo.Modelword;

            if ((mw & MD_RATIO) > 0)
            {
                return "CTRatio";
            }
            else if ((mw & MD_XM_2) > 0)
            {
                return "CT4M";
            }
            else if ((mw & MD_3M) == MD_3M)
            {
                return "CT3M";
            }
            else if ((mw & MD_2M) > 0)
            {
                return "CT2M";
            }
            else if ((mw & MD_3M) > 0)
            {
                return "CT3M";
            }
            else
            {
                return DeviceType.ToString();
            }
        }
    }

    /// <summary>
    /// The model block fields needed to classify a device and show its temperature range.
    /// </summary>
    public class MinimalModelInfo
    {
        public int Modelword { get; set; }
        public double minTemp { get; set; }
        public double maxTemp { get; set; }

        /// <summary>
        /// Copies the three values from other in place; other must not be null.
        /// </summary>
        public void Copy(MinimalModelInfo other)
        {
            Modelword = other.Modelword;
            minTemp = other.minTemp;
            maxTemp = other.maxTemp;
        }

        /// <summary>
        /// The same converter as CTDeviceDecider.MinimalModelInfoConverter, built from the same two
        /// methods.
        /// </summary>
        public static readonly ByteConverter<MinimalModelInfo> MinimalModelInfoConverter
                                       = new ByteConverter<MinimalModelInfo>(BytesToModelInfo, MinimalModelInfoToBytes, "MinimalModelInfoConverter");

        /// <summary>
        /// Reads the model word at offset 0 and the temperatures at 10 and 12, the offsets
        /// RatioByteUtil.BytesToModelInfo uses, so both decoders read the same answer bytes.
        /// </summary>
        public static MinimalModelInfo BytesToModelInfo(byte[] bytes)
        {
            return new MinimalModelInfo()
            {
                Modelword    = ByteUtil.BytesToInt(bytes, 0),                
                minTemp      = ByteUtil.BytesToTemperature(bytes, 10),
                maxTemp      = ByteUtil.BytesToTemperature(bytes, 12)
            };
        }

        /// <summary>
        /// Writes the three values back at those offsets into a 30-byte buffer; all other bytes
        /// stay 0.
        /// </summary>
        public static byte[] MinimalModelInfoToBytes(MinimalModelInfo info)
        {            
            byte[] b = new byte[30];
            Array.Copy(ByteUtil.Int16ToBytes(info.Modelword), 0, b, 0, 2);                        
            Array.Copy(ByteUtil.TemperatureToBytes(info.minTemp), 0, b, 10, 2);
            Array.Copy(ByteUtil.TemperatureToBytes(info.maxTemp), 0, b, 12, 2);
            return b;
        }
    }

    /// <summary>
    /// Finds devices by probing candidate serial ports concurrently, each probe bounded by a
    /// per-port and a total wait.
    /// </summary>
    public class DeviceScanner
    {
        /// <summary>
        /// Every SerialPort starts at this rate; GetDevice then runs ComManager.FindBaudRate before
        /// any query.
        /// </summary>
        public const int DEFAULT_BAUDRATE = 115200;
        /// <summary>
        /// In milliseconds: the first bounds how long each wrapper waits for its probe, the second
        /// how long the scan waits for all wrappers.
        /// </summary>
        const int MAX_WAIT_TIME_PER_THREAD = 5000;
        const int MAX_WAIT_TIME_TOTAL = 20000;

        /// <summary>
        /// Returns the devices keyed by port name, or null when the wrappers do not all finish
        /// within MAX_WAIT_TIME_TOTAL. Ports without a recognised device are closed again; ports of
        /// found devices are not closed here.
        /// </summary>
        public static Dictionary<String, Device> ScanDevices(bool scanAllComports = false)
        {
            Dictionary<String, SerialPort> availableSerialPorts = AvailableSerialPorts(scanAllComports);
            List<Task> tasks = new List<Task>();
            Dictionary<String, Device> devices = new Dictionary<string, Device>();

            foreach (SerialPort serialPort in availableSerialPorts.Values)
            {
                // Created but not started; its wrapper below starts it, so the per-port wait
                // begins when the wrapper runs.
                Task task = new Task(() =>
                {
                    try
                    {
                        // The one-second pause counts against the 5000 ms the wrapper waits.
                        System.Threading.Thread.Sleep(1000);

                        try
                        {
                            if (!serialPort.IsOpen)
                            {
                                serialPort.Open();
                            }
                        }
                        catch (Exception)
                        {
                            // A port that cannot be opened is left as it is and skipped.
                            return;
                        }

                        // Null here covers a closed port, no baud rate, an unknown device type or
                        // any exception inside GetDevice.
                        Device device = PyrometerCommunication.CT.CTDeviceDecider.GetDevice(serialPort);

                        if (device == null)
                        {
                            serialPort.Close();
                            return;
                        }

                        // device found
                        // load full device info
                        bool b = device.loadDeviceInfo();

                        // A device whose full info fails to load is dropped, and its port is
                        // closed like that of an unrecognised one.
                        if (!b)
                        {
                            serialPort.Close();
                            return;
                        }

                        // Several tasks add to this Dictionary, so adds are serialized. A duplicate
                        // port name makes Add throw, and that exception is swallowed by the generic
                        // catch below.
                        lock (devices)
                        {
                            devices.Add(device.PortName, device);
                        }
                    }
                    catch (System.IO.IOException)
                    {
                        // Both handlers close the port, so a probe that fails after opening,
                        // including a duplicate-key Add, leaves it closed.
                        serialPort.Close();
                    }
                    catch (Exception)
                    {
                        serialPort.Close();
                    }
                }, TaskCreationOptions.LongRunning);


                tasks.Add(task);
            }

            // One wrapper per probe, filled in the same order as the probes.
            var arr = new Task[tasks.Count];
            var index = 0;
		
            foreach (var task in tasks)
            {
                Task task_ = new Task(() =>
                {
                    try
                    {
                        task.Start();
                        // Wait with a timeout only stops waiting: a probe still running after 5000
                        // ms keeps running and may still add a device later.
                        task.Wait(MAX_WAIT_TIME_PER_THREAD);
                    } catch (Exception)
                    {
                    }
                }, TaskCreationOptions.LongRunning);
                arr[index] = task_;
                arr[index].Start();
                index++;
            }

            try
            {
                // WaitAll covers the wrappers, not the probes, so true means every wrapper
                // finished even if a slow probe is still working.
                bool b = Task.WaitAll(arr, MAX_WAIT_TIME_TOTAL);

                if (!b)
                {
                    return null;
                }
            }
            catch (AggregateException)
            {
                return null;
            }

            // A probe that outlived its wrapper may still be adding, so the copy is taken under
            // the same lock the probes use.
            lock (devices)
            {
                return new Dictionary<String, Device>(devices);
            }
        }

        /// <summary>
        /// Maps each candidate port name to a new, unopened SerialPort at DEFAULT_BAUDRATE.
        /// </summary>
        static Dictionary<String, SerialPort> AvailableSerialPorts(bool scanAllComports = false)
        {
            Dictionary<String, SerialPort> availableSerialPorts = new Dictionary<string, SerialPort>();

            List<String> comPortNames;
            if (scanAllComports)
            {
                comPortNames = SerialPort.GetPortNames().ToList();
            }
            else
            {
                // Vendor and product id pairs compared against the VID_ and PID_ parts of WMI
                // device ids; a new USB adapter needs a row here.
                ushort[,] supportedVIDPID =
                {
                    {0x3235, 0x0001},
                    {0x10C4, 0x834E},
                };

                comPortNames = new List<string>();

                try
                {
                    for ( int i = 0; i < supportedVIDPID.GetLength(0); i++)
                    {
                        // Pairs are searched one after another and the results concatenated. A
                        // port matching two rows would appear twice, and the second Add below
                        // would throw ArgumentException.
                        comPortNames.AddRange(SearchComPort(supportedVIDPID[i, 0], supportedVIDPID[i, 1]));
                    }
                }
                catch (NotImplementedException)
                {
                    // Mono has no WMI query, so every serial port is scanned.
                    comPortNames = SerialPort.GetPortNames().ToList();
                }
            }
                
            foreach (String str in comPortNames)
            {
                // Only constructed here; ScanDevices opens the ports inside the probe tasks.
                SerialPort serialPort = new SerialPort(str, DEFAULT_BAUDRATE);
                availableSerialPorts.Add(str, serialPort);
            }

            return availableSerialPorts;
        }

        /// <summary>
        /// Runs the same probe sequence as the task body in ScanDevices for one port. It adds to
        /// devices without a lock and leaves the port open when an exception other than IOException
        /// occurs.
        /// </summary>
        private static void ScanPort(SerialPort serialPort, Dictionary<String, Device> devices)
        {
            try
            {
                System.Threading.Thread.Sleep(1000);

                try
                {
                    if (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                    }
                }
                catch (Exception)
                {
                    return;
                }

                Device device = PyrometerCommunication.CT.CTDeviceDecider.GetDevice(serialPort);

                if (device == null)
                {
                    serialPort.Close();
                    return;
                }

                // device found
                // load full device info
                bool b = device.loadDeviceInfo();

                if (!b)
                {
                    serialPort.Close();
                    return;
                }

                devices.Add(device.PortName, device);
            }
            catch (System.IO.IOException)
            {
                serialPort.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lists COM port names of WMI Win32_PnPEntity entries whose device id carries the given
        /// vendor and product id.
        /// </summary>
        private static List<String> SearchComPort(ushort VID, ushort PID)
        {
            // Find all of the serial devices having a specific VID and PID
            // Example: find all serial devices having VID = 0x1041 and PID = 0x8001

            List<String> ports = new List<String>();

            try
            {
                System.Management.ManagementObjectSearcher searcher =
                   new System.Management.ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_PnPEntity");

                // for each Win32_PnPEntity
                foreach (System.Management.ManagementObject port in searcher.Get())
                {
                    // Only entries whose caption contains "(COM" are treated as serial ports; all
                    // others are skipped.
                    if (port["Caption"] != null && port["Caption"].ToString().Contains("(COM"))
                    {
                        System.Management.ManagementObject dev = port;

                        // get the device name, for example: 'Prolific PL-2303 USB-to-Serial Comm Port (COM4)'
                        string cap = dev["Caption"].ToString();
                        int pos1 = cap.IndexOf("(COM");
                        // For a caption ending in "(COM4)", the substring after the parenthesis is
                        // "COM4)", and TrimEnd leaves "COM4".
                        string comPort = cap.Substring(pos1 + 1).TrimEnd(')');

                        // get the device id, for example: 'USB\VID_0557&PID_2008\5&2D993CEE&0&2'
                        string id = dev["deviceid"].ToString();
                        int pos2 = id.IndexOf("VID_");
                        int pos3 = id.IndexOf("PID_");
                        string vid = "";
                        string pid = "";
                        // Ids lacking VID_ or PID_ keep empty strings and cannot match. The four
                        // characters after each marker are taken as the hex id.
                        if (pos2 != -1 && pos3 != -1)
                        {
                            string sub_vid = id.Substring(pos2 + 4);
                            vid = sub_vid.Substring(0, 4);            // '0557' (VID)
                            string sub_pid = id.Substring(pos3 + 4);
                            pid = sub_pid.Substring(0, 4);            // '2008' (PID)                            
                        }

                        // ToString("X4") gives four upper-case hex digits, so 0x0ABC becomes
                        // "0ABC". The string comparison is case-sensitive, so an id written in
                        // lower-case hex would not match.
                        if ((vid == VID.ToString("X4")) && 
                            (pid == PID.ToString("X4")) )
                        {
                            ports.Add(comPort);
                        }
                    }
                }
            }
            catch (System.Management.ManagementException)
            {
                // A failed WMI query returns null rather than a partial list.
                return null;
            }

            return ports;
        }

        

        /// <summary>
        /// Walks HKLM\SYSTEM\CurrentControlSet\Enum for device keys whose names match ^VID_x.PID_y,
        /// case-insensitively; the dot matches any separator character. A port name is built from
        /// each instance's LocationInformation value.
        /// </summary>
        private static List<String> ComPortNames(String VID, String PID)
        {
            String pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
            System.Text.RegularExpressions.Regex _rx = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            List<String> comports = new List<String>();
            Microsoft.Win32.RegistryKey rk1 = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            foreach (String s3 in rk2.GetSubKeyNames())
            {
                Microsoft.Win32.RegistryKey rk3 = rk2.OpenSubKey(s3);
                foreach (String s in rk3.GetSubKeyNames())
                {
                    if (_rx.Match(s).Success)
                    {
                        Microsoft.Win32.RegistryKey rk4 = rk3.OpenSubKey(s);
                        foreach (String s2 in rk4.GetSubKeyNames())
                        {
                            Microsoft.Win32.RegistryKey rk5 = rk4.OpenSubKey(s2);
                            String location = (String)rk5.GetValue("LocationInformation");
                            if (!String.IsNullOrEmpty(location))
                            {
                                // Takes four characters after the first '#' and strips leading
                                // zeros, so "Port_#0004.Hub_#0001" yields "4". Without a '#',
                                // IndexOf returns -1 and the text is read from the start. Fewer
                                // than four characters there make Substring throw.
                                String comport = location.Substring(location.IndexOf('#') + 1, 4).TrimStart('0');
                                if (!String.IsNullOrEmpty(comport))
                                {
                                    // The argument is a string, so the numeric format is not
                                    // applied and "4" simply becomes "COM4".
                                    comports.Add(String.Format("COM{0:####}", comport));
                                }
                            }
                        }
                    }
                }
            }
            return comports;
        }

        /// <summary>
        /// Lists every Win32_USBHub instance with its DeviceID, PNPDeviceID and Description. The
        /// searcher is disposed right after Get, and the collection after the loop.
        /// </summary>
        private static List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            ManagementObjectCollection collection;
            using (var searcher = new ManagementObjectSearcher(@"Select * From Win32_USBHub"))
                collection = searcher.Get();

            foreach (var device in collection)
            {
                devices.Add(new USBDeviceInfo(
                (string)device.GetPropertyValue("DeviceID"),
                (string)device.GetPropertyValue("PNPDeviceID"),
                (string)device.GetPropertyValue("Description")
                ));
            }

            collection.Dispose();
            return devices;
        }
    }

    /// <summary>
    /// Holds the three WMI strings; they are set once in the constructor and are read-only from
    /// outside.
    /// </summary>
    class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description)
        {
            this.DeviceID = deviceID;
            this.PnpDeviceID = pnpDeviceID;
            this.Description = description;
        }
        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
    }
}
