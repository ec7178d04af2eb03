/*
 * A dockable tool window holds a video panel and takes its window and tab title from one of three
 * labels, picked by the current mode. Changing Mode retitles the window. Resizing the video panel
 * raises OnToolEventGrabber_Resized with this window as sender. ShowExt reopens the window only if
 * it was visible when HideExt last ran.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace DordeLio
{
public class ToolEventGrabber : WeifenLuo.WinFormsUI.Docking.DockContent
{

public enum TMode
{
  none,
  eventgrabber,
  linescanner
}


// Methods

public ToolEventGrabber()
{
// flag stays false if setup throws, so the finally block disposes the half-built window before the
// exception leaves the constructor.
bool flag = false;
try
{		
  this.InitializeComponent();
  this.DoubleBuffered = true;
  this.mode = TMode.none;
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


public void HideExt()
{
// Read before Hide, which sets Visible to false.
this.MustRestore = this.Visible;
this.Hide();

}

public void ShowExt()
{
if (this.MustRestore)
{
  this.Show();

}

}


public event EventHandler OnToolEventGrabber_Resized
{
[MethodImpl(MethodImplOptions.Synchronized)]
add
{
  // Synchronized locks the instance, so a concurrent add and remove cannot lose a handler.
  this.resizedHandler = (EventHandler) Delegate.Combine(this.resizedHandler, value);
}
[MethodImpl(MethodImplOptions.Synchronized)]
remove
{
  this.resizedHandler = (EventHandler) Delegate.Remove(this.resizedHandler, value);
}
}

protected void raise_OnToolEventGrabber_Resized(object value0, EventArgs value1)
{
// The local copy makes the null check and the call use the same delegate.
EventHandler handler =  this.resizedHandler;
	
if (handler != null)
{ 
  handler(value0, value1);
}

}
private void DisposeComponents()
{
Container container =  this.components;

if (container != null)
{ 
  ((IDisposable) container).Dispose();

}

}



// Properties

public TMode Mode
{
get
{
return this.mode;


}

set
{
// Assigning the current mode again does nothing and leaves the title unchanged.
if (this.mode != value)
{
  this.mode = value;
  this.UpdateTitle();

}


}


}


public void UpdateTitle()
{
TMode currentMode =  this.mode;

	
switch (currentMode)
{
  case TMode.eventgrabber:	
	this.Text = this.labelEventGrabber.Text;

	   break;
  case TMode.linescanner:	
	this.Text = this.labelLinescanner.Text;

	   break;
  // TMode.none and any undefined value use labelSecondView's text.
  default:	
	this.Text = this.labelSecondView.Text;
	
	 break;
}

base.TabText = this.Text;

}



// Fields


public System.Resources.ResourceManager rm; 
public Panel VideoPanel;
private Label labelLinescanner; 
private Label labelEventGrabber; 
private Label labelSecondView; 
private System.EventHandler resizedHandler; 
protected bool MustRestore;
private TMode mode;

private Container components;

private void InitializeComponent()
{
System.ComponentModel.ComponentResourceManager resources =  new System.ComponentModel.ComponentResourceManager(typeof(ToolEventGrabber));
	

this.VideoPanel = new Panel();
this.labelSecondView = new Label();
this.labelLinescanner = new Label();
this.labelEventGrabber = new Label();
this.VideoPanel.SuspendLayout();
base.SuspendLayout();
this.VideoPanel.Controls.Add(this.labelSecondView);
this.VideoPanel.Controls.Add(this.labelLinescanner);
this.VideoPanel.Controls.Add(this.labelEventGrabber);
resources.ApplyResources( this.VideoPanel, "VideoPanel");
this.VideoPanel.Name = "VideoPanel";
this.VideoPanel.Resize += new EventHandler( this.VideoPanel_Resize);
resources.ApplyResources( this.labelSecondView, "labelSecondView");
this.labelSecondView.Name = "labelSecondView";
resources.ApplyResources( this.labelLinescanner, "labelLinescanner");
this.labelLinescanner.Name = "labelLinescanner";
resources.ApplyResources( this.labelEventGrabber, "labelEventGrabber");
this.labelEventGrabber.Name = "labelEventGrabber";
resources.ApplyResources(this, "$this");
base.AutoScaleMode = AutoScaleMode.Font;
base.Controls.Add(this.VideoPanel);
base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
this.DoubleBuffered = true;
base.HideOnClose = true;
base.Name = "ToolEventGrabber";
this.VideoPanel.ResumeLayout(false);
this.VideoPanel.PerformLayout();
base.ResumeLayout(false);

}

private void VideoPanel_Resize(object sender, EventArgs e)
{
this.raise_OnToolEventGrabber_Resized(this, new EventArgs());

}

[HandleProcessCorruptedStateExceptions]
protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing)
{
  // The base dispose still runs if disposing the components throws.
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
