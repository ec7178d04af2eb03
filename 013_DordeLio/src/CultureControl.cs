using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Miralor
{
  /// <summary>
  /// Re-applies a form's localized resources (texts, places, sizes) for one culture.
  /// </summary>
  public class CultureControl
  {
    protected CultureInfo Culture;

    public CultureControl(CultureInfo ci)
    {
      Culture = ci;
    }

    public void ApplyResources(Control ctrl)
    {
      ComponentResourceManager resources = new ComponentResourceManager(ctrl.GetType());
      // "$this" is the resource prefix of the control itself.
      resources.ApplyResources(ctrl, "$this", Culture);
      ApplyResources(resources, ctrl.Controls);
    }

    protected void ApplyResources(ComponentResourceManager resources, Control.ControlCollection controls)
    {
      foreach (Control c in controls)
      {
        // Children are looked up by Name in the top control's resources, so nested user controls'
        // own resources are not read.
        resources.ApplyResources(c, c.Name, Culture);
        ApplyResources(resources, c.Controls);
      }
    }
  }
}
