/*
 * A dockable panel that paints the current GPS position, time, speed and course onto its own
 * surface. Callers push state through the NMEAString, Connected, LiveData and GPSData setters, and
 * each setter invalidates the panel so the Paint handler redraws from the stored fields. The Paint
 * handler picks one source: a "no device" message, fields parsed from a comma-separated NMEA
 * sentence, rational values from EXIF GPS tags, or a "no data" message. Rows are drawn through
 * DrawGPSString, which shares the xIndent column position across all rows and repaints. The public
 * rm resource manager is read for the message texts, so its owner must set it before those
 * branches paint.
 */
namespace DordeLio
{
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class ToolGPS : DockContent
    {
        private bool CheckFontSize;
        private Font privateFont;
        private SizeF FontSize;
        /// <summary>
        /// Records whether the panel was visible when HideExt ran, so ShowExt only brings back a
        /// panel that had been showing.
        /// </summary>
        private bool MustRestore;
        private string nmeaString;
        private bool connected;
        private bool livedata;
        private Brush brush;
        /// <summary>
        /// Larger font for values, 1.5 times the form font's line height, and also the basis of the
        /// row spacing in the Paint handler.
        /// </summary>
        private Font GPSFont;
        /// <summary>
        /// Left edge of the value column; DrawGPSString only ever widens it to the widest "key: "
        /// label measured so far and never resets it.
        /// </summary>
        private float xIndent;
        /// <summary>
        /// Holds EXIF GPS tags; used by the Paint handler only when nmeaString is empty.
        /// </summary>
        private GPSInfo gpsData;
        public ResourceManager rm;
        private Container components;

        /// <summary>
        /// The flag is set only after every step succeeds, so if any step throws, the finally block
        /// disposes the partly built form before the exception leaves the constructor.
        /// </summary>
        public ToolGPS()
        {
            bool flag = false;
            try
            {
                this.InitializeComponent();

                this.nmeaString = "";
                Color foreColor = base.ForeColor;
                this.brush = new SolidBrush(foreColor);
                this.GPSFont = new Font("Serif", (float)(this.Font.Height * 1.5f));
                this.xIndent = 0f;
                this.livedata = false;
                this.connected = false;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Must be paired with ShowExt: the visibility is captured before hiding, so a panel that
        /// was already hidden stays hidden when ShowExt runs later.
        /// </summary>
        public void HideExt()
        {
            this.MustRestore = base.Visible;
            base.Hide();
        }

        public void ShowExt()
        {
            if (this.MustRestore)
            {
                base.Show();
            }
        }

        /// <summary>
        /// A non-empty sentence takes priority over GPSData in the Paint handler; setting an empty
        /// string lets the EXIF data, if any, be shown again.
        /// </summary>
        public string NMEAString
        {
            get
            {
                return this.nmeaString;
            }
            set
            {
                this.nmeaString = value;
                base.Invalidate();
            }
        }

        public bool Connected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.connected;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.connected = value;
                base.Invalidate();
            }
        }

        public bool LiveData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.livedata;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.livedata = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Write-only: stores a new GPSInfo built from the value rather than the caller's
        /// reference, and null clears the EXIF display.
        /// </summary>
        public GPSInfo GPSData
        {
            set
            {
                GPSInfo info;
                if (value != null)
                {
                    info = new GPSInfo(value);
                }
                else
                {
                    info = null;
                }
                this.gpsData = info;
                base.Invalidate();
            }
        }

        /// <summary>
        /// With disposing true, the finally block makes sure the base form is disposed even if
        /// disposing the components throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            Container components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x11c, 0x106);
            base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            base.HideOnClose = true;
            base.Name = "ToolGPS";
            base.TabText = "GPS";
            this.Text = "GPS";
            this.Paint += new PaintEventHandler(this.ToolGPS_Paint);
            base.ResumeLayout(false);
        }

