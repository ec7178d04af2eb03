using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;


namespace ADAMIPC
{
    /// <summary>
    /// Supportable modules: 7017, 7018, 7018Z, 7019. They all are capable
    /// to receive analog signal (i.e. 0-20 mA is says something).
    /// </summary>
    public class ADAM
    {
        public ADAMSettings settings;
        /// <summary>
        /// Array used to take into account all data, which was sent to area monitor.
        /// Index of array meets area index.
        /// </summary>
        public string[] curSignal;

        private ADAMPort adamPort;
        /// <summary>
        /// Array of commands, which are to be sent to ADAM controller.
        /// This array is sent to COM via adamPort.Write().
        /// </summary>
        private string[] cmdPool;
        private StringBuilder cmdMaker;
        public delegate void PublishOutputRange();
        public event PublishOutputRange OnOutputRangeKnown;

        private bool isReady;
        private DateTime lastActivityTime;
        private bool checksumActive;
        private bool alarmActive;

        private readonly Regex SIGNAL_COMMAND_REGEX;
        private readonly Regex SIGNAL_ANSWER_REGEX;
        private readonly Regex RANGE_ANSWER_REGEX;

        public ADAM(ADAMSettings new_settings)
        {
            // The settings are cloned so that later edits to the caller's copy, including its
            // scaling array, do not reach the running device.
            settings = (ADAMSettings)new_settings.Clone();
            cmdPool = new string[settings.scaling.Length];
            curSignal = new string[ADAMSettings.MAX_MODULE_COUNT * ADAMSettings.CHANNEL_COUNT];
            cmdMaker = new StringBuilder();

            SIGNAL_COMMAND_REGEX = new Regex(@"^#\d{2}C\d[\+-]\d{2}\.\d{3}([0-9A-F][0-9A-F])?\r$");
            SIGNAL_ANSWER_REGEX = new Regex(@"^!\d{2}([0-9A-F][0-9A-F])?$");
            RANGE_ANSWER_REGEX = new Regex(@"^!\d{2}C\d3[0-2]([0-9A-F][0-9A-F])?$");

            Clear();
        }

        private void AskAreaOutputRange()
        {
            if (!(cmdPool.Length == settings.scaling.Length))
                cmdPool = new string[settings.scaling.Length];

            for (int i = 0; i < settings.scaling.Length; i++)
            {
                // Cell i maps to module i / 4 + 1 and channel i % 4. For example, i = 9 gives
                // module 3, channel 1.
                int module_num = i / ADAMSettings.CHANNEL_COUNT + 1;
                int channel_num = i % ADAMSettings.CHANNEL_COUNT;

                cmdMaker.Length = 0;
                cmdMaker.AppendFormat("${0:00}8C{1:0}", module_num, channel_num);
                AppendChecksum();
                cmdMaker.Append('\r');
                cmdPool[i] = cmdMaker.ToString();
            }

            // Range queries are sent as important, so they are queued even when the queue is full.
            adamPort.Write(cmdPool, true);
        }

        // Each cell's not dark temperature converted to
        // corresponding control signal and sent to ADAM
        public void SendAreaTemperatures(float[] area_temperatures, ushort area_count)
        {
            // While the alarm is active, cycle data is not sent, so the alarm channel keeps its
            // alarm value.
            if (alarmActive)
                return;

            if (cmdPool.Length != area_count)
                cmdPool = new string[area_count];
            short module_num;
            short channel_num;
            float signal_value;

            for (int i = 0; i < area_count; i++)
            {
                module_num = (short)(i / ADAMSettings.CHANNEL_COUNT + 1); // +1, because module addresses are 1-based indexes,
                                                                          // i.e. real module addresses are from "$01" to "$era"
                channel_num = (short)(i % ADAMSettings.CHANNEL_COUNT);

                signal_value = ScaledSignalValue(area_temperatures[i],
                    settings.scaling[i]);
                cmdPool[i] = PreparePortCommand(module_num, channel_num,
                    signal_value);
            }
            // These are not important, so a whole cycle is dropped if the queue has no room for
            // it.
            adamPort.Write(cmdPool, false);
        }

