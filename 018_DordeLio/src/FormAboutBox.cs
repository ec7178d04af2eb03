using System;
using System.ComponentModel;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DordeLio
{
	public class FormAboutBox : Form
	{
		/// <summary>
		/// Source of the localized PIF type names that SetPif appends.
		/// </summary>
		private ResourceManager rm;
		private Label labelInstalledFilters;
		private Label labelApplication;
		private Label labelCopyrigth;
		private Label labelVersion;
		private Label labelFW;
		private Label labelFW1;
		private Label labelApplicationDecription;
		private PictureBox pictureBox;
		private LinkLabel linkLabelURL;
		private Label labelHW;
		private Label labelHW1;
		private Label labelPif;
		private Label labelPif1;
		private Label labelImagerDLL;
		private Label labelImagerDLL1;
		private Label labelNetBoxAppl;
		private Label labelNetBoxAppl1;
		private Label labelFormats;
		private Label labelFormats1;
		private ToolTip toolTip;
		/// <summary>
		/// Read only in the Load handler, so it must be set before the form is shown.
		/// </summary>
		public FilterVersion[] FilterVersionList;
		private ListBox listBoxFilters;
		private Button buttonOK;
		private IContainer components;

		public FormAboutBox(ResourceManager rm)
		{
			// Disposes the half-built form if InitializeComponent or the assignment throws, so its
			// components are not left alive.
			bool flag = false;
			try
			{
				this.InitializeComponent();
				this.rm = rm;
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

		public string HW
		{
			set
			{
				this.labelHW1.Text = value;
			}
		}

		public string FW
		{
			set
			{
				this.labelFW1.Text = value;
			}
		}

		public string Formats
		{
			set
			{
				this.labelFormats1.Text = value;
			}
		}

		/// <summary>
		/// Always makes both labels visible, unlike NetBoxAppVersion, which hides them for null.
		/// </summary>
		public Version ImagerDLLVersion
		{
			set
			{
				this.labelImagerDLL.Visible = true;
				this.labelImagerDLL1.Visible = true;
				this.labelImagerDLL1.Text = value.ToString();
			}
		}

		public Version NetBoxAppVersion
		{
			set
			{
				this.labelNetBoxAppl.Visible = (value != null);
				this.labelNetBoxAppl1.Visible = (value != null);
				string text;
				if (value != null)
				{
					text = value.ToString();
				}
				else
				{
					text = "";
				}
				this.labelNetBoxAppl1.Text = text;
			}
		}

		/// <summary>
		/// Clears the PIF text that SetPif appends to, so the text does not build up between uses.
		/// </summary>
		public void ResetPif()
		{
			this.labelPif.Visible = false;
			this.labelPif1.Visible = false;
			this.labelPif1.Text = "";
		}

		/// <summary>
		/// Appends to whatever labelPif1 already holds, so call ResetPif first. For example, after
		/// a reset, SetPif(2, "x") gives a space, then the Str_PIFType_PIPIFmV string, then "x".
		/// Types 5 and any other unlisted value add no type name but still show both labels.
		/// </summary>
		public void SetPif(ushort PifType, string PifInfo)
		{
			this.labelPif.Visible = true;
			this.labelPif1.Visible = true;
			switch (PifType)
			{
			case 1:
				this.labelPif1.Text = this.labelPif1.Text + " " + this.rm.GetString("Str_PIFType_PIF");
				break;
			case 2:
				this.labelPif1.Text = this.labelPif1.Text + " " + this.rm.GetString("Str_PIFType_PIPIFmV");
				break;
			case 3:
				this.labelPif1.Text = this.labelPif1.Text + " " + this.rm.GetString("Str_PIFType_Intern");
				break;
			case 4:
				this.labelPif1.Text = this.labelPif1.Text + " " + this.rm.GetString("Str_PIFType_Stackable");
				break;
			case 6:
				this.labelPif1.Text = this.labelPif1.Text + " " + this.rm.GetString("Str_PIFType_PIPIFmA");
				break;
			}
			if (PifInfo != null && PifInfo.Length != 0)
			{
				this.labelPif1.Text = this.labelPif1.Text + PifInfo;
			}
		}

		private void DisposeComponents()
		{
			IContainer container = this.components;
			if (container == null)
			{
				return;
			}
			container.Dispose();
		}

		/// <summary>
		/// Texts, positions and images come from the form's resources through ApplyResources. The
		/// Load handler and link click handler are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormAboutBox));
			this.listBoxFilters = new ListBox();
			this.buttonOK = new Button();
			this.labelInstalledFilters = new Label();
			this.labelApplication = new Label();
			this.labelCopyrigth = new Label();
			this.labelVersion = new Label();
			this.labelFW = new Label();
			this.labelFW1 = new Label();
			this.labelApplicationDecription = new Label();
			this.pictureBox = new PictureBox();
			this.linkLabelURL = new LinkLabel();
			this.labelHW = new Label();
			this.labelHW1 = new Label();
			this.labelPif = new Label();
			this.labelPif1 = new Label();
			this.labelImagerDLL = new Label();
			this.labelImagerDLL1 = new Label();
			this.labelNetBoxAppl = new Label();
			this.labelNetBoxAppl1 = new Label();
			this.labelFormats = new Label();
			this.labelFormats1 = new Label();
			this.toolTip = new ToolTip(this.components);
			((ISupportInitialize)this.pictureBox).BeginInit();
			base.SuspendLayout();
			System.Drawing.Color info = System.Drawing.SystemColors.Info;
			this.listBoxFilters.BackColor = info;
			this.listBoxFilters.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.listBoxFilters, "listBoxFilters");
			this.listBoxFilters.Name = "listBoxFilters";
			this.buttonOK.DialogResult = DialogResult.OK;
			componentResourceManager.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.labelInstalledFilters, "labelInstalledFilters");
			this.labelInstalledFilters.Name = "labelInstalledFilters";
			componentResourceManager.ApplyResources(this.labelApplication, "labelApplication");
			this.labelApplication.Name = "labelApplication";
			componentResourceManager.ApplyResources(this.labelCopyrigth, "labelCopyrigth");
			this.labelCopyrigth.Name = "labelCopyrigth";
			componentResourceManager.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			componentResourceManager.ApplyResources(this.labelFW, "labelFW");
			this.labelFW.Name = "labelFW";
			componentResourceManager.ApplyResources(this.labelFW1, "labelFW1");
			this.labelFW1.Name = "labelFW1";
			componentResourceManager.ApplyResources(this.labelApplicationDecription, "labelApplicationDecription");
			this.labelApplicationDecription.Name = "labelApplicationDecription";
			componentResourceManager.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			componentResourceManager.ApplyResources(this.linkLabelURL, "linkLabelURL");
			this.linkLabelURL.Name = "linkLabelURL";
			this.linkLabelURL.TabStop = true;
			this.linkLabelURL.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelURL_LinkClicked);
			componentResourceManager.ApplyResources(this.labelHW, "labelHW");
			this.labelHW.Name = "labelHW";
			componentResourceManager.ApplyResources(this.labelHW1, "labelHW1");
			this.labelHW1.Name = "labelHW1";
			componentResourceManager.ApplyResources(this.labelPif, "labelPif");
			this.labelPif.Name = "labelPif";
			componentResourceManager.ApplyResources(this.labelPif1, "labelPif1");
			this.labelPif1.Name = "labelPif1";
			componentResourceManager.ApplyResources(this.labelImagerDLL, "labelImagerDLL");
			this.labelImagerDLL.Name = "labelImagerDLL";
			componentResourceManager.ApplyResources(this.labelImagerDLL1, "labelImagerDLL1");
			this.labelImagerDLL1.Name = "labelImagerDLL1";
			componentResourceManager.ApplyResources(this.labelNetBoxAppl, "labelNetBoxAppl");
			this.labelNetBoxAppl.Name = "labelNetBoxAppl";
			componentResourceManager.ApplyResources(this.labelNetBoxAppl1, "labelNetBoxAppl1");
			this.labelNetBoxAppl1.Name = "labelNetBoxAppl1";
			componentResourceManager.ApplyResources(this.labelFormats, "labelFormats");
			this.labelFormats.Name = "labelFormats";
			componentResourceManager.ApplyResources(this.labelFormats1, "labelFormats1");
			this.labelFormats1.Name = "labelFormats1";
			base.AcceptButton = this.buttonOK;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.linkLabelURL);
			base.Controls.Add(this.pictureBox);
			base.Controls.Add(this.labelNetBoxAppl1);
			base.Controls.Add(this.labelImagerDLL1);
			base.Controls.Add(this.labelHW1);
			base.Controls.Add(this.labelPif1);
			base.Controls.Add(this.labelFormats1);
			base.Controls.Add(this.labelFW1);
			base.Controls.Add(this.labelNetBoxAppl);
			base.Controls.Add(this.labelImagerDLL);
			base.Controls.Add(this.labelHW);
			base.Controls.Add(this.labelPif);
			base.Controls.Add(this.labelFormats);
			base.Controls.Add(this.labelFW);
			base.Controls.Add(this.labelApplicationDecription);
			base.Controls.Add(this.labelVersion);
			base.Controls.Add(this.labelCopyrigth);
			base.Controls.Add(this.labelApplication);
			base.Controls.Add(this.labelInstalledFilters);
			base.Controls.Add(this.listBoxFilters);
			base.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormAboutBox";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += new EventHandler(this.FormAboutBox_Load);
			((ISupportInitialize)this.pictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void FormAboutBox_Load(object sender, EventArgs e)
		{
			Corporate.CorporateInfo corporateInfo = new Corporate.CorporateInfo();
			int num = 0;
			FilterVersion[] filterVersionList = this.FilterVersionList;
			// Entries are numbered from 1. For example, the first valid filter appears as "1. Name
			// / Version: 2.0", and an entry whose Valid flag is false gets " - (!)" appended.
			for (int i = 0; i < filterVersionList.Length; i = num)
			{
				FilterVersion filterVersion = filterVersionList[i];
				string text = string.Format("{0}. {1} / Version: {2}", num + 1, filterVersion.ProductString, filterVersion.Version);
				if (!this.FilterVersionList[num].Valid)
				{
					text += " - (!)";
				}
				this.listBoxFilters.Items.Add(text);
				num++;
				filterVersionList = this.FilterVersionList;
			}
			System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			this.labelVersion.Text = "(Rel. " + executingAssembly.GetName().Version.ToString() + ")";
			this.labelApplication.Text = corporateInfo.ApplicationName;
			this.labelApplicationDecription.Text = corporateInfo.ApplicationDescription;
			this.labelCopyrigth.UseMnemonic = false;
			this.labelCopyrigth.Text = corporateInfo.Copyright;
			this.linkLabelURL.Text = corporateInfo.URLabout;
			// Stores the URL on the link so that the click handler can pass it to the shell.
			this.linkLabelURL.Links[0].LinkData = this.linkLabelURL.Text;
			System.Drawing.Image image = corporateInfo.Image;
			System.Drawing.Icon icon;
			// The logo falls back in order: the corporate image, then the corporate icon as a
			// bitmap, then the form's own icon.
			if (image == null)
			{
				icon = corporateInfo.Icon;
				if (icon != null)
				{
					image = icon.ToBitmap();
				}
				if (image == null)
				{
					icon = this.Icon;
					if (icon != null)
					{
						image = icon.ToBitmap();
					}
				}
			}
			// Relayout happens only when a logo was found. Otherwise the positions from the
			// resources stay as they are.
			if (image != null)
			{
				this.pictureBox.Image = image;
				this.pictureBox.Size = this.pictureBox.Image.Size;
				this.labelApplication.Left = this.pictureBox.Right + 10;
				this.labelApplicationDecription.Left = this.labelApplication.Left;
				this.labelVersion.Left = this.labelApplication.Left;
				this.labelCopyrigth.Left = this.labelApplication.Left;
				this.linkLabelURL.Left = this.labelApplication.Left;
				int num2;
				if (this.pictureBox.Bottom > this.linkLabelURL.Bottom)
				{
					num2 = this.pictureBox.Bottom;
				}
				else
				{
					num2 = this.linkLabelURL.Bottom;
				}
				this.labelInstalledFilters.Top = num2 + 10;
				this.listBoxFilters.Top = this.labelInstalledFilters.Bottom + 10;
				this.labelHW.Top = this.listBoxFilters.Bottom + 10;
				this.labelHW1.Top = this.labelHW.Top;
				this.labelImagerDLL.Top = this.labelHW.Top;
				this.labelImagerDLL1.Top = this.labelHW.Top;
				this.labelFW.Top = this.labelHW.Bottom + 5;
				this.labelFW1.Top = this.labelFW.Top;
				this.labelFormats.Top = this.labelFW.Bottom + 5;
				this.labelFormats1.Top = this.labelFormats.Top;
				this.labelPif.Top = this.labelFormats.Bottom + 5;
				this.labelPif1.Top = this.labelPif.Top;
				this.labelNetBoxAppl.Top = this.labelFW.Top;
				this.labelNetBoxAppl1.Top = this.labelFW.Top;
				// This puts the button's bottom edge 5 pixels below labelPif1's bottom. For
				// example, with a Pif bottom of 200 and a button height of 23, the top is 182 and
				// the bottom is 205.
				int top = 5 - this.buttonOK.Height;
				this.buttonOK.Top = this.labelPif1.Bottom + top;
				int num3;
				if (this.labelHW.Right > this.labelFW.Right)
				{
					num3 = this.labelHW.Right;
				}
				else
				{
					num3 = this.labelFW.Right;
				}
				// The value column starts 1 pixel right of the widest of the HW, FW and Formats
				// captions. For example, rights of 80, 95 and 90 put it at 96.
				int num4;
				if (num3 > this.labelFormats.Right)
				{
					int num6;
					if (this.labelHW.Right > this.labelFW.Right)
					{
						num6 = this.labelHW.Right;
					}
					else
					{
						num6 = this.labelFW.Right;
					}
					num4 = num6;
				}
				else
				{
					num4 = this.labelFormats.Right;
				}
				this.labelHW1.Left = num4 + 1;
				this.labelFW1.Left = this.labelHW1.Left;
				this.labelFormats1.Left = this.labelHW1.Left;
				this.labelPif1.Left = this.labelPif.Right + 1;
				int num7 = this.labelHW1.Right + 5;
				int num8;
				// labelImagerDLL keeps its resource position unless that would overlap a value
				// label. It moves to at least 5 pixels past both labelHW1 and labelFW1.
				if (this.labelImagerDLL.Left > num7)
				{
					num8 = this.labelImagerDLL.Left;
				}
				else
				{
					num8 = this.labelHW1.Right + 5;
				}
				this.labelImagerDLL.Left = num8;
				int num9 = this.labelFW1.Right + 5;
				int num10;
				if (this.labelImagerDLL.Left > num9)
				{
					num10 = this.labelImagerDLL.Left;
				}
				else
				{
					num10 = this.labelFW1.Right + 5;
				}
				this.labelImagerDLL.Left = num10;
				this.labelNetBoxAppl.Left = this.labelImagerDLL.Left;
				int num11;
				if (this.labelImagerDLL.Right > this.labelFW.Right)
				{
					num11 = this.labelImagerDLL.Right;
				}
				else
				{
					num11 = this.labelFW.Right;
				}
				this.labelImagerDLL1.Left = num11 + 1;
				this.labelNetBoxAppl1.Left = this.labelImagerDLL1.Left;
			}
			// The client size is the largest right and bottom edge over all controls plus a
			// 15-pixel margin. This runs whether or not the logo layout was applied.
			int num12 = 0;
			int num13 = 0;
			foreach (Control control in base.Controls)
			{
				int num14;
				if (num12 > control.Right)
				{
					num14 = num12;
				}
				else
				{
					num14 = control.Right;
				}
				num12 = num14;
				int num15;
				if (num13 > control.Bottom)
				{
					num15 = num13;
				}
				else
				{
					num15 = control.Bottom;
				}
				num13 = num15;
			}
			System.Drawing.Size clientSize = new System.Drawing.Size(num12 + 15, num13 + 15);
			base.ClientSize = clientSize;
		}

		private void linkLabelURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// LinkData was set to the URL text in the Load handler. The as cast passes null if it
			// is not a string.
			Program.ShellOpen(e.Link.LinkData as string);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The components container is disposed first. The finally block still runs the base
			// disposal if that throws.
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
	}
}
