using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using DordeLio.ConfigConf;

namespace DordeLio.FastSnapshotLoader
{
    /// <summary>
    /// Loads the newest snapshots (TemplatePrefix_*.jpg and *.tiff under TemplatePath) for the
    /// history tool in the background. It reports through CommandToMainForm: 10000 when it is
    /// ready, 1000 when ToolHistoryImages holds new images (the main window answers with Command
    /// 1001 once it has taken them over), 10002 when it has stopped (Command 10002).
    /// </summary>
    public class SnapshotLoader : IDisposable
    {
        public delegate void CommandReceiver(int CommandIndex, uint[] Commands, string Text);

        public class HistoryImage
        {
            public Image image;
            public string filename;
            public ToolHistory.FileType type;
            public int index;
            public ValueType startDateTime;

            public HistoryImage(Image _image, string _filename, ToolHistory.FileType _type, int _index)
            {
                image = _image;
                filename = _filename;
                type = _type;
                index = _index;
            }
        }

        public CommandReceiver CommandToMainForm;
        public HistoryImage[] ToolHistoryImages = new HistoryImage[0];
        public int HistoryImagescount;
        private Thread thread;
        // set while the main window has not yet taken over the last images
        private readonly ManualResetEvent taken = new ManualResetEvent(true);
        private volatile bool stop;

        public bool InstallCallback(CommandReceiver currentCommandReceiver)
        {
            CommandToMainForm = currentCommandReceiver;
            Send(10000, "SnapshotLoader ready");
            return true;
        }

        public int Command(int command, uint[] param, string text)
        {
            switch (command)
            {
                case 1001:
                    taken.Set();
                    break;
                case 10002:
                    stop = true;
                    taken.Set();
                    Send(10002, text);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Loads the HistoryCount newest snapshots (without the very last one with
        /// IgnoreLastSnapshot), each with its visible image when ShowVisible and the file holds
        /// one. Reversing the order is left to the history tool.
        /// </summary>
        public void OpenFilesforToolHístory(int HistoryCount, string TemplatePath, string TemplatePrefix, TSnapshotFiletype SnapshotFileType, bool IgnoreLastSnapshot, bool ShowVisible, bool ReverseOrder)
        {
            if (stop || HistoryCount <= 0 || TemplatePrefix == null || !Directory.Exists(TemplatePath))
                return;
            Thread t = new Thread(() => Load(HistoryCount, TemplatePath, TemplatePrefix, IgnoreLastSnapshot, ShowVisible));
            t.IsBackground = true;
            thread = t;
            t.Start();
        }

        public void Dispose()
        {
            stop = true;
            taken.Set();
        }

        private void Send(int command, string text)
        {
            CommandReceiver receiver = CommandToMainForm;
            if (receiver != null)
                receiver(command, new uint[1], text);
        }

        private void Load(int HistoryCount, string TemplatePath, string TemplatePrefix, bool IgnoreLastSnapshot, bool ShowVisible)
        {
            List<string> files = new List<string>();
            try
            {
                files.AddRange(Directory.GetFiles(TemplatePath, TemplatePrefix + "_*.jpg", SearchOption.AllDirectories));
                files.AddRange(Directory.GetFiles(TemplatePath, TemplatePrefix + "_*.tiff", SearchOption.AllDirectories));
            }
            catch (Exception)
            {
                return;
            }
            // the template names carry date and time, so the name order is the time order
            files.Sort((a, b) => string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)));
            int maxIdx = files.Count - 1;
            if (IgnoreLastSnapshot)
                maxIdx--;
            List<HistoryImage> images = new List<HistoryImage>();
            for (int i = 0; i < HistoryCount && maxIdx >= 0 && !stop; i++, maxIdx--)
            {
                string filename = files[maxIdx];
                try
                {
                    ValueType start = null;
                    if (filename.EndsWith("tiff"))
                        using (Snapshot sn = new Snapshot(filename, null, true))
                            start = sn.StartDateTime;
                    using (Bitmap image = new Bitmap(filename))
                    {
                        HistoryImage ir = new HistoryImage(new Bitmap(image), filename, ToolHistory.FileType.IRonly, i);
                        ir.startDateTime = start;
                        images.Add(ir);
                        if (ShowVisible && image.FrameDimensionsList.Length > 0)
                        {
                            FrameDimension dimension = new FrameDimension(image.FrameDimensionsList[0]);
                            if (image.GetFrameCount(dimension) > 2)
                            {
                                ir.type = ToolHistory.FileType.IRwithVis;
                                image.SelectActiveFrame(dimension, 2);
                                HistoryImage vis = new HistoryImage(new Bitmap(image), filename, ToolHistory.FileType.Vis, i);
                                vis.startDateTime = start;
                                images.Add(vis);
                            }
                        }
                    }
                }
                catch (Exception e1)
                {
                    Console.WriteLine(e1.ToString());
                }
            }
            // the main window copies the array on 1000 and answers 1001
            taken.WaitOne();
            if (stop)
                return;
            taken.Reset();
            ToolHistoryImages = images.ToArray();
            HistoryImagescount = ToolHistoryImages.Length;
            Send(1000, "");
        }
    }
}