        public string ChannelName(int area_num)
        {
            // Same mapping as the commands. For example, area 9 gives "M3C1".
            short module_num = (short)(area_num / ADAMSettings.CHANNEL_COUNT + 1);
            short channel_num = (short)(area_num % ADAMSettings.CHANNEL_COUNT);

            return String.Format("M{0}C{1}", module_num, channel_num);
        }

        /// <summary>
        /// Alarm() is used when detector signal is lost.
        /// Most channels are reset to 0 at that time, and one channel gets maximal signal,
        /// simulating alarm situation well.
        /// activate == false means that detector signal is present.
        /// </summary>
        public void Alarm(bool activate)
        {
            // Nothing is sent when the state is unchanged, when the alarm is disabled in settings,
            // or when the port is closed.
            if (alarmActive == activate || !settings.alarmSupport || !PortIsOpen())
                return;

            // The alarm uses the last channel of the last module, i.e. index (ModuleCount-1)*4+3,
            // the last scaling entry.
            int module_num = settings.ModuleCount;
            int channel_num = ADAMSettings.CHANNEL_COUNT - 1;
            // OutputRange can be set up outside of this class, so its boundaries receive
            // actuality only here, just before sending
            MeasureAreaScaling cur_scaling = settings.scaling[(module_num - 1) * ADAMSettings.CHANNEL_COUNT + channel_num];
            // Activating drives the channel to MaxSignal, and clearing it returns the channel to
            // MinSignal.
            float alarm_value = activate ? cur_scaling.MaxSignal : cur_scaling.MinSignal;

            string cmd = PreparePortCommand(module_num, channel_num, alarm_value);
            adamPort.Write(cmd, true);
            lastActivityTime = DateTime.Now;
            alarmActive = activate;
        }

        private string PreparePortCommand(int module_num, int channel_num,
            double signal_value)
        {
            // The value is truncated, not rounded, to three decimals. For example, 12.3456 becomes
            // "+12.345" and -3.5 becomes "-03.500".
            int sig_int_part = (int)Math.Abs(signal_value);
            int sig_real_part = (int)((Math.Abs(signal_value) - sig_int_part) * 1000);
            cmdMaker.Length = 0;
            // This builds the full command shape, e.g. "#01C2+12.345\r", with the checksum before
            // the '\r' when enabled. SIGNAL_COMMAND_REGEX checks this same shape when the answer
            // comes back.
            cmdMaker.AppendFormat("#{0:00}C{1}", module_num, channel_num);
            cmdMaker.Append((signal_value >= 0) ? '+' : '-');
            cmdMaker.AppendFormat("{0:00}.{1:000}", sig_int_part, sig_real_part);

            AppendChecksum();
            cmdMaker.Append('\r');
            return cmdMaker.ToString();
        }

        private void AppendChecksum()
        {
            if (!checksumActive)
                return;

            // The checksum is the sum of all characters so far, mod 256, written as two hex
            // digits. For "$018C0" the sum is 36+48+49+56+67+48 = 304, and 304 % 256 = 48 gives
            // "30". It must be appended before the '\r'.
            int result = 0;
            for (int i = 0; i < cmdMaker.Length; i++)
                result += cmdMaker[i];

            result %= 256;
            cmdMaker.Append(result.ToString("X2"));
        }

