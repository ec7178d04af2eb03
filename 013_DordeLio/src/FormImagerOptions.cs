using System;
using System.Windows.Forms;

namespace DordeLio
{
  /// <summary>
  /// Base of the option dialogs: clamped writes to NumericUpDown controls and the
  /// fill (settings to controls) / earn (controls to settings) / enabling pattern.
  /// </summary>
  public class FormImagerOptions : Form
  {
    public enum Direction
    {
      Dir_In,
      Dir_Out,
      Horizontal,
      Vertical
    }

    /// <summary>
    /// Writes Value clamped to Minimum..Maximum; false when it had to be clamped.
    /// </summary>
    protected bool SetNumericUpDown(NumericUpDown numericUpDown, decimal Value)
    {
      if (Value < numericUpDown.Minimum)
      {
        numericUpDown.Value = numericUpDown.Minimum;
        return false;
      }
      if (Value > numericUpDown.Maximum)
      {
        numericUpDown.Value = numericUpDown.Maximum;
        return false;
      }
      numericUpDown.Value = Value;
      return true;
    }

    /// <summary>
    /// Rounds to the control's DecimalPlaces before the clamped write.
    /// </summary>
    protected bool SetNumericUpDown_RoundDouble(NumericUpDown numericUpDown, double Value)
    {
      return SetNumericUpDown(numericUpDown, (decimal)Math.Round(Value, numericUpDown.DecimalPlaces));
    }

    protected void SetNumericUpDownToMinimum(NumericUpDown numericUpDown)
    {
      numericUpDown.Value = numericUpDown.Minimum;
    }

    protected void SetNumericUpDownToMaximum(NumericUpDown numericUpDown)
    {
      numericUpDown.Value = numericUpDown.Maximum;
    }

    protected virtual void FillDialog()
    {
    }

    protected virtual void FillDialog(bool First)
    {
      FillDialog();
    }

    protected virtual void EarnDialog()
    {
    }

    protected virtual void Enabling()
    {
    }
  }
}
