/*
 * Shows a dockable strip of thumbnails for the newest snapshot files in a configured folder with a
 * configured prefix. The user can hover a thumbnail, open it, open it in a new instance or delete
 * it, and each of these raises an event. LoadImages(bool) compares the Recording section of the
 * config with cached fields and, on a change or when forced, calls the parameterless LoadImages,
 * which fills Images and Count and then calls ReCalc. ReCalc gives each entry the draw, frame and
 * gap rectangles that Paint and MouseMove read. While LockImagesforexternAccess is set, loading,
 * layout, resizing, painting and hover handling return at once; Locked blocks only the
 * parameterless LoadImages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using DordeLio.ConfigConf;
using WeifenLuo.WinFormsUI.Docking;
using Orientation = System.Windows.Forms.Orientation;

namespace DordeLio
{
public partial class ToolHistory : DockContent
{
	/// <summary>
	/// One thumbnail entry: a decoded bitmap, its source path, its role, and rectangles that ReCalc
	/// fills in scrolled-content coordinates, not in window coordinates.
	/// </summary>
	public class HistoryImage
	{
		public Image image;
		public string filename;
		public FileType type;
		public int index;
		public Rectangle drawrect;
		public Rectangle framerect;
		public Rectangle gaprect;
		/// <summary>
		/// Boxed timestamp, set only for tiff files from their Snapshot; it stays null for jpg
		/// files, and string.Format then turns it into empty text in Paint.
		/// </summary>
		public ValueType startDateTime;

		public HistoryImage(Image _image, string _filename, FileType _type, int _index)
		{
			image = _image;
			filename = _filename;
			type = _type;
		}
	}

	/// <summary>
	/// IRwithVis marks an IR entry whose Vis entry from the same file sits right after it in
	/// Images; ReCalc and Paint both rely on that adjacency.
	/// </summary>
	public enum FileType
	{
		IRonly,
		IRwithVis,
		Vis,
	}

	private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
	private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem openNewInstanceToolStripMenuItem;
	private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
	private System.Windows.Forms.ToolStripMenuItem showVisibleImageifAvailableToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem reverseOrderToolStripMenuItem;
	private System.Windows.Forms.ToolTip toolTip;

	/// <summary>
	/// Handlers return bool, but the menu click handlers ignore the result.
	/// </summary>
	public delegate bool StringEventHandler(
	  object Sender, string Filename);

	public event StringEventHandler Open_Clicked;
	public event StringEventHandler OpenNew_Clicked;
	public event StringEventHandler Delete_Clicked;

	/// <summary>
	/// Set by HideExt to the visibility at hide time, so ShowExt reopens only a panel that was
	/// visible.
	/// </summary>
	protected bool MustRestore = false;
	private System.ComponentModel.IContainer components;
	protected ConfigConf.Config Conf;
	public bool Locked = false;
	public DockState LastDockState;
	public System.Resources.ResourceManager rm;
	protected System.Windows.Forms.Orientation HistoryOrientation;
	protected System.Windows.Forms.Orientation LastHistoryOrientation;
	public bool LockImagesforexternAccess = false;
	protected System.Drawing.Pen pen;
	protected System.Drawing.SolidBrush brush;
	protected System.Drawing.SolidBrush graybrush;
	protected string[] imagePathes;
	protected string TemplatePrefix;
	protected string TemplatePath;
	protected int HistoryCount;
	/// <summary>
	/// When true, the newest file, which is last after sorting and merging, is left out of the
	/// history.
	/// </summary>
	protected bool IgnoreLastSnapshot;
	protected bool ShowVisible;
	protected bool ReverseOrder;
	protected TSnapshotFiletype SnapshotFileType;
	protected TSnapshotSubfolderSelectionMode currentTSnapshotSubfolderSelectionMode;

	protected bool IsShown;
	/// <summary>
	/// Index into Images of the entry under the mouse, or -1 for none; MenuIndex copies it when a
	/// menu opens or on a double click.
	/// </summary>
	protected int CurrentIndex;
	protected int MenuIndex;
	protected Point OldMousePos;
	protected bool LastVertScrollbarVisible;
	protected bool LastHorzScrollbarVisible;

	/// <summary>
	/// Null before the first load; after a load its length is trimmed to equal Count.
	/// </summary>
	public HistoryImage[] Images;
	public int Count = 0;
        
  public ToolHistory(ConfigConf.Config conf)
		{
			Conf = conf;
			InitializeComponent();

			Count = 0;

			pen = new Pen(Color.Black, 2);
			brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			graybrush = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);

			IsShown = false;
			this.DoubleBuffered = true;

			// -1 means nothing is hovered; OldMousePos starts at (-1,-1) so the first hover is
			// treated as a move and sets a tooltip.
			CurrentIndex = -1;
			OldMousePos = new Point(-1, -1);
     
			this.DoubleBuffered = true;
			Locked = false;
			LastHorzScrollbarVisible = false;
			LastVertScrollbarVisible = false;
			// Both orientation fields hold the enum default, Horizontal, until the first Resize
			// chooses one by shape.
			LastHistoryOrientation = HistoryOrientation;
			LockImagesforexternAccess = false;
		}

		//-----------------------------------------------------------------------

		public void HideExt()
		{
			// Captures visibility before Hide so that a later ShowExt restores only a panel that
			// was actually open.
			MustRestore = Visible;
			Hide();
		}

		//-----------------------------------------------------------------------

		public void ShowExt()
		{
			if (MustRestore)
			Show();
		}

		//-----------------------------------------------------------------------

		protected void LoadImages()
		{
				// Disposes the old bitmaps and collects prefix_*.jpg and prefix_*.tiff in
				// TemplatePath. Each list is sorted by file name and the tiffs are appended after
				// the jpgs. Up to HistoryCount files are then taken by walking backwards from the
				// end. Images gets HistoryCount*2 slots because one file can add an IR entry and a
				// visible entry.
				string[] PathFilenames = null;

				if (LockImagesforexternAccess || Locked) return;

				// create image array

				if (Images != null)
					foreach (HistoryImage hi in Images)
						if (hi != null && hi.image != null) hi.image.Dispose();

				Images = new HistoryImage[HistoryCount * 2];
				Count = 0;

				if (TemplatePrefix != null)
				{
					if (Directory.Exists(TemplatePath))
					{
						int size, maxIdx;

						// first try to find jpg
						PathFilenames = new string[] { "empty" };

              // second try to find tiff
						string[] PathFilenamesTiff = new string[] { "empty" };

						DirSearch(TemplatePath, ref PathFilenames, TemplatePrefix + "_*.jpg");
						RemovefirstArrayElement(ref PathFilenames);
						DirSearch(TemplatePath, ref PathFilenamesTiff, TemplatePrefix + "_*.tiff");
						RemovefirstArrayElement(ref PathFilenamesTiff);

						if (PathFilenames != null && PathFilenames.Length > 1)
							DirSort(ref PathFilenames);

						if (PathFilenamesTiff != null && PathFilenamesTiff.Length > 1)
							DirSort(ref PathFilenamesTiff);

						// merge pathes here
						int resultlength = PathFilenamesTiff.Length;
						// Tiffs go after the jpgs, so the backward walk reaches them first; for
						// example jpgs [a,b] and tiffs [c] merge to [a,b,c] and the walk starts at
						// c.
						if (resultlength > 0)
						{
							int PNSize = PathFilenames.Length;
							if (PNSize < 1)
							{
								PathFilenames = PathFilenamesTiff;
							}
							else
							{
								int sizeOfArray1 = PNSize;
								int sizeOfArray2 = resultlength;
								Array.Resize(ref PathFilenames, sizeOfArray2 + sizeOfArray1);
								Array.Copy(PathFilenamesTiff, 0, PathFilenames, sizeOfArray1, sizeOfArray2);
							}
						}

						if (PathFilenames != null)
						{
							size = 0;
							// maxIdx starts at the last path; with IgnoreLastSnapshot it starts
							// one earlier, so that newest file is skipped.
							maxIdx = PathFilenames.Length - 1;

							// ignore last snapshot
							if (IgnoreLastSnapshot && maxIdx >= 0)
								maxIdx--;

							// i counts files taken while maxIdx walks backwards; with HistoryCount
							// 3 and five paths it visits indices 4, 3 and 2, or 3, 2 and 1 when
							// the last one is ignored.
							for (int i = 0; i < HistoryCount && maxIdx >= 0; i++, maxIdx--)
							{
								try
								{
										String filename;
                    Snapshot sn;

                    // Only .tiff paths get a Snapshot, used here solely for its StartDateTime; jpg
                    // entries keep a null timestamp.
                    if (PathFilenames[maxIdx].EndsWith("tiff"))
                    {
											sn = new Snapshot(PathFilenames[maxIdx], rm, true);
                  }
                  else
                  {
                    sn = null;
                  }

                  // ATTENTION! do not pass a MemoryStream to "new Bitmap(...)", it
                  // leads to obscure errors and strange behaviour!
                  filename = PathFilenames[maxIdx];
                    // The entry stores a new Bitmap copied from the file-backed one, so the using
                    // block can dispose the file-backed bitmap and release the file.
                    using (Bitmap image = new Bitmap(filename))
									  {
  									  Images[size] = new HistoryImage(
	  								    new Bitmap(image), PathFilenames[maxIdx],
										    FileType.IRonly, i);

                      if (sn != null)
                        Images[size].startDateTime = sn.StartDateTime;

 										  size++;
                      
										  // With ShowVisible, a file whose first frame dimension
										  // has more than two frames contributes frame 2 as a Vis
										  // entry placed right after its IR entry. Both entries
										  // share i and the path, so one 3-frame tiff yields two
										  // entries.
										  if (ShowVisible &&
                          image.FrameDimensionsList != null &&
                          image.FrameDimensionsList.Length > 0)
										  {
											  FrameDimension dimension = new FrameDimension(
												  image.FrameDimensionsList[0]);

                        if (image.GetFrameCount(dimension) > 2)
											  {

													Images[size - 1].type = FileType.IRwithVis;

												  image.SelectActiveFrame(dimension, 2);
												  Images[size] = new HistoryImage(new Bitmap(image),
													  PathFilenames[maxIdx], FileType.Vis, i);
													if (sn != null)
														Images[size].startDateTime = sn.StartDateTime;
                          size++;
											  }
										  }
                      if (sn != null) sn.Dispose();
                    }
								}
								catch (Exception e1)
								{
									Console.WriteLine(e1.ToString());

								}
							}

							// Trimming makes Images.Length equal Count, which the menu handlers
							// use as their bounds check before ReCalc lays the entries out.
							Count = size;

							Array.Resize<HistoryImage>(ref Images, size);

							ReCalc();
						}
					}
				}
		}

		//-----------------------------------------------------------------------

		public void LoadImages(bool forceRenew)
		{
			// Syncs the two menu checkmarks from the config. It reloads only when a relevant
			// setting differs from the cached copy or when forceRenew is set. A forced reload ends
			// by resetting the scroll position.
			if (LockImagesforexternAccess) return;

			RecordingSection Rs = Conf.Recording;
			showVisibleImageifAvailableToolStripMenuItem.Checked = Rs.HistoryShowVisible;
			reverseOrderToolStripMenuItem.Checked = Rs.HistoryReverseOrder;
			int newHistoryCount = Rs.HistoryCount;
			// A zero count returns before any setting is copied, so the previously loaded Images
			// stay on screen.
			if (newHistoryCount == 0) return;
			if ((newHistoryCount != HistoryCount)
			 || (Rs.TemplatePath != TemplatePath)
			 || (Rs.TemplatePrefix != TemplatePrefix)
			 || (Rs.SnapshotFileType != SnapshotFileType)
			 || (Rs.HistoryIgnoreLastSnapshot != IgnoreLastSnapshot)
			 || (Rs.HistoryShowVisible != ShowVisible)
			 || (Rs.HistoryReverseOrder != ReverseOrder)
			 || (forceRenew == true))
			{
				if (Rs.HistoryReverseOrder != ReverseOrder)
				{
					// Mirrors the scroll offset before the order flips so the same region of the
					// list stays in view.
					ReverseScrollbarPosition();
				}
				TemplatePath = Rs.TemplatePath;
				TemplatePrefix = Rs.TemplatePrefix;
				SnapshotFileType = Rs.SnapshotFileType;
				HistoryCount = Rs.HistoryCount;
				IgnoreLastSnapshot = Rs.HistoryIgnoreLastSnapshot;
				ShowVisible = Rs.HistoryShowVisible;
				ReverseOrder = Rs.HistoryReverseOrder;
				LoadImages();
				if (forceRenew == true)
				{
					CheckResetScrollbarPosition(forceRenew);
				}
			}
		}

    /// <summary>
    /// Replaces the array with a new one lacking element 0; ["empty","a","b"] becomes ["a","b"],
    /// ["empty"] becomes an empty array, and an empty array is left as it is.
    /// </summary>
    public void RemovefirstArrayElement(ref string[] PathFilenames)
		{
			var resultlength = PathFilenames.Length;
			if (resultlength < 1) return;
			var sizeOfArray1 = resultlength - 1;
      var arrayB = new string[sizeOfArray1];
			int i = 0;
			if (0 < sizeOfArray1)
			{
				do
				{
					int j = i + 1;
					arrayB[i] = PathFilenames[j];
					i = j;
				}
				while (i < sizeOfArray1);
			}
			var result = new string[sizeOfArray1];
      PathFilenames = result;
			arrayB.CopyTo(result, 0);
    }

    /// <summary>
    /// Replaces the array with a new one that has AddThis appended, so ["a"] plus "b" gives
    /// ["a","b"]; a null array throws on Length.
    /// </summary>
    public void AddArrayElement(ref string[] PathFilenames, string AddThis)
		{
			var arrayA = PathFilenames;
			int sizeOfArray1 = arrayA.Length;
      var arrayB = new string[sizeOfArray1 + 1];
			arrayA.CopyTo(arrayB, 0);
			arrayB[sizeOfArray1] = AddThis;
      var result = new string[sizeOfArray1 + 1];
      PathFilenames = result;
			arrayB.CopyTo(result, 0);
    }

    /// <summary>
    /// Sorts the paths in place by a key running from the last backslash to the end, which orders
    /// by file name whatever the folder. For example, keys "\b_2.jpg" and "\b_1.jpg" put the b_1
    /// path first. A path without a backslash keeps a null key, which
    /// Comparer&lt;string&gt;.Default places before every string.
    /// </summary>
    public void DirSort(ref string[] PathFilenames)
    {
			int sortsize = PathFilenames.Length;
			var sortkeys = new string[sortsize];

			for (int i = 0; i < sortsize; i++)
			{
				if (PathFilenames[i].Contains("\\"))
				{
					sortkeys[i] = PathFilenames[i].Substring(PathFilenames[i].LastIndexOf("\\"));
				}
			}

			Array.Sort(sortkeys, PathFilenames, System.Collections.Generic.Comparer<string>.Default);
		}

		//-----------------------------------------------------------------------

		protected bool openToolEnabled;

		/// <summary>
		/// Stores the requested state, but the menu item is enabled only while pwlocked is false.
		/// </summary>
		public bool OpenToolEnabled
		{
			get
			{
				return openToolEnabled;
			}
			set
			{
				openToolEnabled = value;
				openToolStripMenuItem.
				  Enabled = (value && !pwlocked);
			}
		}

		//-----------------------------------------------------------------------

		protected bool openNewLastToolEnabled;

		public bool OpenNewInstanceToolEnabled
		{
			get
			{
				return openNewLastToolEnabled;
			}
			set
			{
				openNewLastToolEnabled = value;
				openNewInstanceToolStripMenuItem.Enabled = (value && !pwlocked);
			}
		}

		//-----------------------------------------------------------------------
		protected bool openNewCurrentToolEnabled;

		protected bool openNewFromFileToolEnabled;

		//-----------------------------------------------------------------------

		protected bool pwlocked;

		/// <summary>
		/// A changed value disables or enables every context-menu item. It then reapplies the
		/// stored open and open-new requests, so those two stay off after unlocking if they were
		/// turned off. Setting the same value does nothing.
		/// </summary>
		public bool PWLocked
    {
		  get
		  {
			  return(pwlocked);
		  }
		  set
		  {
				if (pwlocked != value)
				{
					pwlocked = value;
					foreach (ToolStripItem tsi in contextMenuStrip.Items)
					{
						tsi.Enabled = !pwlocked;
					}
					openToolStripMenuItem.Enabled = (openToolEnabled && !pwlocked);
					openNewInstanceToolStripMenuItem.Enabled = (openNewLastToolEnabled && !pwlocked);
				}
		  }
    }

		//-----------------------------------------------------------------------

		public void ReCalc()
		{
			// Stacks the entries along the orientation axis, scaling each to fill the cross axis
			// by its aspect ratio, with a 3-pixel gap after each. With ReverseOrder the last array
			// entry comes first. For a vertical layout with client width 201, w is 200 and a
			// 640x480 image gets sizeX 150, which here is a height. Its rectangles are drawrect
			// (0,y,200,150), framerect (1,y+1,199,149) and gaprect (0,y+150,200,3), and y then
			// grows by 153.
			if (LockImagesforexternAccess) return;

			if (IsShown)
			{
				HistoryImage[] CpyHis = Images;

				if (CpyHis != null && CpyHis.Length > 0)
				{
					// A zero client size skips layout, but the panel is still invalidated at the
					// end.
					if (ClientSize.Width != 0 && ClientSize.Height != 0)
					{
						// Scrolling is enabled only when there is more than one entry.
						AutoScroll = (Count > 1);

						if (HistoryOrientation == Orientation.Vertical)
						{
							int w = ClientSize.Width - 1;
							int wContent = w - 1;
							int sizeY = 0;
							int i = 0;

							while (i < Count)
							{
								int sizeX;
								int arrayIndex;

								if (ReverseOrder)
									arrayIndex = Count - i - 1;

								else
									arrayIndex = i;

								var aspect = (float)CpyHis[arrayIndex].image.Height /
								  (float)CpyHis[arrayIndex].image.Width;
								sizeX = (int)((float)aspect * w);

								Rectangle allRc = new Rectangle(0, sizeY, w, sizeX);

								CpyHis[arrayIndex].drawrect = allRc;

								Rectangle frameRc = new Rectangle(1, sizeY + 1,
								  wContent, sizeX - 1);

								CpyHis[arrayIndex].framerect = frameRc;

								Rectangle gapRc = new Rectangle(0, sizeY + sizeX, w, 3);
								CpyHis[arrayIndex].gaprect = gapRc;

								sizeY += (sizeX + 3);
								i++;
							}

							int sizeI;

							// For an IR/Vis pair, the entry drawn first gets a frame covering both
							// images plus the gap, for example 149+149+3=301. The other entry's
							// frame is moved to start at the same place, so hovering either one
							// outlines the whole pair.
							for (int pos = 0; pos < Count; pos++)
							{
								if (CpyHis[pos].type == FileType.IRwithVis &&
								  CpyHis[pos + 1].type == FileType.Vis)
								{
									int IRpos;
									int Vispos;

									if (ReverseOrder)
									{
										Vispos = pos;
										IRpos = pos + 1;
									}
									else
									{
										IRpos = pos;
										Vispos = pos + 1;
									}
									CpyHis[IRpos].framerect.Height = CpyHis[Vispos].framerect.Height
									  + CpyHis[IRpos].framerect.Height + 3;
									CpyHis[Vispos].framerect.Height = CpyHis[IRpos].framerect.Height;

									CpyHis[Vispos].framerect.Y = CpyHis[IRpos].framerect.Y;
								}
							}

							// One or no entries need no scroll range; otherwise the range is the
							// full stacked length including the gaps.
							if (Count <= 1)
								sizeI = 0;
							else
								sizeI = sizeY;
							Size sizeIMax = new Size(0, sizeI);

							AutoScrollMinSize = sizeIMax;
							// SmallChange is the average entry pitch, for example 459/3=153.
							// LargeChange is that many pixels times the whole steps that fit in
							// the client height, at least one, so a height of 400 gives 2*153=306.
							VerticalScroll.SmallChange = sizeY / Count;
							int smallScrollsPerLargeScroll;
							if ((VerticalScroll.SmallChange != 0) &&
							  (ClientSize.Height / VerticalScroll.SmallChange != 0))
								smallScrollsPerLargeScroll =
									ClientSize.Height / VerticalScroll.SmallChange;
							else
								smallScrollsPerLargeScroll = 1;
							VerticalScroll.LargeChange =
							  VerticalScroll.SmallChange * smallScrollsPerLargeScroll;
						}
						else
						{
							// Mirror of the vertical case: h comes from the client height and each
							// width is h times width/height, so h=150 and a 640x480 image give
							// 200.
							int h = ClientSize.Height - 1;
							int hContent = h - 1;
							int sizeX = 0;
							int i = 0;

							while (i < Count)
							{
								int sizeY;
								int arrayIndex;

								if (ReverseOrder)
									arrayIndex = Count - i - 1;
								else
									arrayIndex = i;

								double aspect = (float)CpyHis[arrayIndex].image.Width /
								  (float)CpyHis[arrayIndex].image.Height;
								sizeY = (int)((float)aspect * h);

								Rectangle allRc = new Rectangle(sizeX, 0, sizeY, h);
								CpyHis[arrayIndex].drawrect = allRc;

								Rectangle frameRc = new Rectangle(sizeX + 1, 1, sizeY - 1,
								  hContent);
								CpyHis[arrayIndex].framerect = frameRc;
								Rectangle gapRc = new Rectangle(sizeY + sizeX, 0, 3, h);
								CpyHis[arrayIndex].gaprect = gapRc;
								sizeX += (sizeY + 3);
								i++;
							}

							int sizeI;

							for (int pos = 0; pos < Count; pos++)
							{
								if (CpyHis[pos].type == FileType.IRwithVis &&
								  CpyHis[pos + 1].type == FileType.Vis)
								{
									int IRpos;
									int Vispos;

									if (ReverseOrder)
									{
										Vispos = pos;
										IRpos = pos + 1;
									}
									else
									{
										IRpos = pos;
										Vispos = pos + 1;
									}
									CpyHis[IRpos].framerect.Width = CpyHis[Vispos].framerect.Width
									  + CpyHis[IRpos].framerect.Width + 3;
									CpyHis[Vispos].framerect.Width = CpyHis[IRpos].framerect.Width;

									CpyHis[Vispos].framerect.X = CpyHis[IRpos].framerect.X;
								}
							}

							if (Count <= 1)
								sizeI = 0;
							else
								sizeI = sizeX;
							Size sizeIMax = new Size(sizeI, 0);

							AutoScrollMinSize = sizeIMax;
							HorizontalScroll.SmallChange = sizeX / Count;
							int smallScrollsPerLargeScroll;
							if ((HorizontalScroll.SmallChange != 0) &&
							  (ClientSize.Width / HorizontalScroll.SmallChange != 0))
								smallScrollsPerLargeScroll =
									ClientSize.Width / HorizontalScroll.SmallChange;
							else
								smallScrollsPerLargeScroll = 1;
							HorizontalScroll.LargeChange =
							  HorizontalScroll.SmallChange * smallScrollsPerLargeScroll;
						}
					}
				}
			}

			Invalidate();
		}


		/// <summary>
		/// Mirrors the offset on the axis of the current orientation as Maximum minus client extent
		/// minus Value, then clamps it to [Minimum, Maximum]. For example, Maximum 1000, height 300
		/// and value 100 give 600. It acts only while that axis's scrollbar is visible.
		/// </summary>
		protected void ReverseScrollbarPosition()
		{
			int h;
			int v;
			if (HistoryOrientation == Orientation.Vertical)
			{
				if (VerticalScroll.Visible)
				{
					v = VerticalScroll.Maximum - ClientSize.Height - VerticalScroll.Value;
					if (v < VerticalScroll.Maximum)
					{
						v = v;
					}
					else
					{
						v = VerticalScroll.Maximum;
					}
					if (v > VerticalScroll.Minimum)
					{
						if (v < VerticalScroll.Maximum)
						{
							v = v;
						}
						else
						{
							v = VerticalScroll.Maximum;
						}
					}
					else
					{
						v = VerticalScroll.Minimum;
					}
					Point ScrollPos = new Point(0, v);
					AutoScrollPosition = ScrollPos;
				}
			}
			if (HistoryOrientation == Orientation.Horizontal)
			{
				if (HorizontalScroll.Visible)
				{
					h = HorizontalScroll.Maximum - ClientSize.Width - HorizontalScroll.Value;
					if (h < HorizontalScroll.Maximum)
					{
						h = h;
					}
					else
					{
						h = HorizontalScroll.Maximum;
					}
					if (h > HorizontalScroll.Minimum)
					{
						if (h < HorizontalScroll.Maximum)
						{
							h = h;
						}
						else
						{
							h = HorizontalScroll.Maximum;
						}
					}
					else
					{
						h = HorizontalScroll.Minimum;
					}
					Point ScrollPos = new Point(h, 0);
					AutoScrollPosition = ScrollPos;
				}
			}
		}


		protected void CheckResetScrollbarPosition(bool forceReset)
		{
			// check for scrollbar position update
			// as long as no scrollbars are drawn, the maximum values of the scrollbar are both set to 100
			if (VerticalScroll.Maximum !=
				  100 || HorizontalScroll.Maximum != 100)
			{
				// ReChech position if orientation changes or scrollbar visibilty changes
				if (LastHistoryOrientation != HistoryOrientation
				  ||
					LastVertScrollbarVisible != VerticalScroll.Visible
				  ||
					LastHorzScrollbarVisible != HorizontalScroll.Visible ||
					forceReset)
				{
					// Jumps to the start, or in reverse order to the end (Maximum minus client
					// extent), clamped to the scrollbar range. The Last* fields are then recorded
					// so that only a further change or a force moves the view again.
					int h;
					int v;
					if (HistoryOrientation == Orientation.Vertical)
					{
						if (VerticalScroll.Visible)
						{
							if (ReverseOrder)
							{
								v = VerticalScroll.Maximum - ClientSize.Height;
							}
							else
							{
								v = 0;
							}
							if (v < VerticalScroll.Maximum)
							{
								v = v;
							}
							else
							{
								v = VerticalScroll.Maximum;
							}
							if (v > VerticalScroll.Minimum)
							{
								if (v < VerticalScroll.Maximum)
								{
									v = v;
								}
								else
								{
									v = VerticalScroll.Maximum;
								}
							}
							else
							{
								v = VerticalScroll.Minimum;
							}
							Point ScrollPos = new Point(0, v);
							AutoScrollPosition = ScrollPos;
						}
					}
					if (HistoryOrientation == Orientation.Horizontal)
					{
						if (HorizontalScroll.Visible)
						{
							if (ReverseOrder)
							{
								h = HorizontalScroll.Maximum - ClientSize.Width;
							}
							else
							{
								h = 0;
							}
							if (h < HorizontalScroll.Maximum)
							{
								h = h;
							}
							else
							{
								h = HorizontalScroll.Maximum;
							}
							if (h > HorizontalScroll.Minimum)
							{
								if (h < HorizontalScroll.Maximum)
								{
									h = h;
								}
								else
								{
									h = HorizontalScroll.Maximum;
								}
							}
							else
							{
								h = HorizontalScroll.Minimum;
							}
							Point ScrollPos = new Point(h, 0);
							AutoScrollPosition = ScrollPos;
						}
					}
					LastHistoryOrientation = HistoryOrientation;
					LastVertScrollbarVisible = VerticalScroll.Visible;
					LastHorzScrollbarVisible = HorizontalScroll.Visible;
				}
			}
		}


  	//-----------------------------------------------------------------------

	  #region IDisposable Members

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
			{
			// With disposing, the designer components, which include the context menu and tooltip,
			// are released before the base; the finalizer path only calls the base.
			if (disposing)
			  {
				try
				  {
				  components?.Dispose();
				  }
				finally
				  {
				  base.Dispose(disposing);
				  }
			  }
			else
			  {
				base.Dispose(false);
			  }
		}

    #endregion

    //-----------------------------------------------------------------------

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolHistory));
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openNewInstanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.showVisibleImageifAvailableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reverseOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openNewInstanceToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.showVisibleImageifAvailableToolStripMenuItem,
            this.reverseOrderToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// openToolStripMenuItem
			// 
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// openNewInstanceToolStripMenuItem
			// 
			resources.ApplyResources(this.openNewInstanceToolStripMenuItem, "openNewInstanceToolStripMenuItem");
			this.openNewInstanceToolStripMenuItem.Name = "openNewInstanceToolStripMenuItem";
			this.openNewInstanceToolStripMenuItem.Click += new System.EventHandler(this.openNewInstanceToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// showVisibleImageifAvailableToolStripMenuItem
			// 
			resources.ApplyResources(this.showVisibleImageifAvailableToolStripMenuItem, "showVisibleImageifAvailableToolStripMenuItem");
			this.showVisibleImageifAvailableToolStripMenuItem.Name = "showVisibleImageifAvailableToolStripMenuItem";
			this.showVisibleImageifAvailableToolStripMenuItem.Click += new System.EventHandler(this.showVisibleImageifAvailableToolStripMenuItem_Click);
			// 
			// reverseOrderToolStripMenuItem
			// 
			resources.ApplyResources(this.reverseOrderToolStripMenuItem, "reverseOrderToolStripMenuItem");
			this.reverseOrderToolStripMenuItem.Name = "reverseOrderToolStripMenuItem";
			this.reverseOrderToolStripMenuItem.Click += new System.EventHandler(this.reverseOrderToolStripMenuItem_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 100;
			this.toolTip.ReshowDelay = 0;
			this.toolTip.ShowAlways = true;
			this.toolTip.UseAnimation = false;
			this.toolTip.UseFading = false;
			// 
			// ToolHistory
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.contextMenuStrip;
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom));
			this.HideOnClose = true;
			this.Name = "ToolHistory";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Shown += new System.EventHandler(this.ToolHistory_Shown);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolHistory_Paint);
			this.DoubleClick += new System.EventHandler(this.ToolHistory_DoubleClick);
			this.Leave += new System.EventHandler(this.ToolHistory_Leave);
			this.MouseLeave += new System.EventHandler(this.ToolHistory_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ToolHistory_MouseMove);
			this.Resize += new System.EventHandler(this.ToolHistory_Resize);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//-------------------------------------------------------------------

		private void ToolHistory_Resize(object sender, System.EventArgs e)
		{
			// Horizontal when Width*0.75/Height exceeds 1, that is when the width is more than 4/3
			// of the height. 800x500 gives 1.2 and a horizontal layout; 600x500 gives 0.9 and a
			// vertical one. A zero height with a positive width gives infinity and a horizontal
			// layout; 0x0 gives NaN and a vertical layout.
			if (LockImagesforexternAccess) return;

			double aspect;

			aspect = (double)Width * 0.75 / (double)(Height);

			if (aspect > 1.0)
			{
				HistoryOrientation = Orientation.Horizontal;
			}
			else
			{
				HistoryOrientation = Orientation.Vertical;
			}
			// The scroll check runs before ReCalc, so it sees the scrollbar state left by the
			// previous layout.
			CheckResetScrollbarPosition(false);
			ReCalc();
			// After a dock state change the tooltip is replaced by a new one with the same
			// settings the designer applied.
			if (LastDockState != DockState)
			{
				toolTip?.Dispose();
		    toolTip = new ToolTip(components);

				toolTip.AutoPopDelay = 5000;
				toolTip.InitialDelay = 100;
				toolTip.ReshowDelay = 0;
				toolTip.ShowAlways = true;
				toolTip.UseAnimation = false;
				toolTip.UseFading = false;
				LastDockState = DockState;
			}
		}

		//-----------------------------------------------------------------------

		private void ToolHistory_Paint(object sender, PaintEventArgs e)
		{
			// Clears the panel to white, then shifts drawing by AutoScrollPosition, whose
			// components are zero or negative. This places content-coordinate rectangles at their
			// scrolled positions.
			if (LockImagesforexternAccess) return;

			int i, nextIndex, fontSize;
			string infostr, datestr;
			Graphics gdi;
			Font def;

			HistoryImage image;

			Rectangle infoRect;

			Rectangle infoRectINBLACK;

			Rectangle infoRect_date;

			Rectangle infoRect_dateINBLACK;

			gdi = e.Graphics;

		  var whiteColor = Color.White;
			brush.Color = whiteColor;

			var r = ClientRectangle; 

      gdi.FillRectangle(brush, r);

			var positionSrcoll = AutoScrollPosition;
			gdi.TranslateTransform(
			  positionSrcoll.X, positionSrcoll.Y);

			HistoryImage[] CopyHistoryImagesArr = Images;

			if (IsShown && Count != 0)
			{
				// Font size is the smaller side of the first entry's drawrect divided by 15,
				// clamped to 8..12; a 200x150 drawrect gives 10.
				fontSize = CopyHistoryImagesArr[0].drawrect.Width < CopyHistoryImagesArr[0].drawrect.Height ?
					CopyHistoryImagesArr[0].drawrect.Width / 15 : CopyHistoryImagesArr[0].drawrect.Height / 15;

				if (fontSize < 12)
        {
					if (fontSize < 8) fontSize = 8;
        }
				else
        {
					fontSize = 12;
        }


				def = new Font("Arial", fontSize);
				infoRect = new Rectangle();
				infoRectINBLACK = new Rectangle();
				infoRect_date = new Rectangle();
				infoRect_dateINBLACK = new Rectangle();
				var defaultSize = new SizeF(0, 0);



				var date_size = defaultSize;
				var time_size = defaultSize;

				for (i = 0; i < Count; i++)
				{
					image = CopyHistoryImagesArr[i];
					gdi.DrawImage(image.image, image.drawrect);

					// A null timestamp, as on jpg entries, formats to empty strings; MMM gives the
					// current culture's abbreviated month name.
					infostr = string.Format("{0:HH:mm:ss}", Images[i].startDateTime);
					datestr = string.Format("{0:MMM-dd-yyyy}", Images[i].startDateTime);

          time_size = gdi.MeasureString(infostr, def);
					date_size= gdi.MeasureString(datestr, def);

					var py1 = Images[i].drawrect.Y + Images[i].drawrect.Height;
					var px1 = Images[i].drawrect.X + Images[i].drawrect.Width;

					// Time text is placed by its measured size so it ends at the image's
					// bottom-right corner; the date starts at the bottom-left corner.
					infoRect = new Rectangle(
					  (int)(px1 - time_size.Width),
						(int)(py1 - time_size.Height), Images[i].drawrect.Width, def.Height);

					infoRectINBLACK = infoRect;
					Rectangle rect2;
					var py = Images[i].drawrect.Y + Images[i].drawrect.Height;

					rect2 = new Rectangle(Images[i].drawrect.X,
					  (int)(py - date_size.Height), Images[i].drawrect.Width, def.Height);

					infoRect_date = rect2;

					infoRect_dateINBLACK = infoRect_date;

					// Each string is drawn one pixel down-right in a dark brush, then in a light
					// brush at its true place, which gives a shadowed label.
					infoRectINBLACK.X = infoRectINBLACK.X + 1;
					infoRectINBLACK.Y = infoRectINBLACK.Y + 1;

					infoRect_dateINBLACK.X = infoRect_dateINBLACK.X + 1;
					infoRect_dateINBLACK.Y = infoRect_dateINBLACK.Y + 1;

					RectangleF rectF1INBLACK = (RectangleF)infoRect_dateINBLACK;
					gdi.DrawString(string.Format("{0}", datestr), def,
						System.Drawing.SystemBrushes.ControlDarkDark, rectF1INBLACK);

					RectangleF rectFINBLACK = (RectangleF)infoRectINBLACK;
					gdi.DrawString(string.Format("{0}", infostr), def,
						System.Drawing.SystemBrushes.ControlDarkDark, rectFINBLACK);




					RectangleF rectF1 = (RectangleF)infoRect_date;
					gdi.DrawString(string.Format("{0}", datestr), def,
						System.Drawing.SystemBrushes.ControlLightLight, rectF1);

					RectangleF rectF = (RectangleF)infoRect;
					gdi.DrawString(string.Format("{0}", infostr), def,
						System.Drawing.SystemBrushes.ControlLightLight, rectF);



        // Fills the gap rectangle after the IR entry of an IR/Vis pair in gray to mark the two as
        // one file.
        nextIndex = i + 1;

				if (nextIndex < Count)
				{

						if (CopyHistoryImagesArr[i].type ==
							  FileType.IRwithVis
						  &&
							  CopyHistoryImagesArr[nextIndex].type ==
							  FileType.Vis)
						{
							gdi.FillRectangle(graybrush,
								CopyHistoryImagesArr[i].gaprect);
						}
					}

				}

				// The hover outline uses framerect, which for a pair spans both images.
				if (CurrentIndex >= 0 && CurrentIndex < Count)
				{
					gdi.DrawRectangle(pen, Images[CurrentIndex].framerect);
				}
			}
		}

		//-----------------------------------------------------------------------

		private void ToolHistory_Shown(object sender, System.EventArgs e)
		{
			// Layout, painting and hovering stay inactive until this point, so images loaded
			// earlier get laid out now.
			IsShown = true;
			LastDockState = DockState;
			ReCalc();
		}

		//-----------------------------------------------------------------------

		private void openToolStripMenuItem_Click(
			object sender, System.EventArgs e)
		{
			// Uses the index captured when the menu opened; -1 for nothing hovered or an index
			// past Images does nothing. Both entries of a pair carry the same path, so either one
			// opens the same file.
			int index = MenuIndex;
			if (index < 0) return;

			HistoryImage[] CpyHis = Images;
			if (index >= CpyHis.Length) return;

			if (Open_Clicked != null)
				Open_Clicked(this, CpyHis[index].filename);
		}

		//-----------------------------------------------------------------------

		private void openNewInstanceToolStripMenuItem_Click(object sender,
			System.EventArgs e)
		{
			// Same checks as the open handler, but raises OpenNew_Clicked.
			int index = MenuIndex;
			if (index < 0) return;

			HistoryImage[] CpyHis = Images;
			if (index >= CpyHis.Length) return;

			if (OpenNew_Clicked != null)
				OpenNew_Clicked(this, CpyHis[index].filename);
		}

		//-----------------------------------------------------------------------

		private void deleteToolStripMenuItem_Click(
			object sender, System.EventArgs e)
		{
			// Same checks again; this handler only raises Delete_Clicked with the path.
			int index = MenuIndex;
			if (index < 0) return;

			HistoryImage[] CpyHis = Images;
			if (index >= CpyHis.Length) return;

			if (Delete_Clicked != null)
				Delete_Clicked(this, CpyHis[index].filename);
		}

		//-----------------------------------------------------------------------

		private void ToolHistory_MouseMove(object sender, MouseEventArgs e)
		{
			// Converts the mouse point to content coordinates by subtracting AutoScrollPosition.
			// Scrolled 300 pixels down, the position's Y is -300, so mouse y 50 maps to 350.
			if (LockImagesforexternAccess) return;

			string str;

			if (!IsShown || Count == 0) return;

			Point p = e.Location;
			var positionScroll = AutoScrollPosition;
			Point p2 = AutoScrollPosition;
			p.Offset(-p2.X, -positionScroll.Y);

			for (int i = 0; i < Count; i++)
			{
				if (Images[i].drawrect.Contains(p))
				{
					// Repaints only when the hovered entry changes, and rebuilds the tooltip only
					// when the point moves.
					if (i != CurrentIndex)
					{
						CurrentIndex = i;
						Invalidate();
					}
					if (p != OldMousePos)
					{
						OldMousePos = p;
						str = Path.GetFileName(Images[i].filename);
						// The tooltip shows the file name plus a localized tag from rm for pair
						// members; IR-only entries show just the name.
						switch (Images[i].type)
						{
							case FileType.IRonly:
								break;

							case FileType.IRwithVis:
								str += string.Format(" ({0})", rm.GetString("fStr_IR"));
								break;

							case FileType.Vis:
								str += string.Format(" ({0})", rm.GetString("fStr_VIS"));
								break;
						}

						toolTip?.SetToolTip(this, str);
					}
				}
			}
		}

		//-----------------------------------------------------------------------

		private void ToolHistory_MouseLeave(object sender, EventArgs e)
		{
			// Clearing the hover removes the outline on the next paint.
			CurrentIndex = -1;
			OldMousePos = new Point(-1, -1);
			Invalidate();
		}

		//-----------------------------------------------------------------------

		private void ToolHistory_Leave(object sender, EventArgs e)
		{
			CurrentIndex = -1;
			OldMousePos = new Point(-1, -1);
			Invalidate();
		}

		//-----------------------------------------------------------------------

		private void ToolHistory_DoubleClick(object sender, EventArgs e)
		{
			// Acts on the hovered entry by pressing the open-new item, but only while it is
			// enabled, so PWLocked and OpenNewInstanceToolEnabled still apply.
			MenuIndex = CurrentIndex;
			if (openNewInstanceToolStripMenuItem.Enabled)
				this.openNewInstanceToolStripMenuItem.PerformClick();
		}

		//-----------------------------------------------------------------------

		private void contextMenuStrip_Opening(object sender,
			CancelEventArgs e)
		{
			// The copy keeps menu actions tied to the entry hovered when the menu opened, even if
			// CurrentIndex changes later.
			MenuIndex = CurrentIndex;
		}

		private void showVisibleImageifAvailableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Flips the config flag and forces a reload; LoadImages(bool) then updates the
			// checkmark from the config.
			int val = Conf.Recording.HistoryShowVisible ? 0 : 1;
			Conf.Recording.HistoryShowVisible = val != 0;            
			LoadImages(true);
		}

  	private void reverseOrderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Flips the config flag and mirrors the scroll offset, then forces a reload, which
			// sees the changed order and applies it.
			int val = Conf.Recording.HistoryReverseOrder ? 0 : 1;
			Conf.Recording.HistoryReverseOrder = val != 0;
			ReverseScrollbarPosition();
			LoadImages(true);
		}
	}
}