        /// <summary>
        /// Received answer from ADAM concides with just sent command (in
        /// contrast to signal sending command, which is sent every cycle).
        /// </summary>
        private void OnCOMPortAnswerReceived(string command, string answer)
        {
            lastActivityTime = DateTime.Now;

            if (SIGNAL_ANSWER_REGEX.IsMatch(answer))
            {
                if (!SIGNAL_COMMAND_REGEX.IsMatch(command))
                {
                    Restart();
                    return;
                }

                // Module and channel are read back from the sent command, because a signal answer
                // carries only the module address.
                int module_num = Convert.ToInt32(command.Substring(1, 2));
                int channel_num = Convert.ToInt32(command.Substring(4, 1));
                // The cell index is (module - 1) * CHANNEL_COUNT + channel. For example,
                // "#03C1..." gives (3-1)*4+1 = 9.
                int cell_index = (module_num - 1) * ADAMSettings.CHANNEL_COUNT + channel_num;
                int sig_begin = (command[5] == '+') ? 6 : 5;
                string signal = command.Substring(sig_begin, 12 - sig_begin).Replace('.', ',');
                curSignal[cell_index] = signal;
            }
            else if (RANGE_ANSWER_REGEX.IsMatch(answer))
            {
                int module_num = Convert.ToInt32(answer.Substring(1, 2));
                int channel_num = Convert.ToInt32(answer.Substring(4, 1));
                // The two digits "30".."32" after the channel are cast straight to OutputRange, so
                // the enum values must match these codes.
                int enum_num = Convert.ToInt32(answer.Substring(5, 2));
                int cell_index =
                    (module_num - 1) * ADAMSettings.CHANNEL_COUNT + channel_num;
                // Setting OutputRange also clamps MinSignal and MaxSignal into the range reported
                // by the module.
                settings.scaling[cell_index].OutputRange = (OutputRange)enum_num;

                // Readiness is declared when the answer for the last cell arrives. This relies on
                // range queries being answered in the order they were queued.
                if (cell_index == settings.scaling.Length - 1)
                {
                    isReady = true;
                    OnOutputRangeKnown();
                }
            }
            else Restart();
        }

        /// <summary>
        /// We have to call Restart() when exception raised from ADAMPort.
        /// </summary>
        public bool Restart()
        {
            return OpenPort();
        }

        /// <summary>
        /// After reopening, the alarm state is applied again, because the port was rebuilt and the
        /// commands sent before are gone.
        /// </summary>
        public bool Restart(bool alarm)
        {
            if (Restart())
            {
                if (settings.alarmSupport && alarmActive == alarm)
                    alarmActive = !alarm;
                Alarm(alarm);
                return true;
            }
            else return false;
        }

        // If setting of COM port failed, return false
        // Here we ask about actual control signal ranges
        public bool OpenPort()
        {
            Clear();
            lastActivityTime = DateTime.Now;

            if (!adamPort.Open())
                return false;

            AskAreaOutputRange();
            return true;
        }

        public bool PortIsOpen()
        {
            return adamPort.IsOpen();
        }

        public void ClosePort()
        {
            if (adamPort != null)
                adamPort.Close();
            isReady = false;
        }

        public bool IsReady
        {
            get { return isReady; }
        }

        public DateTime LastActivityTime
        {
            get { return lastActivityTime; }
        }

        public bool ChecksumActive
        {
            get { return checksumActive; }
            set { checksumActive = value; }
        }

        // If current_temperature is beyond min and max limits, min and
        // max control signal is returned relatively.
        // Otherwise, min to max signal range is scaled across
        // min to max temperature range, and result is returned
        private float ScaledSignalValue(float current_temperature,
            MeasureAreaScaling scaling)
        {
            if (current_temperature < scaling.MinTemperature)
                return scaling.MinSignal;
            if (current_temperature > scaling.MaxTemperature)
                return scaling.MaxSignal;

            // This is linear interpolation. With the default 0..100 degrees mapped to 0..10, 37.5
            // degrees gives 10*37.5/100 + 0 = 3.75. The constructor rejects min >= max, which
            // keeps the divisor non-zero.
            return (scaling.MaxSignal - scaling.MinSignal) *
                (current_temperature - scaling.MinTemperature) /
                (scaling.MaxTemperature - scaling.MinTemperature) +
                scaling.MinSignal;
        }

        private void Clear()
        {
            // A fresh ADAMPort is built from the current settings each time, so port name, baud
            // rate and queue size follow any changes.
            ClosePort();
            int all_channel_count = settings.moduleCount * ADAMSettings.CHANNEL_COUNT;
            adamPort = new ADAMPort(settings.portName, settings.baudRate,
                OnCOMPortAnswerReceived, all_channel_count);
        }
    }

    /// <summary>
    /// ADAMPort embodies COM port;
    /// it is used to send commands each cycle.
    /// </summary>
    class ADAMPort
    {
        private readonly int MAX_QUEUE_SIZE;
        private SerialPort comPort;
        private char[] portBinaryAnswer;
        private StringBuilder portTextAnswer;

