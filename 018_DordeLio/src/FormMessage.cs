/*
 * Shows a configurable replacement for the standard message box and stores the user's answer in a
 * ConfigAppl.Msg record. The constructor stores the settings and builds any option checkboxes. A
 * caller may then call SetButtonTexts or SetDetails, or set hWndMonitorAppl, and must do so before
 * the form loads, because the Load handler reads them while it sizes the form and places each
 * control. ShowMessage either returns the stored answer without showing anything or displays the
 * form modally or modelessly. FormClosing writes the chosen answer, the option states and the Ask
 * flag back into the shared Msg object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace DordeLio
{
public class FormMessage : System.Windows.Forms.Form
{
    /// <summary>
    /// When true, FormClosing also recomputes Message.Ask after a Cancel close. The constructor
    /// resets it to false, so a caller has to set it after construction.
    /// </summary>
    public Boolean Bookmark_NeverAskMeAgain_Question_OnCancel = false;
    /// <summary>
    /// Window handle that the timer messages every 200 ms while the form is open. The timer is
    /// started in Load only when this is non-null, so it has to be set before the form is shown.
    /// </summary>
    public unsafe HWND__* hWndMonitorAppl   = null;
    
    /// <summary>
    /// Supplies the option checkbox texts and the window titles chosen in Load, using the
    /// Str_Error, Str_Question, Str_Warning and Str_Information keys.
    /// </summary>
    protected ResourceManager  Rm;
    protected MessageBoxButtons MbButtons;
    protected MessageBoxIcon    MbIcon;
    protected MessageBoxDefaultButton MbDefaultButton;
    /// <summary>
    /// When true, one of the two "never again" checkboxes is shown, and ShowMessage may skip the
    /// dialog when Message.Ask is false.
    /// </summary>
    protected bool ShowNeverAskMeQuestion;
    /// <summary>
    /// Shared record that is read at setup for the initial option states and the stored answer, and
    /// written in FormClosing.
    /// </summary>
    protected ConfigAppl.Msg Message;
    /// <summary>
    /// Null keeps the resource texts. Otherwise entry i goes to the i-th visible button from left
    /// to right.
    /// </summary>
    protected string[] AlernativeButtonTexts = null;

    // Options:
    protected System.Windows.Forms.CheckBox[]            checkBoxesOptions = null;
    /// <summary>
    /// Created only by SetDetails. Null means Load reserves no row for a details button.
    /// </summary>
    protected System.Windows.Forms.Button                btnDetails;
    protected System.Windows.Forms.Panel                 pnlDetails;

    /// <summary>
    /// Runs only when hWndMonitorAppl is set, with a 200 ms interval set in InitializeComponent.
    /// </summary>
    private System.Windows.Forms.Timer timerMessage;
    private System.Windows.Forms.Label labelMessage;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.CheckBox checkBoxNeverAskMeAgain;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonYes;
    private System.Windows.Forms.Button buttonNo;
    private System.Windows.Forms.Button buttonIgnore;
    private System.Windows.Forms.Button buttonAbort;
    private System.Windows.Forms.Button buttonRetry;
    private System.Windows.Forms.CheckBox checkBoxNeverShowThisMsgAgain;
    private System.ComponentModel.IContainer components;

    public unsafe FormMessage
    (
        ResourceManager             rm,
        string                      msg,
        MessageBoxButtons               mbButtons,
        MessageBoxIcon                  mbIcon,
        MessageBoxDefaultButton         mbDefaultButton,
        string[]                        optIDs,
        bool                            showNeverAskMeQuestion,
        ConfigAppl.Msg              message
    )
    {
        // Stays false until every setup step has run, so the finally block below can tell that
        // construction failed.
        Boolean bOk = false;
        try
        {
            InitializeComponent();
            //
            // Set the message form's fields:
            Rm                       = rm;
            labelMessage.Text        = msg;
            MbButtons                = mbButtons;
            MbIcon                   = mbIcon;
            MbDefaultButton          = mbDefaultButton; 
            ShowNeverAskMeQuestion        = showNeverAskMeQuestion;
            // Rm and Message must be assigned before SetOptions below, because it reads both for
            // the checkbox texts and their initial states.
            Message                  = message;
            //
            Bookmark_NeverAskMeAgain_Question_OnCancel = false;
            hWndMonitorAppl = null;
            //
            AlernativeButtonTexts = null;
            //
            SetOptions(optIDs);
            bOk = true;
        }
        finally
        {
            // If InitializeComponent or SetOptions throws, the partly built form is disposed
            // before the exception propagates to the caller.
            if (!bOk) base.Dispose(true);
        }
    }
    /// <summary>
    /// Copies the caller's array, so reassigning its elements later has no effect. Must be called
    /// before the form loads, because only Load applies the texts.
    /// </summary>
    public void SetButtonTexts(string[] Texts)
    {
            AlernativeButtonTexts = new string[Texts.Length];
            for (int i = 0; i < Texts.Length; i++) AlernativeButtonTexts[i] = Texts[i];
    }
    /// <summary>
    /// Modal display returns the answer from ShowDialog. Modeless display returns OK at once, and
    /// the real answer can only be read from DialogResult or Message after the form closes.
    /// </summary>
    public DialogResult ShowMessage
    (
        IWin32Window owner,
        Boolean modal
    )
    {
        //
        // If user has decided to never receive such reminders -> don't show the Msg and return a default answer:
        if (ShowNeverAskMeQuestion && !Message.Ask)
        {
            //
            // Return immediately the stored answer in such cases:
            this.Visible = false;
            // Skip path: the answer stored by an earlier dialog becomes the result, so the caller
            // sees the same value the user chose then.
            DialogResult = Message.Answ  ;
            Close();
            return DialogResult;
        }
        //
        if (modal) return ShowDialog(owner);
        // Provide means for modeless forms to close themselves when any answer button was pressed:
        buttonOK.Click+= new System.EventHandler(this.buttonOK_OnClick);
        // Every answer button gets the same closing handler. Each button's preset DialogResult
        // then tells FormClosing which answer to store.
        buttonCancel.Click += new System.EventHandler(this.buttonOK_OnClick);
        buttonYes.Click += new System.EventHandler(this.buttonOK_OnClick);
        buttonNo.Click += new System.EventHandler(this.buttonOK_OnClick);
        buttonIgnore.Click += new System.EventHandler(this.buttonOK_OnClick);
        buttonAbort.Click += new System.EventHandler(this.buttonOK_OnClick);
        buttonRetry.Click += new System.EventHandler(this.buttonOK_OnClick);
        // Show returns as soon as the form appears, so the value returned below does not reflect
        // the user's choice.
        Show(owner);
        return /* To Supporess Compiler Warning*/ DialogResult.OK;
    }
    /// <summary>
    /// Builds one checkbox per ID, with text looked up through Rm. A null ID gives empty text, and
    /// Load then hides that checkbox. A null or empty array leaves checkBoxesOptions null.
    /// </summary>
    public void SetOptions(string[] optIDs)
    {
        if (optIDs != null && optIDs.Length > 0)
        {
            // 
            checkBoxesOptions = new CheckBox[optIDs.Length];

            // Only the first three checkboxes are linked to Message.Opt, Opt1 and Opt2. Any
            // further ones start unchecked and are never saved.
            for (int i = 0; i < optIDs.Length; i++)
            {
                checkBoxesOptions[i] = new CheckBox();
                checkBoxesOptions[i].Name = "checkBoxOption" + i;
                checkBoxesOptions[i].UseVisualStyleBackColor = true;
                checkBoxesOptions[i].AutoSize = true;
                checkBoxesOptions[i].Text = optIDs[i] != null ? Rm.GetString(optIDs[i]) : "";

                switch (i)
                {
                    case 0: checkBoxesOptions[0].Checked = Message.Opt; break;
                    case 1: checkBoxesOptions[1].Checked = Message.Opt1; break;
                    case 2: checkBoxesOptions[2].Checked = Message.Opt2; break;
                }
                // The checkboxes are only added here. Load gives them their positions and
                // visibility.
                this.Controls.Add(checkBoxesOptions[i]);
            }
        }
        else checkBoxesOptions = null;
    }
    /// <summary>
    /// Adds a details button and keeps the caller's panel hidden until that button is clicked. Must
    /// run before Load, which moves the button into its own row.
    /// </summary>
    public void SetDetails(Panel panel)
    {
        btnDetails = new Button();
        btnDetails.Name = "btnDetails";
        btnDetails.Text = "Details ...";
        btnDetails.AutoSize = true;
        // This position is temporary, because Load moves the button to x = 35 below the other
        // controls.
        Point point = new Point(26, this.ClientSize.Height);
        btnDetails.Location = point;
        btnDetails.Click += new System.EventHandler(this.btnDetails_OnClick);

        pnlDetails = panel;
        panel.Visible = false;

        this.Controls.Add(btnDetails);
        this.Controls.Add(pnlDetails);
    }
    /// <summary>
    /// Text_OK through Text_Retry read or replace one designer button's caption directly.
    /// SetAlternativeTexts overwrites these captions at Load when alternative texts are set.
    /// </summary>
    public string Text_OK
    {
        set { buttonOK.Text = value; }
        get { return buttonOK.Text; }
    }
    public string Text_Yes
    {
        set { buttonYes.Text = value; }
        get { return buttonYes.Text; }
    }
    public string Text_No
    {
        set { buttonNo.Text = value; }
        get { return buttonNo.Text; }
    }
    public string Text_Cancel
    {
        set { buttonCancel.Text = value; }
        get { return buttonCancel.Text; }
    }
    public string Text_Ignore
    {
        set { buttonIgnore.Text = value; }
        get { return buttonIgnore.Text; }
    }
    public string Text_Abort
    {
        set { buttonAbort.Text = value; }
        get { return buttonAbort.Text; }
    }
    public string Text_Retry
    {
        set { buttonRetry.Text = value; }
        get { return buttonRetry.Text; }
    }

    #region Methodes, die im von Microsoft erzeugten Windows Forms Designer Code verwendet werden. 
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    private void DisposeComponents()
    {
        // The designer container holds the message timer, so disposing it also disposes the timer.
        if(components!=null) components.Dispose();
    }
    //
    // Change formsize:
    protected void IncreaseClientSize(int width, int height)
    {
        // Grows each dimension to the requested value plus a 10-pixel margin and never shrinks it.
        // Example: a 200x100 client area with a request of (150, 130) becomes 200x140, because 160
        // < 200 keeps the width and 140 > 100 raises the height. Passing 0 leaves a dimension
        // unchanged unless it is below 10.
        this.ClientSize = new Size
        (
            (ClientSize.Width  > (width  += 10)) ? ClientSize.Width  : width,
            (ClientSize.Height > (height += 10)) ? ClientSize.Height : height
        );
    }
    //
    //
    protected void SetAlternativeTexts(Button[] buttons)
    {
        //
        for (int i = 0, nMax = Math.Min(AlernativeButtonTexts.Length, buttons.Length); i < nMax; i++)
        {
            // AutoSize lets each button grow to fit its new text. Surplus texts are ignored, and
            // buttons without a text keep their resource caption.
            buttons[i].AutoSize = true;
            buttons[i].Text = AlernativeButtonTexts[i];
        }
        //
        this.ResumeLayout(true);
        // Resuming layout makes the AutoSize widths take effect before they are measured below.
        // Suspending again puts back the suspended state that Load expects.
        this.SuspendLayout();
        //
        int maxWidth = 0;
        // Example: button widths of 75, 110 and 90 give maxWidth 110. The next loop then turns
        // AutoSize off and sets all three to 110, so the row looks even.
        for (int i = 0, iMax = buttons.Length; i < iMax; i++) maxWidth = (buttons[i].Width > maxWidth) ? buttons[i].Width : maxWidth;
        for (int i = 0, iMax = buttons.Length; i < iMax; i++) { buttons[i].AutoSize = false; buttons[i].Width = maxWidth; }
        //
        this.ResumeLayout(true);
        // Suspends layout again, because Load goes on to place the buttons and resumes layout
        // itself afterwards.
        this.SuspendLayout();
    }
    /// <summary>
    /// Builds the controls from the form's embedded resources. The local Rm here hides the field of
    /// the same name, which the constructor assigns only after this method returns.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        ComponentResourceManager Rm = new ComponentResourceManager(typeof(FormMessage));
        this.labelMessage = new System.Windows.Forms.Label();
        this.buttonOK = new System.Windows.Forms.Button();
        this.checkBoxNeverAskMeAgain = new System.Windows.Forms.CheckBox();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonYes = new System.Windows.Forms.Button();
        this.buttonNo = new System.Windows.Forms.Button();
        this.buttonIgnore = new System.Windows.Forms.Button();
        this.buttonAbort = new System.Windows.Forms.Button();
        this.buttonRetry = new System.Windows.Forms.Button();
        this.checkBoxNeverShowThisMsgAgain = new System.Windows.Forms.CheckBox();
        this.timerMessage = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        // 
        // labelMessage
        // 
        Rm.ApplyResources(this.labelMessage, "labelMessage");
        this.labelMessage.Name = "labelMessage";
        // 
        // buttonOK
        // 
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        Rm.ApplyResources(this.buttonOK, "buttonOK");
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.UseVisualStyleBackColor = true;
        // 
        // checkBoxNeverAskMeAgain
        // 
        Rm.ApplyResources(this.checkBoxNeverAskMeAgain, "checkBoxNeverAskMeAgain");
        this.checkBoxNeverAskMeAgain.Name = "checkBoxNeverAskMeAgain";
        this.checkBoxNeverAskMeAgain.UseVisualStyleBackColor = true;
        // 
        // buttonCancel
        // 
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Rm.ApplyResources(this.buttonCancel, "buttonCancel");
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        // 
        // buttonYes
        // 
        this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
        Rm.ApplyResources(this.buttonYes, "buttonYes");
        this.buttonYes.Name = "buttonYes";
        this.buttonYes.UseVisualStyleBackColor = true;
        // 
        // buttonNo
        // 
        this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
        Rm.ApplyResources(this.buttonNo, "buttonNo");
        this.buttonNo.Name = "buttonNo";
        this.buttonNo.UseVisualStyleBackColor = true;
        // 
        // buttonIgnore
        // 
        this.buttonIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        Rm.ApplyResources(this.buttonIgnore, "buttonIgnore");
        this.buttonIgnore.Name = "buttonIgnore";
        this.buttonIgnore.UseVisualStyleBackColor = true;
        // 
        // buttonAbort
        // 
        this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
        Rm.ApplyResources(this.buttonAbort, "buttonAbort");
        this.buttonAbort.Name = "buttonAbort";
        this.buttonAbort.UseVisualStyleBackColor = true;
        // 
        // buttonRetry
        // 
        this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
        Rm.ApplyResources(this.buttonRetry, "buttonRetry");
        this.buttonRetry.Name = "buttonRetry";
        this.buttonRetry.UseVisualStyleBackColor = true;
        // 
        // checkBoxNeverShowThisMsgAgain
        // 
        Rm.ApplyResources(this.checkBoxNeverShowThisMsgAgain, "checkBoxNeverShowThisMsgAgain");
        this.checkBoxNeverShowThisMsgAgain.Name = "checkBoxNeverShowThisMsgAgain";
        this.checkBoxNeverShowThisMsgAgain.UseVisualStyleBackColor = true;
        // 
        // timerMessage
        // 
        this.timerMessage.Interval = 200;
        this.timerMessage.Tick += new System.EventHandler(this.timerMessage_Tick);
        // 
        // $this
        // 
        Rm.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.buttonRetry);
        this.Controls.Add(this.buttonAbort);
        this.Controls.Add(this.buttonIgnore);
        this.Controls.Add(this.buttonNo);
        this.Controls.Add(this.buttonYes);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.checkBoxNeverAskMeAgain);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.labelMessage);
        this.Controls.Add(this.checkBoxNeverShowThisMsgAgain);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Name = "FormMessage";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMessage_FormClosing);
        this.Load += new System.EventHandler(this.FormMessage_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Stacks the parts from top to bottom, growing the form after each one: the message label, a
    /// reserved button row, the option checkboxes, one "never again" checkbox and the details
    /// button. Button captions are replaced before the buttons are centred, because the centring
    /// uses their final widths.
    /// </summary>
    private unsafe void FormMessage_Load(object sender, EventArgs e)
    {
        // Layout stays suspended while the controls are placed, and is resumed after the button
        // switch below.
        this.SuspendLayout();
        //
        ClientSize = new Size(labelMessage.Location.X + labelMessage.Size.Width + 5, labelMessage.Location.Y + labelMessage.Size.Height + 5);
        // Example: a 300x40 label at (20, 20) gives a 325x65 client area and top = 70, which is
        // the y-position of every answer button. The next call reserves the button height plus 15,
        // plus IncreaseClientSize's 10-pixel margin.
        int top = ClientSize.Height + 5;
        IncreaseClientSize(0, top + buttonOK.Size.Height + 15);
        //
        //
        if (checkBoxesOptions != null) 
            if (checkBoxesOptions.Length > 0)
                for (int c = 0; c < checkBoxesOptions.Length; c++)
                {
                    // An option with empty text is hidden and takes up no space, so a null ID
                    // simply drops out of the layout.
                    if (checkBoxesOptions[c].Text.Length > 0)
                    {
                        // Each visible option sits at the current bottom edge, and the call below
                        // grows the form to include it.
                        checkBoxesOptions[c].Location = new Point(35, this.ClientSize.Height);
                        IncreaseClientSize(checkBoxesOptions[c].Right, checkBoxesOptions[c].Height + this.ClientSize.Height);
                        checkBoxesOptions[c].Visible = true;
                    }
                    else checkBoxesOptions[c].Visible = false;
                }
        //
        //
        if (ShowNeverAskMeQuestion)
        {
            // An OK-only dialog uses the "never show" checkbox and all other button sets use
            // "never ask". FormClosing reads the same checkbox for the same button set.
            if (MbButtons == MessageBoxButtons.OK)
            {
                checkBoxNeverShowThisMsgAgain.Location = new Point(35, this.ClientSize.Height);
                checkBoxNeverShowThisMsgAgain.Visible = true;
                IncreaseClientSize(checkBoxNeverShowThisMsgAgain.Size.Width + checkBoxNeverShowThisMsgAgain.Location.X, checkBoxNeverShowThisMsgAgain.Size.Height + ClientSize.Height);
            } 
            else
            {
                checkBoxNeverAskMeAgain.Location = new Point(35, ClientSize.Height);
                checkBoxNeverAskMeAgain.Visible = true;
                IncreaseClientSize(checkBoxNeverAskMeAgain.Size.Width + checkBoxNeverAskMeAgain.Location.X, checkBoxNeverAskMeAgain.Size.Height + ClientSize.Height);
            }
        }
        //
        // Add detail panel:
        if (btnDetails != null)
        {
            // Overrides the position set in SetDetails so the button lines up with the checkboxes
            // at x = 35.
            btnDetails.Location = new Point(35, ClientSize.Height);
            IncreaseClientSize(btnDetails.Right, btnDetails.Height + ClientSize.Height);
        }

        // If alternative texts are used.
        if (AlernativeButtonTexts != null)
        {
            // Each array lists the buttons in the left-to-right order used below, so entry i of
            // the alternative texts lands on the i-th visible button.
            switch (MbButtons)
            {
                case MessageBoxButtons.OK :
                    SetAlternativeTexts(new Button[] { buttonOK });
                    break;
                case MessageBoxButtons.OKCancel:
                    SetAlternativeTexts(new Button[] { buttonOK, buttonCancel });
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    SetAlternativeTexts(new Button[] { buttonAbort, buttonRetry, buttonIgnore });
                    break;
                case MessageBoxButtons.YesNoCancel:
                    SetAlternativeTexts(new Button[] { buttonYes, buttonNo, buttonCancel });
                    break;
                case MessageBoxButtons.YesNo:
                    SetAlternativeTexts(new Button[] { buttonYes, buttonNo });
                    break;
                case MessageBoxButtons.RetryCancel:
                    SetAlternativeTexts(new Button[] { buttonRetry, buttonCancel });
                    break;
            }
        }

        //
        switch (MbButtons)
        {
            // Each case first widens the form to fit the buttons and then positions them around
            // the horizontal midpoint. If MbDefaultButton names a button the set lacks,
            // AcceptButton is left unset.
            case MessageBoxButtons.OK: 
                IncreaseClientSize(buttonOK.Size.Width + 5, 0);
                // Example: client width 325 and button width 75 give x = 162 - 37 = 125, which
                // centres the single button.
                buttonOK.Location = new Point((ClientSize.Width >> 1) - (buttonOK.Size.Width >> 1), top);
                buttonOK.Visible = true;
                IncreaseClientSize(buttonOK.Location.X + buttonOK.Size.Width, buttonOK.Location.Y + buttonOK.Size.Height);
                if (MbDefaultButton == MessageBoxDefaultButton.Button1) this.AcceptButton = buttonOK;
                break;
            case MessageBoxButtons.OKCancel:
                IncreaseClientSize(buttonOK.Size.Width + buttonCancel.Size.Width + 10, 0);
                // The two buttons sit 5 pixels either side of the midpoint, leaving a 10-pixel gap
                // between them.
                int width = ClientSize.Width >> 1;
                buttonOK.Location = new Point(width - buttonOK.Size.Width - 5, top);
                buttonOK.Visible = true;
                buttonCancel.Location = new Point(width + 5, top);
                buttonCancel.Visible = true;
                IncreaseClientSize(buttonCancel.Location.X + buttonCancel.Size.Width, buttonCancel.Location.Y + buttonCancel.Size.Height);
                switch (MbDefaultButton)
                {
                    case MessageBoxDefaultButton.Button1: this.AcceptButton = buttonOK; break;
                    case MessageBoxDefaultButton.Button2: this.AcceptButton = buttonCancel; break;
                }
                break;
            case MessageBoxButtons.AbortRetryIgnore:
                IncreaseClientSize(buttonAbort.Size.Width + buttonRetry.Size.Width + buttonIgnore.Size.Width + 15, 0);
                width = ClientSize.Width >> 1;
                // The middle button is centred on the midpoint, and each outer button sits 5
                // pixels beyond it.
                buttonAbort.Location = new Point(width - (buttonRetry.Size.Width >> 1) - buttonAbort.Size.Width - 5, top);
                buttonAbort.Visible = true;
                buttonRetry.Location = new Point(width - (buttonRetry.Size.Width >> 1), top);
                buttonRetry.Visible = true;
                buttonIgnore.Location = new Point(width + (buttonRetry.Size.Width >> 1) + 5, top);
                buttonIgnore.Visible = true;
                IncreaseClientSize(buttonIgnore.Location.X + buttonIgnore.Size.Width, buttonIgnore.Location.Y + buttonIgnore.Size.Height);
                switch (MbDefaultButton)
                {
                    case MessageBoxDefaultButton.Button1: this.AcceptButton = buttonAbort; break;
                    case MessageBoxDefaultButton.Button2: this.AcceptButton = buttonRetry; break;
                    case MessageBoxDefaultButton.Button3: this.AcceptButton = buttonIgnore; break;
                }
                break;
            case MessageBoxButtons.YesNoCancel:
                IncreaseClientSize(buttonYes.Size.Width + buttonNo.Size.Width + buttonCancel.Size.Width + 15, 0);
                width = ClientSize.Width >> 1;
                // Same three-button arrangement as Abort/Retry/Ignore, with No as the centred
                // button.
                buttonYes.Location = new Point(width - (buttonNo.Size.Width >> 1) - buttonYes.Size.Width - 5, top);
                buttonYes.Visible = true;
                buttonNo.Location = new Point(width - (buttonNo.Size.Width >> 1), top);
                buttonNo.Visible = true;
                buttonCancel.Location = new Point(width + (buttonNo.Size.Width >> 1) + 5, top);
                buttonCancel.Visible = true;
                IncreaseClientSize(buttonCancel.Location.X + buttonCancel.Size.Width, buttonCancel.Location.Y + buttonCancel.Size.Height);
                switch (MbDefaultButton)
                {
                    case MessageBoxDefaultButton.Button1: this.AcceptButton = buttonYes; break;
                    case MessageBoxDefaultButton.Button2: this.AcceptButton = buttonNo; break;
                    case MessageBoxDefaultButton.Button3: this.AcceptButton = buttonCancel; break;
                }
                break;
            case MessageBoxButtons.YesNo:
                IncreaseClientSize(buttonYes.Size.Width + buttonNo.Size.Width + 10, 0);
                width = ClientSize.Width >> 1;
                buttonYes.Location = new Point(width - buttonYes.Size.Width - 5, top);
                buttonYes.Visible = true;
                buttonNo.Location = new Point(width + 5, top);
                buttonNo.Visible = true;
                IncreaseClientSize(buttonNo.Location.X + buttonNo.Size.Width, buttonNo.Location.Y + buttonNo.Size.Height);
                switch (MbDefaultButton)
                {
                    case MessageBoxDefaultButton.Button1: this.AcceptButton = buttonYes; break;
                    case MessageBoxDefaultButton.Button2: this.AcceptButton = buttonNo; break;
                }
                break;
            case MessageBoxButtons.RetryCancel:
                IncreaseClientSize(buttonRetry.Size.Width + buttonCancel.Size.Width + 10, 0);
                width = ClientSize.Width >> 1;
                buttonRetry.Location = new Point(width - buttonRetry.Size.Width - 5, top);
                buttonRetry.Visible = true;
                buttonCancel.Location = new Point(width + 5, top);
                buttonCancel.Visible = true;
                IncreaseClientSize(buttonCancel.Location.X + buttonCancel.Size.Width, buttonCancel.Location.Y + buttonCancel.Size.Height);
                switch (MbDefaultButton)
                {
                    case MessageBoxDefaultButton.Button1: this.AcceptButton = buttonRetry; break;
                    case MessageBoxDefaultButton.Button2: this.AcceptButton = buttonCancel; break;
                }
                break;
        }
        // Layout is resumed only after every control has its final position, so the form is laid
        // out once with everything in place.
        this.ResumeLayout(true);
        this.PerformLayout();
        //
        switch (MbIcon)
        {
            // MessageBoxIcon.Error and Stop share Hand's value, and Warning shares Exclamation's,
            // so these cases also cover those names.
            case MessageBoxIcon.Hand: this.Text = Rm.GetString("Str_Error"); break; // "Error"
            case MessageBoxIcon.Question: this.Text = Rm.GetString("Str_Question"); break; // "Question"
            case MessageBoxIcon.Exclamation: this.Text = Rm.GetString("Str_Warning"); break; // "Warning"
            default: this.Text = Rm.GetString("Str_Information"); break;  // "Information"
        }
        //
        //
        // Checking the host application; It can happen that the application with the modal form crashed.
        // The modal will remain open, because the form is in the same thread than the application.
        // Starting a timer loop with the Win API function calls for sending a dummy message
        // to the owner hwnd solves this problem.
        //
        if (hWndMonitorAppl != null) timerMessage.Enabled = true;
    }

    private void FormMessage_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The answer and options are stored only when the dialog was closed with something other
        // than Cancel and the question was actually being asked.
        if (DialogResult != DialogResult.Cancel && (!ShowNeverAskMeQuestion || Message.Ask))
        {
            // The the "Answ"-value can only be set if the user has supplied it explicitly -- (in the sence that
            // he closed the Msgbox with another button selection than cancel):
            Message.Answ = DialogResult;
            if (checkBoxesOptions != null) 
                if (checkBoxesOptions.Length > 0)
                    for (int c = 0; c < checkBoxesOptions.Length; c++)
                        switch (c)
                        {
                            // Only the first three checkboxes are saved, matching the three that
                            // SetOptions initialised.
                            case 0: Message.Opt  = checkBoxesOptions[0].Checked; break;
                            case 1: Message.Opt1 = checkBoxesOptions[1].Checked; break;
                            case 2: Message.Opt2 = checkBoxesOptions[2].Checked; break;
                        }
        }
        
        // Ask is stored as the inverse of the visible "never again" checkbox. Example: in a YesNo
        // dialog, the user ticks "never ask" and clicks Yes, so Answ becomes Yes and Ask becomes
        // false. The next ShowMessage with the question enabled then returns Yes without showing
        // the form.
        if (DialogResult != DialogResult.Cancel || this.Bookmark_NeverAskMeAgain_Question_OnCancel) Message.Ask = MbButtons == MessageBoxButtons.OK ? !checkBoxNeverShowThisMsgAgain.Checked : !checkBoxNeverAskMeAgain.Checked;
    }
    
    /// <summary>
    /// Sends message 1024 with zero parameters to the watched window on every tick, as the Load
    /// handler's comment describes.
    /// </summary>
    private unsafe void timerMessage_Tick(object sender, EventArgs e)
    {
        // Checking if the application is alive -- the presence of a expected window handle (hwnd):
        if (hWndMonitorAppl != null) global::Program.SendMessageA(hWndMonitorAppl, 1024u, 0u, 0);
    }
    /// <summary>
    /// Shared handler for every answer button in modeless mode. Closing the form triggers
    /// FormClosing, which stores the answer.
    /// </summary>
    private void buttonOK_OnClick(object sender, EventArgs e)
    {
        Close();
    }
    
    
    /// <summary>
    /// Shows the panel only once and leaves it open, so later clicks do nothing.
    /// </summary>
    private void btnDetails_OnClick(object sender, EventArgs e)
    {
        if (!pnlDetails.Visible)
        {
            this.SuspendLayout();
            // The panel first goes below the current content and the form grows to fit it. Docking
            // it at the bottom then stretches it across the form's width.
            pnlDetails.Location = new Point(0, ClientSize.Height);
            IncreaseClientSize(pnlDetails.Right, pnlDetails.Height + ClientSize.Height);
            pnlDetails.Visible = true;
            pnlDetails.Dock = DockStyle.Bottom;
            this.ResumeLayout(true);
            this.PerformLayout();
        }
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
        // On an explicit dispose, the designer container is released first, and the finally block
        // makes sure the base form is disposed even if that throws.
        if (disposing)
        {
            try
            {
                DisposeComponents();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else base.Dispose(false);
    }
}
}
