using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace DordeLio.Merger
{
	public partial class TDordeLioMerger
	{
		/// <summary>
		/// Builds one merged frame from the source rings: each imager's frame is placed at its
		/// location with its ValuesOffset added; where imagers overlap the pixel is mixed (MixEdges)
		/// or taken from the master. The overlap differences feed the offset adjustment, and the
		/// finished frame is queued for BGWorkerComm.
		/// </summary>
		unsafe protected void BGWorkerBuild_DoWork(object sender, DoWorkEventArgs e)
		{
			// Cleared in finally on every exit, early returns included.
			this.IsProcessing = true;
			try
			{
				MergerData data = this.Data;
				MergedImager[] imagers = data.Imagers;
				int count = this.ICount;
				// The output ring has 10 slots. With the writer 10 ahead of the reader, no frame
				// is built, so unread frames are not overwritten.
				if ((imagers == null) || (count == 0) || (data.FrWriteP - data.FrReadP >= 10))
				{
					return;
				}
				// Every imager must have a frame waiting; with hardware sync they must also carry
				// the same synchronized counter, so older frames are dropped until they do.
				uint target = 0;
				for (int i = 0; i < count; i++)
				{
					MergedImager img = imagers[i];
					if (img.QueueSize <= 0)
					{
						return;
					}
					if (img.Data.HardwareFrameSync == MergerHardwareFrameSync.Disabled)
					{
						// Unsynchronised imagers jump to their newest frame and skip older ones.
						img.FrReadP = img.FrWriteP - 1;
					}
					else if ((uint)img.CounterAtReadPosition > target)
					{
						// target is the highest counter among synchronised imagers.
						target = (uint)img.CounterAtReadPosition;
					}
				}
				for (int i = 0; i < count; i++)
				{
					MergedImager img = imagers[i];
					if (img.Data.HardwareFrameSync == MergerHardwareFrameSync.Disabled)
					{
						continue;
					}
					// Skipped frames are consumed. If an imager runs dry or passes target, no
					// frame is built this round and those frames stay skipped.
					while ((img.QueueSize > 0) && ((uint)img.CounterAtReadPosition < target))
					{
						img.FrReadP++;
					}
					if ((img.QueueSize <= 0) || ((uint)img.CounterAtReadPosition != target))
					{
						return;
					}
				}

				MergedDevice device = data.Device;
				int width = device.Size.Width;
				int height = device.Size.Height;
				// Slot about to be written; it still holds a frame from 10 builds ago.
				FrameObject frame = data.FrQueueOut[data.FrWriteP % 10];
				short* dst = frame.values;
				// Without clearing, pixels no imager covers keep the old slot contents.
				if ((frame.DeletePixels > 0) || this.CheckingPixels)
				{
					for (int p = 0; p < frame.valueslength; p++)
					{
						dst[p] = -32768;
					}
					if (frame.DeletePixels > 0)
					{
						frame.DeletePixels--;
					}
				}
				// Higher indices first, so the master's pixels lie on top where nothing is mixed.
				for (int i = count - 1; i >= 0; i--)
				{
					MergedImager img = imagers[i];
					// Input rings have 20 slots, the output ring 10.
					short* src = img.FrQueueIn[img.FrReadP % 20].values;
					int w = img.Data.Size.Width;
					int h = img.Data.Size.Height;
					int x0 = img.Data.Location.X;
					int y0 = img.Data.Location.Y;
					int offset = img.ValuesOffset;
					for (int y = 0; y < h; y++)
					{
						int dy = y + y0;
						if ((dy < 0) || (dy >= height))
						{
							continue;
						}
						for (int x = 0; x < w; x++)
						{
							int dx = x + x0;
							short v = src[y * w + x];
							// Invalid source pixels never overwrite what an earlier imager put
							// there.
							if ((dx >= 0) && (dx < width) && (v != -32768))
							{
								// Clamp keeps -32768 reserved for invalid pixels.
								dst[dy * width + dx] = Clamp(v + offset);
							}
						}
					}
				}

				PixelMixer[] mixers = this.PixelMixers;
				if (!this.CheckingPixels && (mixers != null))
				{
					this.MixPixels(mixers, dst, device);
				}

				// Metadata of the merged frame is the master's.
				FrameObject master = imagers[0].FrQueueIn[imagers[0].FrReadP % 20];
				// Metadata is sized from the master, then copied up to the smaller of the two
				// sizes.
				frame.ResizeMetadata(master.PIFnAI);
				Buffer.MemoryCopy(master.metadata, frame.metadata, frame.metadatasize, Math.Min(frame.metadatasize, master.metadatasize));
				// Read pointers advance only once the frame and its metadata are complete.
				for (int i = 0; i < count; i++)
				{
					imagers[i].FrReadP++;
				}
				// Advanced last, so (FrWriteP - 1) % 10 always names a finished frame.
				data.FrWriteP++;
				if (!this.BGWorkerComm.IsBusy)
				{
					this.BGWorkerComm.RunWorkerAsync();
				}

				FormMergerConfig config = this.formMergerConfig;
				if ((config != null) && (DateTime.Now >= this.NextPaintTime))
				{
					// The preview is asked for at most every 100 ms.
					this.NextPaintTime = DateTime.Now.AddMilliseconds(100.0);
					if (this.IsDebug)
					{
						for (int i = 0; i < count; i++)
						{
							config.DC[i] = imagers[i].ValuesOffset + " (" + imagers[i].ValuesOffset_EffCount + ")";
						}
					}
					config.PaintFrame();
				}
			}
			finally
			{
				this.IsProcessing = false;
				// Runs whether or not a frame was built. The first pass after Pending1 reports
				// initialisation once, on the form's thread when it has a handle.
				if (this.initState == InitState.Pending1)
				{
					this.initState = InitState.Pending2;
					FormMergerConfig config = this.formMergerConfig;
					if ((config != null) && config.IsHandleCreated)
					{
						config.BeginInvoke(new MergedImager.OnImagerEventHandler(this.OnInitialized), 0);
					}
					else
					{
						this.OnInitialized(0);
					}
				}
			}
		}

		/// <summary>
		/// Fills each overlap pixel's values from its imagers, mixes or picks the result and
		/// collects the master-minus-slave differences for the offset adjustment.
		/// </summary>
		unsafe protected void MixPixels(PixelMixer[] mixers, short* dst, MergedDevice device)
		{
			MergedImager[] imagers = this.Data.Imagers;
			int width = device.Size.Width;
			bool adjust = device.Conf.Adjust;
			// With AdjustAfterFlag the offsets are taken once, when the flag has settled.
			if (adjust && device.Conf.AdjustAfterFlag)
			{
				// Offsets count only when timeAfterFlag is set and more than 2000 ms have passed
				// since.
				adjust = (device.timeAfterFlag != 0) && (Module1.timeGetTime() - device.timeAfterFlag > 2000);
			}
			for (int i = 0; i < imagers.Length; i++)
			{
				if (imagers[i].overlapDiff != null)
				{
					// Cleared per frame, so the statistics cover this frame only.
					Array.Clear(imagers[i].lines, 0, imagers[i].lines.Length);
					Array.Clear(imagers[i].overlapDiff, 0, imagers[i].overlapDiff.Length);
				}
			}
			for (int m = 0; m < mixers.Length; m++)
			{
				PixelMixer mixer = mixers[m];
				int sum = 0, n = 0;
				for (int i = 0; i < mixer.Indices.Length; i++)
				{
					int slot = mixer.Indices[i];
					// A negative slot means imager i does not cover this pixel.
					if (slot < 0)
					{
						continue;
					}
					MergedImager img = imagers[i];
					short v = img.FrQueueIn[img.FrReadP % 20].values[mixer.SrcIdx[i]];
					// Invalid values are kept as they are, so no offset can shift them into the
					// valid range.
					mixer.Values[slot] = (v == -32768) ? v : Clamp(v + img.ValuesOffset);
					if (v != -32768)
					{
						sum += mixer.Values[slot];
						n++;
					}
				}
				if (n == 0)
				{
					continue;
				}
				// Integer mean of the valid values: 100 and 103 give 101.
				short result = (short)(sum / n);
				// Without mixing, a valid master value wins. Master 255 means no master.
				if (!device.Conf.MixEdges && !this.allowMixingEdges)
				{
					int masterSlot = (mixer.Master != 255) ? mixer.Indices[mixer.Master] : -1;
					if ((masterSlot >= 0) && (mixer.Values[masterSlot] != -32768))
					{
						result = mixer.Values[masterSlot];
					}
				}
				dst[mixer.DstIdx] = result;
				if (!adjust)
				{
					continue;
				}
				int x = mixer.DstIdx % width;
				int y = mixer.DstIdx / width;
				for (int i = 0; i < mixer.Indices.Length; i++)
				{
					MergedImager img = imagers[i];
					int masterIdx = img.MasterIndex;
					if ((masterIdx == i) || (mixer.Indices[i] < 0) || (mixer.Indices[masterIdx] < 0) || (img.overlapDiff == null))
					{
						continue;
					}
					// mv already includes the master's offset, while sv is the slave's raw value.
					short mv = mixer.Values[mixer.Indices[masterIdx]];
					short sv = img.FrQueueIn[img.FrReadP % 20].values[mixer.SrcIdx[i]];
					// Only master energies inside the adjust window count.
					if ((mv == -32768) || (sv == -32768) || (mv < device.AdjustMinEnergy) || (mv > device.AdjustMaxEnergy))
					{
						continue;
					}
					int r = y - img.OverlapRegion.Y;
					int c = x - img.OverlapRegion.X;
					// Cells outside the overlap array are ignored.
					if ((r < 0) || (c < 0) || (r >= img.overlapDiff.GetLength(0)) || (c >= img.overlapDiff.GetLength(1)))
					{
						continue;
					}
					img.overlapDiff[r, c].Add(mv, sv);
					if ((r < img.lines.GetLength(0)) && (c < img.lines.GetLength(1)))
					{
						// Stores a 1-based cell number, so 0 means unused.
						img.lines[r, c] = r * img.lines.GetLength(1) + c + 1;
					}
				}
			}
			if (!adjust)
			{
				return;
			}
			FrameObject frame = this.Data.FrQueueOut[this.Data.FrWriteP % 10];
			for (int i = 0; i < imagers.Length; i++)
			{
				MergedImager img = imagers[i];
				if ((img.MasterIndex == i) || (img.overlapDiff == null))
				{
					continue;
				}
				DiffObject valOffset = new DiffObject();
				if (device.Conf.DetectMargin && (img.lines.GetLength(0) == img.overlapDiff.GetLength(0)))
				{
					this.maxindex = Math.Min(img.lines.Length + 1, frame.valueslength);
					this.AddOffsetHelper(img, ref valOffset, frame.RelevantForOffset);
				}
				else
				{
					foreach (DiffObject d in img.overlapDiff)
					{
						valOffset.Add(d);
					}
				}
				// Triggered adjustment only accumulates differences and sets no offset.
				if (device.TriggeredAdjust)
				{
					img.ValuesDiff.Add(valOffset);
					continue;
				}
				bool failed = img.offsetFailed;
				this.SetMergerOffset(img, valOffset);
				// An empty result counts as a failure. The alarm is raised once after
				// offSetFailMinTime seconds and cleared once on the next success.
				if (valOffset.Count != 0)
				{
					img.offsetFailed = false;
					if (failed)
					{
						this.raise_OnMergerAlarm(false);
					}
				}
				else if (device.Conf.offsetFailedAlarm && !failed && (Module1.timeGetTime() - img.LastOffsetTime > (uint)device.Conf.offSetFailMinTime * 1000))
				{
					img.offsetFailed = true;
					this.raise_OnMergerAlarm(true);
				}
			}
			if (device.Conf.AdjustAfterFlag)
			{
				// Reset so the offsets are taken once per flag.
				device.timeAfterFlag = 0;
			}
		}

		protected static short Clamp(int v)
		{
			// The upper bound is 32767 and the lower -32767, so -32768 is never produced: -40000
			// becomes -32767.
			return (short)((v > short.MaxValue) ? short.MaxValue : ((v < -32767) ? -32767 : v));
		}

		/// <summary>
		/// Starts the imager program for one configured instance (/Name="..."), with the window
		/// state of the start options, or closes the instance through its IPC link.
		/// </summary>
		protected int StartStopInstance(int index, bool stop)
		{
			// Returns 0 on success and 1 on failure.
			if (stop)
			{
				MergedImager[] imagers = this.Data.Imagers;
				if ((imagers == null) || (index >= imagers.Length))
				{
					return 1;
				}
				imagers[index].Close();
				return 0;
			}
			MergerSrcDev[] conf = this.Data.Device.Conf.Imagers;
			if ((conf == null) || (index >= conf.Length) || string.IsNullOrEmpty(this.Data.ImagerPath))
			{
				return 1;
			}
			ProcessStartInfo info = new ProcessStartInfo(this.Data.ImagerPath, this.InstancesArg("Name", conf[index].Name));
			info.UseShellExecute = false;
			switch (this.Data.Device.Conf.StartOptions.State)
			{
				case MergerStartState.Maximized:
					info.WindowStyle = ProcessWindowStyle.Maximized;
					break;
				case MergerStartState.Minimized:
					info.WindowStyle = ProcessWindowStyle.Minimized;
					break;
				case MergerStartState.Hidden:
					info.WindowStyle = ProcessWindowStyle.Hidden;
					break;
				default:
					info.WindowStyle = ProcessWindowStyle.Normal;
					break;
			}
			try
			{
				Process.Start(info);
			}
			catch (Exception ex)
			{
				// A failed start is reported as debug text and returns 1.
				this.raise_OnDebugText(ex.Message, false);
				return 1;
			}
			return 0;
		}
	}
}