        /// <summary>
        /// For sequential sending and handling answers.
        /// </summary>
        private Queue<string> cmdQueue;
        private PortAnswerDelegate portAnswer;
        private bool busy;
        private readonly object queueLock = new object();
        private int openCount;

        public ADAMPort(string port_name, int baud_rate,
            PortAnswerDelegate port_answer, int all_channel_count)
        {
            // For double precaution
            MAX_QUEUE_SIZE = all_channel_count * 2;

            comPort = new SerialPort(port_name, baud_rate);
            // The timeouts are 100 ms, so a silent device makes reads and writes fail fast and
            // leads to a restart.
            comPort.ReadTimeout = comPort.WriteTimeout = 100;
            comPort.DataReceived += new SerialDataReceivedEventHandler(OnCOMPortDataReceived);
            comPort.ErrorReceived += new SerialErrorReceivedEventHandler(OnCOMPortErrorReceived);

            cmdQueue = new Queue<string>();
            portBinaryAnswer = new char[32];
            portTextAnswer = new StringBuilder();

            portAnswer = port_answer;
        }

        public bool Open()
        {
            // Closing and emptying the queue first means a stale command can't be paired with
            // answers to new commands, and the answer buffer starts empty.
            Close(); // We should first stop the port to get only actual commands in cmdQueue
            cmdQueue.Clear();
            portTextAnswer.Length = 0;
            try
            {
                comPort.Open();
            }
            catch (Exception)
            {
                return false;
            }
            busy = false;
            // Mono's SerialPort raises no DataReceived: a thread watches the open port instead.
            if (Type.GetType("Mono.Runtime") != null)
                new Thread(WatchPort) { IsBackground = true }.Start(++openCount);
            return true;
        }

        private void WatchPort(object count)
        {
            try
            {
                while ((int)count == openCount && comPort.IsOpen)
                {
                    if (comPort.BytesToRead > 0)
                        OnCOMPortDataReceived(comPort, null);
                    else
                        Thread.Sleep(5);
                }
            }
            catch (Exception)
            { }
        }

        public bool IsOpen()
        {
            if (comPort == null)
                return false;
            return comPort.IsOpen;
        }

        public bool Restart()
        {
            return Open();
        }

        public void Close()
        {
            try
            {
                if (comPort.IsOpen)
                    comPort.Close();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// cmdPool is our queue of commands;
        /// some commands are sent immediately when positive variable
        /// "important" is present - this commands contain Alarm and
        /// Settings data.
        /// </summary>
        public bool Write(string cmd, bool important)
        {
            return Write(new string[] { cmd }, important);
        }

        public bool Write(string[] cmd_pool, bool important)
        {
            // Normal cycle data is dropped when the queue would exceed MAX_QUEUE_SIZE. Important
            // commands (alarm, range queries) are always queued, even beyond the limit.
            lock (queueLock)
            {
                if (!(cmdQueue.Count + cmd_pool.Length <= MAX_QUEUE_SIZE || important))
                    return false;

                foreach (string cmd in cmd_pool)
                    cmdQueue.Enqueue(cmd);

                // Only one command is on the wire at a time. While busy, new commands wait in the
                // queue and are sent from the answer handler in order.
                if (!busy)
                    WriteNow(cmdQueue.Peek());
                return true;
            }
        }

        private void WriteNow(string command)
        {
            busy = true;
            try
            {
                comPort.Write(command);
            }
            catch (Exception)
            {
                Restart();
            }
        }

        private void OnCOMPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
            // The buffer is cleared so that the first '\0' marks where this read ended. Characters
            // before it are new data for this event.
            Array.Clear(portBinaryAnswer, 0, portBinaryAnswer.Length);
            try
            {
                // Only what has arrived: Mono's Read waits for the whole count and then times out.
                sp.Read(portBinaryAnswer, 0, Math.Min(sp.BytesToRead, portBinaryAnswer.Length));
            }
            catch (Exception)
            {
                Restart();
                return;
            }

            bool any_char_present = false;
            for (int i = 0; i < portBinaryAnswer.Length; i++)
            {
                char ch = portBinaryAnswer[i];
                if (ch == '\x0')
                    break;

                // An answer may arrive over several events. Text gathers in portTextAnswer until a
                // '\r' ends it, and the '\r' itself is not stored.
                if (ch == '\r')
                    any_char_present = true;
                else
                    portTextAnswer.Append(ch);
            }

            if (!any_char_present)
                return;

            // The answer is passed along with the command at the head of the queue, so the head
            // must stay in place until the callback has run. Only then is it dequeued, and the
            // next command is sent.
            string command;
            lock (queueLock)
                command = cmdQueue.Peek();
            // The callback may wait for the UI thread, so it runs outside the lock.
            portAnswer(command, portTextAnswer.ToString());
            portTextAnswer.Length = 0;
            lock (queueLock)
            {
                cmdQueue.Dequeue();

                if (cmdQueue.Count > 0)
                    WriteNow(cmdQueue.Peek());
                else busy = false;
            }
        }

        private void OnCOMPortErrorReceived(object sender,
            SerialErrorReceivedEventArgs e)
        {
            Restart();
        }
    }

