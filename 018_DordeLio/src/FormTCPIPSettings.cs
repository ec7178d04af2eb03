/*
 * A settings dialog for the network parameters of a device and the port the PC listens on. The
 * caller fills the public fields before showing it, the Load handler copies them into the
 * controls, and the OK handler copies the edited values back. The constructor flag picks the
 * layout: with a device, the device group is shown and edited; without one, only the listen port
 * is edited and the group is hidden. In auto port mode the device port is the last byte of the
 * device address plus 50000, and any change to the device port is copied into the listen port.
 */
namespace DordeLio
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Net;
  using System.Runtime.CompilerServices;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// TCP/IP settings form class
  /// </summary>
  public class FormTCPIPSettings : FormImagerOptions
  {
    #region Fields

    /// <summary>
    /// Set once in the constructor. It decides which panel Load shows, whether Enabling does
    /// anything, and whether OK writes the device fields back.
    /// </summary>
    private bool DeviceIsConnected;

    /// <summary>
    /// Specifies the address of the device
    /// </summary>
    public IPAddress DeviceAddress;
    /// <summary>
    /// Specifies the destination address of the PC
    /// </summary>
    public IPAddress SendToAddress;
    /// <summary>
    /// Specifies the device subnet mask
    /// </summary>
    public IPAddress SubnetMask;
    /// <summary>
    /// Specifies the device MAC address
    /// </summary>
    public ulong MACAddress;
    /// <summary>
    /// Port number of the device
    /// </summary>
    public ushort PortNumber;

    /// <summary>
    /// Port number to listen
    /// </summary>
    public ushort ListenPortNumber;

    /// <summary>
    /// Name of device previously
    /// </summary>
    public string DeviceName;

    /// <summary>
    /// Auto udp port number mode
    /// </summary>
    public bool AutoPortNo;
    
    #endregion

    #region Controls

    private IPAddressControlLib.IPAddressControl ipAddressControlDevice;
    private IPAddressControlLib.IPAddressControl ipAddressControlSentoTo;
    private System.Windows.Forms.CheckBox checkBoxAutoPortNo;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Label labelListenPortNo;
    private System.Windows.Forms.GroupBox groupBoxDevice;
    private System.Windows.Forms.NumericUpDown numericUpDownListenPortNo;
    private IPAddressControlLib.IPAddressControl ipAddressControlMask;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Label labelDevice;
    private System.Windows.Forms.Label labelSendTo;
    private System.Windows.Forms.Label labelMask;
    private System.Windows.Forms.Label labelPortNo;
    private System.Windows.Forms.NumericUpDown numericUpDownPortNo;
    private System.Windows.Forms.Label labelNoDeviceConnected;
    private System.Windows.Forms.TextBox textBoxMACAddress;
    private System.Windows.Forms.Label labelMACAddress;
    /// <summary>
    /// Owns the tool tip and is disposed by DisposeComponents.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    #region Constructors

    /// <summary>
    /// Create new instance of the class
    /// </summary>
    /// <param name="DeviceIsConnected">Specifies is device connected</param>
    public FormTCPIPSettings([MarshalAs(UnmanagedType.U1)] bool DeviceIsConnected)
    {
      // The flag stays false only if InitializeComponent throws. The finally block then disposes
      // the partly built form, and the exception still reaches the caller.
      bool flag = false;
      try
      {
        InitializeComponent();
        DeviceName = "";
        this.DeviceIsConnected = DeviceIsConnected;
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

    #endregion

    #region Public methods

    /// <summary>
    /// Converts the IP Address to a formated string
    /// </summary>
    /// <param name="addr">IP address</param>
    /// <returns>Formated string</returns>
    protected string FormatAddress(IPAddress addr)
    {
      long num1 = addr.Address;
      return string.Format("{0,3}.{1,3}.{2,3}.{3,3}",
        num1 & 255L,
         num1 >> 8 & 255L,
        num1 >> 16 & 255L,
        num1 >> 24 & 255L);
    }

    /// <summary>
    /// Parses an IP Address string to an IPAddress object
    /// </summary>
    /// <param name="str">IP Address string</param>
    /// <returns>IPAddress object</returns>
    protected IPAddress ParseAddress(string str)
    {
      // Returns null unless there are exactly four dot-separated parts and each trimmed part
      // parses as a byte from 0 to 255.
      string[] strArray = str.Split('.');
      long num1 = 0L;
      if (strArray.Length == 4)
      {
        int index = 0;
        int num2 = 0;
        do
        {
          byte result;
          if (!byte.TryParse(strArray[index].Trim(), out result))
          {
            return null;
          }
          num1 |= (long) (uint) result << num2;
          ++index;
          num2 += 8;
        }
        while (num2 < 32);
        return new IPAddress(num1);
      }
      return null;
    }


    #endregion

    #region Protected methods

    /// <summary>
    /// Enables editing controls by depending on the current device state
    /// </summary>
    protected void Enabling()
    {
      // Without a device nothing is changed, because the group holding these controls is hidden.
      // With a device, the port spinner is locked while auto mode is on, since its value then
      // comes from the address.
      if (DeviceIsConnected)
      {
        this.numericUpDownPortNo.Enabled = !this.checkBoxAutoPortNo.Checked;
      }
    }

    #endregion

    #region Form events

    /// <summary>
    /// Form load event handler
    /// </summary>
    /// <param name="sender">Event sender object</param>
    /// <param name="e">Event arguments</param>
    private void FormTCPIPSettings_Load(object sender, System.EventArgs e)
    {
      // A "{0}" placeholder in the label is filled with the device name in parentheses. Without a
      // device or a name, its three characters are removed instead.
      if (this.labelDevice.Text.Contains("{0}"))
      {
        this.labelDevice.Text = (!DeviceIsConnected || string.IsNullOrEmpty(DeviceName) ? labelDevice.Text.Remove(this.labelDevice.Text.IndexOf("{0}"), 3) : string.Format(this.labelDevice.Text, "(" + DeviceName + ")"));
      }

      // The listen port is set before the device port. Setting the device port spinner later can
      // raise its ValueChanged handler, which copies that value over the listen port.
      this.SetNumericUpDown(this.numericUpDownListenPortNo, this.ListenPortNumber);

      if (DeviceIsConnected)
      {
        // X12 pads to the twelve hex digits of a MAC address. A separator goes in every two digits. Each insert
        // adds three characters, so the next position moves by 5. For example, 0x0012AB34 gives
        // "00 : 00 : 00 : 12 : AB : 34".
        string str = this.MACAddress.ToString("X12");

        for (int startIndex = 2; startIndex < str.Length; startIndex += 5)
        {
          str = str.Insert(startIndex, " : ");
        }

        this.textBoxMACAddress.Text = str;

        // The addresses are filled in before the checkbox is set, so the CheckedChanged handler
        // derives the auto port from the loaded device address.
        this.ipAddressControlDevice.Text = FormatAddress(this.DeviceAddress);
        this.ipAddressControlSentoTo.Text = FormatAddress(this.SendToAddress);
        this.ipAddressControlMask.Text = FormatAddress(this.SubnetMask);
        this.SetNumericUpDown(this.numericUpDownPortNo, this.PortNumber);
        checkBoxAutoPortNo.Checked = this.AutoPortNo;
        // The form shrinks by the height of whichever panel it hides, so no empty space is left
        // behind.
        this.Height = this.Height - this.labelNoDeviceConnected.Height;
        this.labelNoDeviceConnected.Visible = false;
      }
      else
      {
        this.Height = this.Height - this.groupBoxDevice.Height;
        this.groupBoxDevice.Visible = false;
      }
    }

    #endregion

    #region Control events

    /// <summary>
    /// OK button Click event handler
    /// </summary>
    /// <param name="sender">Event sender object</param>
    /// <param name="e">Event arguments</param>
    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // The listen port is always saved. The device fields are saved only when a device is
      // connected; otherwise the caller's values stay unchanged. Both spinners have a Maximum of
      // 65535, which fits the ushort range.
      this.ListenPortNumber = Convert.ToUInt16(this.numericUpDownListenPortNo.Value);
      if (DeviceIsConnected)
      {
        this.DeviceAddress = this.ipAddressControlDevice.IPAddress;
        this.SendToAddress = this.ipAddressControlSentoTo.IPAddress;
        this.SubnetMask = this.ipAddressControlMask.IPAddress;
        this.PortNumber = Convert.ToUInt16(this.numericUpDownPortNo.Value);
        this.AutoPortNo = this.checkBoxAutoPortNo.Checked;
      }
    }

    /// <summary>
    /// Device port number value changed event handler
    /// </summary>
    /// <param name="sender">Event sender object</param>
    /// <param name="e">Event arguments</param>
    private void numericUpDownPortNo_ValueChanged(object sender, System.EventArgs e)
    {
      // Keeps the listen port equal to the device port after every change, including changes made
      // by auto mode.
      this.numericUpDownListenPortNo.Value = this.numericUpDownPortNo.Value;
    }

    /// <summary>
    /// AutoPortNo checkbox state changed event handler
    /// </summary>
    /// <param name="sender">Event sender object</param>
    /// <param name="e">Event arguments</param>
    private void checkBoxAutoPortNo_CheckedChanged(object sender, System.EventArgs e)
    {
      if (this.checkBoxAutoPortNo.Checked)
        this.SetNumericUpDown(this.numericUpDownPortNo, this.ipAddressControlDevice.IPAddress.GetAddressBytes()[3] + 50000);
      Enabling();
    }

    /// <summary>
    /// Device IP address TextChanged event handler
    /// </summary>
    /// <param name="sender">Event sender object</param>
    /// <param name="e">Event arguments</param>
    private void ipAddressControlDevice_TextChanged(object sender, System.EventArgs e)
    {
      // Recomputes the auto port whenever the address text changes, so the port follows the
      // address as it is typed.
      if (this.checkBoxAutoPortNo.Checked)
        this.SetNumericUpDown(this.numericUpDownPortNo, this.ipAddressControlDevice.IPAddress.GetAddressBytes()[3] + 50000);
      Enabling();
    }
    #endregion

    #region Generated code

    /// <summary>
    /// Disposes the components container of the form.
    /// </summary>
    private void DisposeComponents()
    {
      System.ComponentModel.IContainer container = this.components;
      if (container != null)
      {
        container.Dispose();
      }
    }

    /// <summary>
    /// Handles the Disposed event for the Form control.
    /// </summary>
    /// <param name="disposing">
    /// if set to <c>true</c> indicates that the method has been called directly 
    /// or indirectly by a user's code.
    /// </param>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The finally block makes sure base disposal runs even if disposing the components throws.
      // The return skips the non-disposing call below.
      if (disposing)
      {
        try
        {
          this.DisposeComponents();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      base.Dispose(false);
    }


    /// <summary>
    /// Builds the controls, applies the localized resources and wires the event handlers. BeginInit
    /// and SuspendLayout are paired with EndInit and ResumeLayout at the end, so layout runs once.
    /// The device controls sit inside groupBoxDevice, so hiding the group hides all of them. The
    /// DialogResult values on OK and Cancel close the dialog with that result.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTCPIPSettings));
      this.buttonOK = new Button();
      this.buttonCancel = new Button();
      this.labelDevice = new Label();
      this.labelSendTo = new Label();
      this.labelMask = new Label();
      this.labelPortNo = new Label();
      this.numericUpDownPortNo = new NumericUpDown();
      this.ipAddressControlDevice = new IPAddressControlLib.IPAddressControl();
      this.ipAddressControlSentoTo = new IPAddressControlLib.IPAddressControl();
      this.ipAddressControlMask = new IPAddressControlLib.IPAddressControl();
      this.checkBoxAutoPortNo = new CheckBox();
      this.toolTip = new ToolTip(this.components);
      this.labelListenPortNo = new Label();
      this.groupBoxDevice = new GroupBox();
      this.numericUpDownListenPortNo = new NumericUpDown();
      this.labelNoDeviceConnected = new Label();
      this.textBoxMACAddress = new System.Windows.Forms.TextBox();
      this.labelMACAddress = new System.Windows.Forms.Label();
      ((ISupportInitialize)(this.numericUpDownPortNo)).BeginInit();
      this.groupBoxDevice.SuspendLayout();
      ((ISupportInitialize)(this.numericUpDownListenPortNo)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // labelDevice
      // 
      resources.ApplyResources(this.labelDevice, "labelDevice");
      this.labelDevice.Name = "labelDevice";
      // 
      // labelSendTo
      // 
      resources.ApplyResources(this.labelSendTo, "labelSendTo");
      this.labelSendTo.Name = "labelSendTo";
      // 
      // labelMask
      // 
      resources.ApplyResources(this.labelMask, "labelMask");
      this.labelMask.Name = "labelMask";
      // 
      // labelPortNo
      // 
      resources.ApplyResources(this.labelPortNo, "labelPortNo");
      this.labelPortNo.Name = "labelPortNo";
      // 
      // numericUpDownPortNo
      // 
      resources.ApplyResources(this.numericUpDownPortNo, "numericUpDownPortNo");
      this.numericUpDownPortNo.Maximum = new Decimal(new int[] { 65535, 0, 0, 0 });
      this.numericUpDownPortNo.Name = "numericUpDownPortNo";
      this.numericUpDownPortNo.ValueChanged += new System.EventHandler(this.numericUpDownPortNo_ValueChanged);
      // 
      // ipAddressControlDevice
      // 
      this.ipAddressControlDevice.AllowInternalTab = false;
      resources.ApplyResources(this.ipAddressControlDevice, "ipAddressControlDevice");
      this.ipAddressControlDevice.AutoHeight = true;
      this.ipAddressControlDevice.BackColor = System.Drawing.SystemColors.Window;
      this.ipAddressControlDevice.BorderStyle = BorderStyle.Fixed3D;
      this.ipAddressControlDevice.Cursor = Cursors.IBeam;
      this.ipAddressControlDevice.Name = "ipAddressControlDevice";
      this.ipAddressControlDevice.ReadOnly = false;
      this.ipAddressControlDevice.TextChanged += new System.EventHandler(this.ipAddressControlDevice_TextChanged);
      // 
      // ipAddressControlSentoTo
      // 
      this.ipAddressControlSentoTo.AllowInternalTab = false;
      resources.ApplyResources(this.ipAddressControlSentoTo, "ipAddressControlSentoTo");
      this.ipAddressControlSentoTo.AutoHeight = true;
      this.ipAddressControlSentoTo.BackColor = System.Drawing.SystemColors.Window;
      this.ipAddressControlSentoTo.BorderStyle = BorderStyle.Fixed3D;
      this.ipAddressControlSentoTo.Cursor = Cursors.IBeam;
      this.ipAddressControlSentoTo.Name = "ipAddressControlSentoTo";
      this.ipAddressControlSentoTo.ReadOnly = false;
      // 
      // ipAddressControlMask
      // 
      this.ipAddressControlMask.AllowInternalTab = false;
      resources.ApplyResources(this.ipAddressControlMask, "ipAddressControlMask");
      this.ipAddressControlMask.AutoHeight = true;
      this.ipAddressControlMask.BackColor = System.Drawing.SystemColors.Window;
      this.ipAddressControlMask.BorderStyle = BorderStyle.Fixed3D;
      this.ipAddressControlMask.Cursor = Cursors.IBeam;
      this.ipAddressControlMask.Name = "ipAddressControlMask";
      this.ipAddressControlMask.ReadOnly = false;
      // 
      // checkBoxAutoPortNo
      // 
      resources.ApplyResources(this.checkBoxAutoPortNo, "checkBoxAutoPortNo");
      this.checkBoxAutoPortNo.Name = "checkBoxAutoPortNo";
      this.toolTip.SetToolTip(this.checkBoxAutoPortNo, resources.GetString("checkBoxAutoPortNo.ToolTip"));
      this.checkBoxAutoPortNo.UseVisualStyleBackColor = true;
      this.checkBoxAutoPortNo.CheckedChanged += new EventHandler(this.checkBoxAutoPortNo_CheckedChanged);
      // 
      // labelListenPortNo
      // 
      resources.ApplyResources(this.labelListenPortNo, "labelListenPortNo");
      this.labelListenPortNo.Name = "labelListenPortNo";
      // 
      // groupBoxDevice
      // 
      resources.ApplyResources(this.groupBoxDevice, "groupBoxDevice");
      this.groupBoxDevice.Controls.Add(this.textBoxMACAddress);
      this.groupBoxDevice.Controls.Add(this.labelMACAddress);
      this.groupBoxDevice.Controls.Add(this.labelDevice);
      this.groupBoxDevice.Controls.Add(this.checkBoxAutoPortNo);
      this.groupBoxDevice.Controls.Add(this.labelSendTo);
      this.groupBoxDevice.Controls.Add(this.ipAddressControlMask);
      this.groupBoxDevice.Controls.Add(this.labelMask);
      this.groupBoxDevice.Controls.Add(this.ipAddressControlSentoTo);
      this.groupBoxDevice.Controls.Add(this.labelPortNo);
      this.groupBoxDevice.Controls.Add(this.ipAddressControlDevice);
      this.groupBoxDevice.Controls.Add(this.numericUpDownPortNo);
      this.groupBoxDevice.Name = "groupBoxDevice";
      this.groupBoxDevice.TabStop = false;
      // 
      // numericUpDownListenPortNo
      // 
      resources.ApplyResources(this.numericUpDownListenPortNo, "numericUpDownListenPortNo");
      this.numericUpDownListenPortNo.Maximum = new Decimal(new int[] { 65535, 0, 0, 0 });
      this.numericUpDownListenPortNo.Name = "numericUpDownListenPortNo";
      // 
      // labelNoDeviceConnected
      // 
      resources.ApplyResources(this.labelNoDeviceConnected, "labelNoDeviceConnected");
      this.labelNoDeviceConnected.Name = "labelNoDeviceConnected";
      // 
      // textBoxMACAddress
      // 
      resources.ApplyResources(this.textBoxMACAddress, "textBoxMACAddress");
      this.textBoxMACAddress.Name = "textBoxMACAddress";
      this.textBoxMACAddress.ReadOnly = true;
      // 
      // labelMACAddress
      // 
      resources.ApplyResources(this.labelMACAddress, "labelMACAddress");
      this.labelMACAddress.Name = "labelMACAddress";
      // 
      // FormTCPIPSettings
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.groupBoxDevice);
      this.Controls.Add(this.labelNoDeviceConnected);
      this.Controls.Add(this.labelListenPortNo);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.numericUpDownListenPortNo);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = "FormTCPIPSettings";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new EventHandler(this.FormTCPIPSettings_Load);
      ((ISupportInitialize)(this.numericUpDownPortNo)).EndInit();
      this.groupBoxDevice.ResumeLayout(false);
      this.groupBoxDevice.PerformLayout();
      ((ISupportInitialize)(this.numericUpDownListenPortNo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
