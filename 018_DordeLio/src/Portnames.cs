/*
 * Looks up display names for serial ports through WMI and keeps a rotating set of notification
 * texts. Portnames takes port names and scans Win32_PnPEntity devices with one fixed class GUID,
 * raising OnReady with the given port name and the device's full name for each device whose name
 * contains that port in parentheses. NotifierMessages holds messages keyed by their text. Each Get
 * call joins all texts, counts each message down, drops expired ones and then recomputes the
 * highest priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DordeLio
{
    public class Portnames
    {
        private string[] ports;

        public Portnames(string[] Ports)
        {
            ports = Ports;
        }

        public delegate void ReadyEventHandler(string Portname, string PortnameUserFriendly);
        private ReadyEventHandler alp;

        public event ReadyEventHandler OnReady
        {
            // Locking serializes add and remove, so concurrent subscriptions do not lose handlers.
            add { lock (this) alp += value; }
            remove { lock (this) alp -= value; }
        }

        protected void raise_OnReady(string value0, string value1)
        {
            if (alp != null)
                alp(value0, value1);
        }

        public void Start_GetUserFriendly()
        {
            // Upper-cased copies make the match case-insensitive; once matched, a slot holds the
            // device name, so later devices no longer match that port.
            string[] s = new string[ports.Length];
            for(int i=0; i < ports.Length; i++)
                s[i]= ports[i].ToUpper();

            System.Management.ManagementObjectSearcher mos = new System.Management.ManagementObjectSearcher("Select * from Win32_PnPEntity");

            foreach (System.Management.ManagementObject mo in mos.Get())
            {
                if (mo["ClassGUID"] != null)
                {
                    if (mo["ClassGUID"].ToString().ToUpper() == "{4D36E978-E325-11CE-BFC1-08002BE10318}")
                    {
                        string str = mo["Name"].ToString().ToUpper();

                        for (int i = 0; i < s.Length; i++)
                        {
                            // Example: port "com3" becomes "COM3"; device "USB Serial Port (COM3)"
                            // contains "(COM3)", so OnReady receives ("com3", "USB Serial Port
                            // (COM3)").
                            if (str.Contains("(" + s[i] + ")"))
                            {
                                s[i] = mo["Name"].ToString();
                                // Handler exceptions are swallowed so one failing subscriber does
                                // not stop the scan.
                                try
                                {
                                    raise_OnReady(ports[i], s[i]);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public class NotifierMessage
    {
        /// <summary>
        /// Number of Get calls that include this message before it is removed; 1 means it is shown
        /// once.
        /// </summary>
        public uint Counter;
        public string Msg;
        public NotifierMessagePriority Priority;

        public NotifierMessage(uint counter, string msg, NotifierMessagePriority priority)
        {
            Counter = counter;
            Msg = msg;
            Priority = priority;
        }
    }

    public class NotifierMessages
    {
        private List<NotifierMessage> Messages;
        private NotifierMessagePriority MaximumPriority;

        public NotifierMessages()
        {
            Messages = new List<NotifierMessage>();
            MaximumPriority = NotifierMessagePriority.None;
        }

        public void Add(uint counter, string msg, NotifierMessagePriority priority)
        {
            NotifierMessage n;

            n = new NotifierMessage(counter, msg, priority);

            // A repeated text refreshes the existing entry's counter and priority instead of
            // adding a second one, and leaves MaximumPriority unchanged.
            for (int i = 0; i < Messages.Count; i++)
            {
                if (Messages[i].Msg == msg)
                {
                    Messages[i].Counter = counter;
                    Messages[i].Priority = priority;
                    
                    return;
                }
            }

            Messages.Add(n);

            if (priority > MaximumPriority)
                MaximumPriority = priority;
        }

        public string Get()
        {
            string s = null;
            bool b = false;
            int n = 0;

            // i advances only when nothing was removed, because RemoveAt shifts the next message
            // into slot i.
            for (int i = 0; i < Messages.Count; )
            {
                // Example: texts A, B, C give "[A] - [B] - [C]"; a single text gives plain "A"; an
                // empty list returns null.
                switch (n++)
                {
                    case 0:
                        s = Messages[i].Msg;
                        break;

                    case 1:
                        s = "[" + s + "] - [" + Messages[i].Msg + "]";
                        break;

                    default:
                        s = s + " - [" + Messages[i].Msg + "]";
                        break;
                }

                Messages[i].Counter--;
                if (Messages[i].Counter <= 0)
                {
                    Messages.RemoveAt(i);
                    b = true;
                }
                else
                    i++;
            }

            // The maximum is rebuilt only after a removal and falls back to None once the list is
            // empty.
            if (b)
            {
                MaximumPriority = NotifierMessagePriority.None;

                for (int i = 0; i < Messages.Count; i++)
                {
                    if (Messages[i].Priority > MaximumPriority)
                        MaximumPriority = Messages[i].Priority;
                }
            }

            return s;
        }

        public NotifierMessagePriority Priority
        {
            get { return MaximumPriority; }
        }
    }
}