    /// <summary>
    /// MeasureAreaScaling is used to show which temperature diapasone
    /// corresponds to signal diapasone.
    /// </summary>
    public struct MeasureAreaScaling
    {
        public float minTemperature;
        public float maxTemperature;
        public float minSignal;
        public float maxSignal;

        private OutputRange outputRange;

        public MeasureAreaScaling(float min_temperature, float max_temperature, float min_signal,
            float max_signal, OutputRange output_range)
        {
            CheckValues(min_temperature, max_temperature, min_signal, max_signal,
                output_range);

            minTemperature = min_temperature;
            maxTemperature = max_temperature;
            minSignal = min_signal;
            maxSignal = max_signal;
            outputRange = output_range;
        }

        public static MeasureAreaScaling Default()
        {
            return new MeasureAreaScaling(0, 100, 0, 10, OutputRange.Plus0_20mA);
        }

        public float MinTemperature
        {
            get { return minTemperature; }
        }

        public float MaxTemperature
        {
            get { return maxTemperature; }
        }

        public float MinSignal
        {
            get { return minSignal; }
        }

        public float MaxSignal
        {
            get { return maxSignal; }
        }

        /// <summary>
        /// This property has to be settable because of the ADAM's
        /// way of import. We don't store it in files, and take actual
        /// range from ADAM on instrument's start.
        /// Every time OutputRange writinggoes,
        /// min\maxSignal boundaries are updated.
        /// If they are changed later, this is visible
        /// to opposing MonitorSettings window.
        /// </summary>
        [XmlIgnore]
        public OutputRange OutputRange
        {
            get { return outputRange; }
            set
            {
                outputRange = value;
                // Each bound is only tightened, never widened. For example, minSignal 0 with
                // Plus4_20mA becomes 4.
                minSignal = Math.Max(minSignal, LowerEmergencySignalBorder(outputRange));
                maxSignal = Math.Min(maxSignal, UpperEmergencySignalBorder(outputRange));
            }
        }

        public static int LowerEmergencyTemperatureBorder()
        {
            return -50;
        }

        public static int UpperEmergencyTemperatureBorder()
        {
            return 3000;
        }

        public static int LowerEmergencySignalBorder(OutputRange output_range)
        {
            switch (output_range)
            {
                case OutputRange.Plus0_20mA: return 0;
                case OutputRange.Plus4_20mA: return 4;
                case OutputRange.PlusMinus10V: return -10;
                // Unknown ranges get the widest bounds, -10 to 20.
                default: return -10;
            }
        }

        public static int UpperEmergencySignalBorder(OutputRange output_range)
        {
            switch (output_range)
            {
                case OutputRange.Plus0_20mA: return 20;
                case OutputRange.Plus4_20mA: return 20;
                case OutputRange.PlusMinus10V: return 10;
                default: return 20;
            }
        }