        private void ToolGPS_Paint(object sender, PaintEventArgs e)
        {
            IFDEntry entry;
            string[] strArray;
            float num;
            Graphics graphics = e.Graphics;
            // Equivalent to "not connected and live data expected": only that combination shows
            // the no-device message; any other combination falls through to the data display.
            if (!(this.connected || !this.livedata))
            {
                graphics.DrawString(this.rm.GetString("Str_NoGpsDevice"), this.Font, this.brush, 10f, 10f);
            }
            else
            {
                float gPSFont;
                double num2;
                float num3;
                float height;
                double num4;
                string str;
                string str2;
                string str3;
                char[] separator;
                // NMEA path: the raw sentence is printed in the small font at the top, then up to
                // six labelled rows follow, each one row height lower than the last.
                if (this.nmeaString.Length > 0)
                {
                    separator = new char[] { ',' };
                    strArray = this.nmeaString.Split(separator);
                    // Row height is the value font's line height plus two pixels of spacing.
                    height = this.GPSFont.Height + 2f;
                    graphics.DrawString(this.nmeaString, this.Font, this.brush, 0f, 0f);
                    // Needs at least 13 fields before any index up to 9 is read; a shorter
                    // sentence shows only the raw text line.
                    if (strArray.Length > 12)
                    {
                        string s;
                        string str5;
                        string str6;
                        string str7;
                        string str8;
                        string str9;
                        // Time field hhmmss: for example "123519" becomes "12:35:19"; fewer than
                        // six characters gives null, which DrawGPSString shows as "No data".
                        if (strArray[1].Length >= 6)
                        {
                            s = string.Format("{0}:{1}:{2}", strArray[1].Substring(0, 2), strArray[1].Substring(2, 2), strArray[1].Substring(4, 2));
                        }
                        else
                        {
                            s = null;
                        }
                        // The first row sits one row height down, below the raw sentence line.
                        gPSFont = height + 0f;
                        this.DrawGPSString(graphics, "UTC", s, gPSFont);
                        // Date field ddmmyy: for example "230394" becomes "23.03.94".
                        if (strArray[9].Length >= 6)
                        {
                            str5 = string.Format("{0}.{1}.{2}", strArray[9].Substring(0, 2), strArray[9].Substring(2, 2), strArray[9].Substring(4, 2));
                        }
                        else
                        {
                            str5 = null;
                        }
                        gPSFont = (float)(gPSFont + ((double)height));
                        this.DrawGPSString(graphics, "Date", str5, gPSFont);
                        // Latitude ddmm.mmmm with a one-letter hemisphere in field 4: "4807.0380"
                        // with "N" becomes "N48°07.0380'"; the first two characters are degrees
                        // and the rest minutes.
                        if ((strArray[3].Length >= 9) && (strArray[4].Length == 1))
                        {
                            str8 = string.Format("{0}{1}°{2}'", strArray[4], strArray[3].Substring(0, 2), strArray[3].Substring(2));
                        }
                        else
                        {
                            str8 = null;
                        }
                        gPSFont = (float)(gPSFont + ((double)height));
                        this.DrawGPSString(graphics, "Latitude", str8, gPSFont);
                        // Longitude uses three degree digits: "01131.0000" with "E" becomes
                        // "E011°31.0000'".
                        if ((strArray[5].Length >= 10) && (strArray[6].Length == 1))
                        {
                            str7 = string.Format("{0}{1}°{2}'", strArray[6], strArray[5].Substring(0, 3), strArray[5].Substring(3));
                        }
                        else
                        {
                            str7 = null;
                        }
                        gPSFont = (float)(gPSFont + ((double)height));
                        this.DrawGPSString(graphics, "Longitude", str7, gPSFont);
                        // Speed text is shown as is with a knots suffix, and only if it has at
                        // least four characters, so "5.5" shows "No data" while "22.4" shows
                        // "22.4kn".
                        if (strArray[7].Length >= 4)
                        {
                            str6 = string.Format("{0}kn", strArray[7]);
                        }
                        else
                        {
                            str6 = null;
                        }
                        gPSFont = (float)(gPSFont + ((double)height));
                        this.DrawGPSString(graphics, "Ground speed", str6, gPSFont);
                        // Course text likewise needs four or more characters and gets a degree
                        // sign appended.
                        if (strArray[8].Length >= 4)
                        {
                            str9 = string.Format("{0}°", strArray[8]);
                        }
                        else
                        {
                            str9 = null;
                        }
                        this.DrawGPSString(graphics, "Ground course", str9, (float)(gPSFont + ((double)height)));
                    }
                }
                else if (this.gpsData != null)
                {
                    // EXIF path: rows are drawn in the order the tags appear in the list, and a
                    // tag that is absent simply produces no row.
                    graphics.DrawString("Exif:", this.Font, this.brush, 0f, 0f);
                    List<IFDEntry> gPSData = this.gpsData.GPSData;
                    num3 = this.GPSFont.Height + 2f;
                    num = 0f;
                    // The hemisphere references are kept between iterations, so a reference tag
                    // only shows up in a coordinate if it comes before that coordinate tag in the
                    // list.
                    str3 = str2 = str = "";
                    using (List<IFDEntry>.Enumerator enumerator = gPSData.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            entry = enumerator.Current;
                            // Subtracting one maps EXIF GPS tag numbers onto the cases: tag 1
                            // latitude reference, 2 latitude, 3 longitude reference, 4 longitude,
                            // 7 time stamp, 13 speed, 15 track and 29 date stamp; any other tag is
                            // skipped.
                            switch (entry.TagID - 1)
                            {
                                case 0:
                                    {
                                        str = Encoding.UTF8.GetString(entry.data[0]);
                                        continue;
                                    }
                                // Each data element holds a rational as two 32-bit integers,
                                // numerator at offset 0 and denominator at offset 4; elements 0, 1
                                // and 2 are degrees, minutes and seconds.
                                case 1:
                                    {
                                        int num5 = BitConverter.ToInt32(entry.data[0], 0);
                                        num2 = ((double)num5) / ((double)BitConverter.ToInt32(entry.data[0], 4));
                                        int num6 = BitConverter.ToInt32(entry.data[2], 0);
                                        // Seconds are turned into a fraction of a minute and added
                                        // to the minutes, so degrees 48/1, minutes 30/1 and
                                        // seconds 1800/100 show as "N48°30.3'".
                                        double num7 = (((double)num6) / ((double)BitConverter.ToInt32(entry.data[2], 4))) / 60.0;
                                        int num8 = BitConverter.ToInt32(entry.data[1], 0);
                                        num4 = (((double)num8) / ((double)BitConverter.ToInt32(entry.data[1], 4))) + num7;
                                        // The row position advances before drawing, so the first
                                        // EXIF row lands one row height below the "Exif:" caption.
                                        num = (float)(num + ((double)num3));
                                        this.DrawGPSString(graphics, "Latitude", string.Format("{0:0}{1:0}°{2:0.####}'", str, num2, num4), num);
                                        continue;
                                    }
                                case 2:
                                    {
                                        str2 = Encoding.UTF8.GetString(entry.data[0]);
                                        continue;
                                    }
                                // Longitude is computed the same way as latitude, using the
                                // longitude reference read under case 2.
                                case 3:
                                    {
                                        int num9 = BitConverter.ToInt32(entry.data[0], 0);
                                        num2 = ((double)num9) / ((double)BitConverter.ToInt32(entry.data[0], 4));
                                        int num10 = BitConverter.ToInt32(entry.data[2], 0);
                                        double num11 = (((double)num10) / ((double)BitConverter.ToInt32(entry.data[2], 4))) / 60.0;
                                        int num12 = BitConverter.ToInt32(entry.data[1], 0);
                                        num4 = (((double)num12) / ((double)BitConverter.ToInt32(entry.data[1], 4))) + num11;
                                        num = (float)(num + ((double)num3));
                                        this.DrawGPSString(graphics, "Longitude", string.Format("{0}{1:0}°{2:0.####}'", str2, num2, num4), num);
                                        continue;
                                    }
                                case 4:
                                    {
                                        continue;
                                    }
                                case 5:
                                    {
                                        continue;
                                    }
                                // Time stamp: hours, minutes and seconds are unsigned rationals
                                // shown with no decimals, so 9/1, 5/1 and 30/1 print as "9:5:30"
                                // with no zero padding.
                                case 6:
                                    {
                                        uint num13 = BitConverter.ToUInt32(entry.data[0], 0);
                                        num2 = ((double)num13) / ((double)BitConverter.ToUInt32(entry.data[0], 4));
                                        uint num14 = BitConverter.ToUInt32(entry.data[1], 0);
                                        num4 = ((double)num14) / ((double)BitConverter.ToUInt32(entry.data[1], 4));
                                        uint num15 = BitConverter.ToUInt32(entry.data[2], 0);
                                        double num16 = ((double)num15) / ((double)BitConverter.ToUInt32(entry.data[2], 4));
                                        num = (float)(num + ((double)num3));
                                        this.DrawGPSString(graphics, "UTC", string.Format("{0:0}:{1:0}:{2:0}", num2, num4, num16), num);
                                        continue;
                                    }
                                case 7:
                                    {
                                        continue;
                                    }
                                case 8:
                                    {
                                        continue;
                                    }
                                case 9:
                                    {
                                        continue;
                                    }
                                case 10:
                                    {
                                        continue;
                                    }
                                case 11:
                                    {
                                        continue;
                                    }
                                // Speed is a single unsigned rational shown with up to three
                                // decimals and a knots suffix.
                                case 12:
                                    {
                                        uint num17 = BitConverter.ToUInt32(entry.data[0], 0);
                                        num2 = ((double)num17) / ((double)BitConverter.ToUInt32(entry.data[0], 4));
                                        num = (float)(num + ((double)num3));
                                        this.DrawGPSString(graphics, "Ground speed", string.Format("{0:0.###}kn", num2), num);
                                        continue;
                                    }
                                case 13:
                                    {
                                        continue;
                                    }
                                // Track is a single unsigned rational shown with up to two
                                // decimals and a degree sign.
                                case 14:
                                    {
                                        uint num18 = BitConverter.ToUInt32(entry.data[0], 0);
                                        num2 = ((double)num18) / ((double)BitConverter.ToUInt32(entry.data[0], 4));
                                        num = (float)(num + ((double)num3));
                                        this.DrawGPSString(graphics, "Ground course", string.Format("{0:0.##}°", num2), num);
                                        continue;
                                    }
                                case 15:
                                    {
                                        continue;
                                    }
                                case 0x10:
                                    {
                                        continue;
                                    }
                                case 0x11:
                                    {
                                        continue;
                                    }
                                case 0x12:
                                    {
                                        continue;
                                    }
                                case 0x13:
                                    {
                                        continue;
                                    }
                                case 20:
                                    {
                                        continue;
                                    }
                                case 0x15:
                                    {
                                        continue;
                                    }
                                case 0x16:
                                    {
                                        continue;
                                    }
                                case 0x17:
                                    {
                                        continue;
                                    }
                                case 0x18:
                                    {
                                        continue;
                                    }
                                case 0x19:
                                    {
                                        continue;
                                    }
                                case 0x1a:
                                    {
                                        continue;
                                    }
                                case 0x1b:
                                    {
                                        continue;
                                    }
                                // Date stamp: every data element is decoded as UTF-8 and the
                                // pieces are joined into one string before it is drawn.
                                case 0x1c:
                                    {
                                        str3 = "";
                                        using (List<byte[]>.Enumerator enumerator2 = entry.data.GetEnumerator())
                                        {
                                            while (enumerator2.MoveNext())
                                            {
                                                byte[] bytes = enumerator2.Current;
                                                str3 = str3 + Encoding.UTF8.GetString(bytes);
                                            }
                                        }
                                        num = (float)(num + ((double)num3));
                                        this.DrawGPSString(graphics, "Date", string.Format("{0}", str3), num);
                                        continue;
                                    }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the panel is connected or no live data is expected, but neither
                    // a sentence nor EXIF data is present.
                    graphics.DrawString(this.rm.GetString("Str_NoGpsData"), this.Font, this.brush, 10f, 10f);
                }
            }
        }

        /// <summary>
        /// Draws one "key: value" row at y, widening the shared value column first so that values
        /// line up with later and longer labels.
        /// </summary>
        private void DrawGPSString(Graphics g, string key, string value, float y)
        {
            float xIndent;
            // The label is drawn a quarter of the value font's height lower than the value, so the
            // smaller label text sits closer to the larger value text's baseline.
            float height = ((float)(this.GPSFont.Height * 0.25)) + y;
            key = key + ": ";
            int width = TextRenderer.MeasureText(key, this.Font).Width;
            float num4 = this.xIndent;
            float num5 = width;
            if (num4 > num5)
            {
                xIndent = this.xIndent;
            }
            else
            {
                xIndent = width;
            }
            // Since xIndent only grows, rows drawn before a longer label was first measured sit
            // further left than rows drawn after it.
            this.xIndent = xIndent;
            g.DrawString(key, this.Font, this.brush, 0f, height);
            // Null and empty values both produce "No data" in the small font at the label's height
            // instead of a value in the large font.
            if ((value == null) || (value.Length == 0))
            {
                g.DrawString("No data", this.Font, this.brush, this.xIndent, height);
            }
            else
            {
                g.DrawString(value, this.GPSFont, this.brush, this.xIndent, y);
            }
        }
    }
}
