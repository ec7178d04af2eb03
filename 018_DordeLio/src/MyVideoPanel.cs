/*
 * A video panel that raises LeftDoubleClick for each left-button double-click message. It also
 * reports the cursor position and its own top-left corner, both converted through the parent
 * control. When either property is read from a thread other than the parent's, the conversion is
 * run on that thread with Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DordeLio {
    public class MyVideoPanel : System.Windows.Forms.Panel {
        private System.ComponentModel.Container components = null;
        [field: NonSerialized]
        public event EventHandler LeftDoubleClick;
        public MyVideoPanel() {}
        
        /// <summary>
        /// Returns the cursor in the parent's client coordinates, not the panel's own. Parent must
        /// be set.
        /// </summary>
        public Point ClientCursorCoordinates {
            get {
                if(this.Parent.InvokeRequired) {
                    return (Point) this.Parent.Invoke(new PointEventHandler(this.Parent.PointToClient), new Object[]{Cursor.Position});
                } else {
                    return this.Parent.PointToClient(Cursor.Position);
                }
            }
        }
        
        /// <summary>
        /// Location is relative to the parent's client area, so converting it through the parent
        /// gives the panel's top-left corner on screen.
        /// </summary>
        public Point AbsoluteLocation {
            get {
                if(this.Parent.InvokeRequired) {
                    return (Point) this.Parent.Invoke(new PointEventHandler(this.Parent.PointToScreen), new Object[]{this.Location});
                } else {
                    return this.Parent.PointToScreen(this.Location);
                }
            }
        }
        
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    if(components != null) 
                        components.Dispose();
                } 
            }
            finally {
                base.Dispose(disposing);
            }
        }
        private delegate Point PointEventHandler(Point Location);
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message msg) {
           const int WM_LBUTTONDBLCLK = 0x0203;
           // The event fires before base.WndProc, and the message is still passed on, so normal
           // double-click handling runs too.
           if(msg.Msg == WM_LBUTTONDBLCLK) {
               EventHandler handler = LeftDoubleClick;
               if(handler != null) {
                   handler(this, new System.EventArgs());
               }
           }
           base.WndProc(ref msg);
        } 

    }//MyVideoPanel
 }//namespace DordeLio