        private static void CheckValues(float min_temperature, float max_temperature, float min_signal,
            float max_signal, OutputRange output_range)
        {
            // Temperatures must lie in -50..3000. Signals must lie within the bounds of the given
            // output range.
            CheckEmergencyBorders(min_temperature, false, output_range);
            CheckEmergencyBorders(max_temperature, false, output_range);
            CheckEmergencyBorders(min_signal, true, output_range);
            CheckEmergencyBorders(max_signal, true, output_range);

            // Equal temperatures are rejected too, because they would make the scaling divide by
            // zero.
            if (min_temperature >= max_temperature)
                throw new ArgumentException(String.Format(
                    "Minimal temperature {0} can't be greater than maximal temperature {1}",
                    min_temperature, max_temperature));
        }

        private static void CheckEmergencyBorders(float value, bool signal, OutputRange output_range)
        {
            if (signal)
            {
                if (value < LowerEmergencySignalBorder(output_range) ||
                    value > UpperEmergencySignalBorder(output_range))
                    throw new ArgumentOutOfRangeException(string.Format(
                        "Signal value {0} is out of range.", value));
            }
            else
            {
                if (value < LowerEmergencyTemperatureBorder() ||
                    value > UpperEmergencyTemperatureBorder())
                    throw new ArgumentOutOfRangeException(string.Format(
                        "Temperature {0} is out of range.", value));
            }
        }
    }
    
    /// <summary>
    /// Every instance (monitor) has its own ADAMSettings;
    /// "default" instance is used when ADAMSettings is created for the
    /// first time or we can't load settings for the instance specified.
    /// CreateDefault() sets three settings unchangeable: instanceName,
    /// baudRate and portName. They are to be set from MonitorConfigurator
    /// program.
    /// </summary>
    public struct ADAMSettings : System.ICloneable
    {
        /// <summary>
        /// The value chosen above 15, because next power of 2,
        /// 16, starts from this chain of symbols: FF, 00, FF, [the rest].
        /// </summary>
        public const ushort MAX_MODULE_COUNT = 100;

        public const ushort CHANNEL_COUNT = 4;

        public string instanceName;

        public int moduleCount;
        public string portName;
        public int baudRate;
        public bool commonScaling;

        public bool alarmSupport;

        public MeasureAreaScaling[] scaling;

        public static ADAMSettings CreateDefault(string instance_name)
        {
            ADAMSettings adam_settings = new ADAMSettings();
            adam_settings.instanceName = instance_name;
            adam_settings.moduleCount = 2;
            adam_settings.portName = "COM1";
            adam_settings.baudRate = 9600;
            adam_settings.commonScaling = false;
            // Four channels per module, so the default 2 modules give 8 scalings.
            adam_settings.scaling = new MeasureAreaScaling[adam_settings.ModuleCount * 4];
            adam_settings.SetAllScalings(MeasureAreaScaling.Default());
            return adam_settings;
        }

        /// <summary>
        /// If file with needed instance wasn't found, default instance is
        /// loaded and recorded; default instance loading can't be failed -
        /// in the worse case default instance is created with CreateDefault().
        /// </summary>
        public static ADAMSettings LoadFromFile(string instance_name)
        {
            // A null or empty name matches an entry whose own name is null or empty. The first
            // match in the file wins.
            bool target_is_default = string.IsNullOrEmpty(instance_name);
            ADAMSettings[] existing = LoadAllInstancesFromFile();

            if (existing != null)
            {
                foreach (ADAMSettings item in existing)
                    if (item.instanceName == instance_name ||
                        (string.IsNullOrEmpty(item.instanceName) && target_is_default))
                        return item;
            }
            // If the file is missing or unreadable, or has no match, defaults are returned;
            // nothing is written here.
            return CreateDefault(instance_name);
        }

        public void SaveToFile(string instance_name)
        {
            // The whole file is rewritten. An existing entry with the same name is replaced, and
            // otherwise this one is appended.
            ADAMSettings[] settings_pool = LoadAllInstancesFromFile();

            if (settings_pool == null && File.Exists(FilePath()))
                throw new IOException("Settings file could not be read; it was not overwritten.");

            if (settings_pool != null)
            {
                bool exists = false;
                bool target_is_default = string.IsNullOrEmpty(instance_name);

                for (int i = 0; i < settings_pool.Length; i++)
                {
                    if (settings_pool[i].instanceName == instance_name ||
                        (string.IsNullOrEmpty(settings_pool[i].instanceName) && target_is_default))
                    {
                        exists = true;
                        settings_pool[i] = this;
                        break;
                    }
                }

                if (!exists)
                {
                    Array.Resize(ref settings_pool, settings_pool.Length + 1);
                    settings_pool[settings_pool.Length - 1] = this;
                }
            }
            else settings_pool = new ADAMSettings[] { this };

            string path = FilePath();
            StreamWriter file = new StreamWriter(path);
            XmlSerializer serializer = new XmlSerializer(settings_pool.GetType());
            serializer.Serialize(file, settings_pool);
            file.Close();
        }

        public void SetAllScalings(MeasureAreaScaling main_scaling)
        {
            for (int i = 0; i < scaling.Length; i++)
                scaling[i] = main_scaling;
        }

        public object Clone()
        {
            ADAMSettings adam_settings = this;
            // The scaling array is copied, because the struct copy alone would share it.
            adam_settings.scaling = (MeasureAreaScaling[])scaling.Clone();
            return adam_settings;
        }

        [XmlIgnore]
        public int ModuleCount
        {
            get { return moduleCount; }
            set
            {
                // Module addresses in area monitor are from "01" to "era"
                // We consider that 15 modules (it's 60 cells) is max...
                // ...but for future-proof let it be 100.
                if (moduleCount == value)
                    return;

                int module_count = value;
                if (module_count > MAX_MODULE_COUNT)
                    throw new ArgumentOutOfRangeException(String.Format(
                        "We don't support more than {0} ADAM modules simultaneosly.", MAX_MODULE_COUNT));

                // Existing scalings are kept up to the new length. Added cells get Default(), and
                // shrinking drops the tail entries.
                MeasureAreaScaling[] new_scaling = new MeasureAreaScaling[module_count * 4];
                int result_length = Math.Min(this.scaling.Length, new_scaling.Length);
                for (int i = 0; i < result_length; i++)
                    new_scaling[i] = scaling[i];
                for (int i = result_length; i < new_scaling.Length; i++)
                    new_scaling[i] = MeasureAreaScaling.Default();

                this.scaling = new_scaling;
                moduleCount = module_count;
            }
        }

        /// <summary>
        /// Last character check is for a whitespace case if parameter
        /// is the last one.
        /// </summary>
		public static string ParseCommandLineString(string CmdString, string KeyString)
		{
			// The key match ignores case. For example, "/path=C:\data" or "/Path=\"C:\my data\""
			// both match the key "Path".
			int KeyPos = CmdString.ToLower().IndexOf("/" + KeyString.ToLower() + "=");
			int Count = 0;
			int CmdLength = CmdString.Length;
			if ((CmdLength > 0) && (KeyPos >= 0)) {
				// This skips over "/", the key and "=". The value is read up to whitespace, or, if
				// it starts with a quote, up to the closing quote.
				KeyPos += KeyString.Length + 2; // To get index of the first value char

				if (CmdString[KeyPos + Count] != '\"') { // There are no spaces
					while ((KeyPos + Count < CmdLength) &&
						   (!char.IsWhiteSpace(CmdString, KeyPos + Count))) {
						Count++;
					}
				}
				else { // There are quotas and maybe spaces
					KeyPos++;
					while ((KeyPos + Count < CmdLength) && (CmdString[KeyPos + Count] != '\"')) {
						Count++;
					}
				}
				return CmdString.Substring(KeyPos, Count);
			}
			else return "";
		}

        public static ADAMSettings[] LoadAllInstancesFromFile()
        {
            try
            {
                string path = FilePath();
                StreamReader file = new StreamReader(path);
                XmlSerializer serializer = new XmlSerializer(typeof(ADAMSettings[]));
                ADAMSettings[] result = (ADAMSettings[])serializer.Deserialize(file);
                file.Close();
                return result;
            }
            catch (Exception)
            { return null; }
        }

        private static string FilePath()
        {
			string path = ParseCommandLineString(Environment.CommandLine, "Path");

			// Without a /Path= argument, the file goes to the user's application data folder under
			// "Imager".
			if (string.IsNullOrEmpty(path)) {
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
					"Imager");
			}

			path = Path.Combine(path, "ADAMIPC.xml");
			return path;
        }
    }
}
