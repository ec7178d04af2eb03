/*
 * Builds the list of ControlTriple entries for the measuring form, each tying a value-editing
 * control (a NumericUpDown or ComboBox) to one or two companion controls or to a composed caption
 * string, and hooks MagnifyingClick onto their Click events. CreateControlTriples fills the list
 * in a fixed order and passes it to ControlTriple_AddClickEvents before returning it. The name
 * lookups search the ControlTriples, ControlTriplesAlarms and ControlTriplesTTDiagram members by
 * Control.Name. A lookup finds only entries already present in those lists, and lists that are
 * null are skipped.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DordeLio
{
  public partial class FormMeasuring : FormImagerOptions, IWin32Window
  {
    /// <summary>
    /// Returns a new list on each call. Its order matters because GetControlTriple returns the
    /// first matching entry. Caption strings built here copy the label Text values at call time, so
    /// a later change to a label's Text does not reach existing entries. Handlers are attached
    /// before return, so calling this again adds MagnifyingClick a second time to the same
    /// controls.
    /// </summary>
    private List<ControlTriple> CreateControlTriples()
    {
      List<ControlTriple> res;
      res = new List<ControlTriple>();
      {
        // Most entries follow this pattern: the editing control plus its caption label, passed in
        // two argument positions. The inner braces only scope the local label variable, so each
        // block can reuse the name.
        System.Windows.Forms.Label label;
        label = labelDisplayFramerate;
        res.Add(new ControlTriple(numericUpDownDisplayFramerate, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelDisplayExtAvgPercentage;
        res.Add(new ControlTriple(numericUpDownDisplayExtAvgPercentage, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempRangeMax;
        res.Add(new ControlTriple(numericUpDownTempRangeMax, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempRangeMin;
        res.Add(new ControlTriple(numericUpDownTempRangeMin, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelDisplayReduceMode;
        res.Add(new ControlTriple(comboBoxDisplayReduceMode, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasureAreaMode;
        res.Add(new ControlTriple(comboBoxMeasureMode, label, label));
      }
      {
        // comboBoxMeasureMode2 shares labelMeasureAreaMode with the entry above. If that label is
        // stored as control or controlAlt, a lookup by its name returns the earlier
        // comboBoxMeasureMode entry.
        res.Add(new ControlTriple(comboBoxMeasureMode2, labelMeasureAreaMode));
      }
      {
        // Here the companion is a CheckBox rather than a Label, passed through the two-argument
        // constructor. Other checkbox- and radio-paired entries below use the same form.
        res.Add(new ControlTriple(numericUpDownMeasureAreaEmissivity, checkBoxMeasureAreaEmissivity));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasureLocX;
        res.Add(new ControlTriple(numericUpDownLocX, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasureLocY;
        res.Add(new ControlTriple(numericUpDownLocY, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasureSizeX;
        res.Add(new ControlTriple(numericUpDownSizeX, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasureSizeY;
        res.Add(new ControlTriple(numericUpDownSizeY, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelPolygonX;
        res.Add(new ControlTriple(numericUpDownPolygonX, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelPolygonY;
        res.Add(new ControlTriple(numericUpDownPolygonY, label, label));
      }

      {
        // The profile-point entries pass a composed caption string instead of a label: point
        // label, ": ", profile label, "/", axis label. For example, texts "P1", "Profile 1" and
        // "X" give "P1: Profile 1/X". Profile 1 and profile 2 controls reuse the same point and
        // axis labels, so only the profile part differs.
        System.Windows.Forms.Label label;
        label = labelTempProfileP1X;
        res.Add(new ControlTriple(numericUpDownTempProfile1P1X, labelTempProfileP1.Text + ": " + labelProfile1.Text + "/" + label.Text));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP1X;
        res.Add(new ControlTriple(numericUpDownTempProfile2P1X, labelTempProfileP1.Text + ": " + labelProfile2.Text + "/" + label.Text));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP1Y;
        res.Add(new ControlTriple(numericUpDownTempProfile1P1Y, labelTempProfileP1.Text + ": " + labelProfile1.Text + "/" + label.Text));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP1Y;
        res.Add(new ControlTriple(numericUpDownTempProfile2P1Y, labelTempProfileP1.Text + ": " + labelProfile2.Text + "/" + label.Text));
      }

      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP2X;
        res.Add(new ControlTriple(numericUpDownTempProfile1P2X, labelTempProfileP2.Text + ": " + labelProfile1.Text + "/" + label.Text));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP2X;
        res.Add(new ControlTriple(numericUpDownTempProfile2P2X, labelTempProfileP2.Text + ": " + labelProfile2.Text + "/" + label.Text));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP2Y;
        res.Add(new ControlTriple(numericUpDownTempProfile1P2Y, labelTempProfileP2.Text + ": " + labelProfile1.Text + "/" + label.Text));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileP2Y;
        res.Add(new ControlTriple(numericUpDownTempProfile2P2Y, labelTempProfileP2.Text + ": " + labelProfile2.Text + "/" + label.Text));
      }

      {
        // Range entries join the group box caption and the label text with a slash and also pass
        // the label itself. For example, "Range" and "Min" give "Range/Min". The histogram,
        // relative-temperature and zoom entries below use the same scheme.
        System.Windows.Forms.Label label;
        label = labelTempProfileMinRange;
        res.Add(new ControlTriple(numericUpDownTempProfileMinRange, groupBoxTempProfileRange.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempProfileMaxRange;
        res.Add(new ControlTriple(numericUpDownTempProfileMaxRange, groupBoxTempProfileRange.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTTDiagramInitialTime;
        res.Add(new ControlTriple(numericUpDownTTDiagramInitialTime, label, label));
      }
      {
        res.Add(new ControlTriple(numericUpDownMinInterval, checkBoxFlagMinInterval));
      }
      {
        res.Add(new ControlTriple(numericUpDownMaxInterval, checkBoxFlagMaxInterval));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempRefSource;
        res.Add(new ControlTriple(comboBoxTempRefSource, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempRefMObj;
        res.Add(new ControlTriple(comboBoxTempRefMObj, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelTempRefFitMode;
        res.Add(new ControlTriple(comboBoxTempRefFitMode, label, label));
      }
      {
        // Three-argument form with a group box and a specific label. The chip temperature and
        // ambient temperature entries below have the same arity, with a radio button or check box
        // in one slot.
        res.Add(new ControlTriple(numericUpDownFixedTempRef, groupBoxTempRef, labelFixedTempRef));
      }
      {
        // A combo box that sits alone in a group box passes the group box as its only companion.
        // The temperature range, video format and palette entries do the same.
        res.Add(new ControlTriple(comboBoxOptics, groupBoxOptics));
      }
      {
        System.Windows.Forms.Label label;
        label = labelRadDistCorrection;
        res.Add(new ControlTriple(comboBoxRadDistCorr, label, label));
      }
      {
        res.Add(new ControlTriple(numericUpDownChipTempFixedValue, groupBoxChipTemp, radioButtonChipTempFixed));
      }
      {
        res.Add(new ControlTriple(numericUpDownEmissivity, labelFixedEmissivity));
      }
      {
        res.Add(new ControlTriple(numericUpDownTransmissivity, labelFixedTransmissivity));
      }
      {
      res.Add(new ControlTriple(numericUpDownFixedTAmb, labelFixedTAmb, checkBoxFixedTAmb));
      }
      {
        res.Add(new ControlTriple(comboBoxTempRange, groupBoxTempRange));
      }
      {
        res.Add(new ControlTriple(comboBoxVideoFormats, groupBoxVideoFormats));
      }
      {
        System.Windows.Forms.Label label;
        label = labelRecordingFrameReducingMode;
        res.Add(new ControlTriple(comboBoxRecordingReduceMode, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelRecordingFramerate;
        res.Add(new ControlTriple(numericUpDownRecordingFramerate, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelRecordingExtAvgTime;
        res.Add(new ControlTriple(numericUpDownRecordingExtAvgTime, label, label));
      }
      {
        res.Add(new ControlTriple(numericUpDownTimelimit, checkBoxTimelimit));
      }
      {
        System.Windows.Forms.Label label;
        label = labelSnapshotTimerInterval;
        res.Add(new ControlTriple(numericUpDownSnapshotTimerInterval, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelSnapshotCountLimit;
        res.Add(new ControlTriple(numericUpDownSnapshotCountLimit, label, label));
      }
      {
        res.Add(new ControlTriple(numericUpDownPlayRate, checkBoxPlayRate));
      }
      {
        res.Add(new ControlTriple(numericUpDownPlayingEmissivity, checkBoxPlayingEmissivity));
      }
      {
        res.Add(new ControlTriple(numericUpDownPlayingTAmb, checkBoxPlayingTAmb));
      }
      {
        res.Add(new ControlTriple(numericUpDownPlayingTransmissivity, checkBoxPlayingTransmissivity));
      }
      {
        System.Windows.Forms.Label label;
        label = labelSnapshotFiletype;
        res.Add(new ControlTriple(comboBoxSnapshotFiletype, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelHistoryCount;
        res.Add(new ControlTriple(numericUpDownHistoryCount, label, label));
      }
      {
        res.Add(new ControlTriple(comboBoxHistoryViewerInstanceLayoutMode, labelHistoryViewerInstanceLayoutMode));
      }
      {
        System.Windows.Forms.Label label;
        label = labelHistogramMinRangeX;
        res.Add(new ControlTriple(numericUpDownHistogramMinRangeX, groupBoxHistogramRangeX.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelHistogramMaxRangeX;
        res.Add(new ControlTriple(numericUpDownHistogramMaxRangeX, groupBoxHistogramRangeX.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelHistogramMinRangeY;
        res.Add(new ControlTriple(numericUpDownHistogramMinRangeY, groupBoxHistogramRangeY.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelHistogramMaxRangeY;
        res.Add(new ControlTriple(numericUpDownHistogramMaxRangeY, groupBoxHistogramRangeY.Text + "/" + label.Text, label));
      }
      {
        res.Add(new ControlTriple(comboBoxHistogramSourceMObj, radioButtonHistogramSourceMObj));
      }
      {
        System.Windows.Forms.Label label;
        label = labelHistogramStepSize;
        res.Add(new ControlTriple(numericUpDownHistogramStepSize, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelRelTempsMin;
        res.Add(new ControlTriple(numericUpDownRelTempsMin, groupBoxRelativeTemps.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelRelTempsMax;
        res.Add(new ControlTriple(numericUpDownRelTempsMax, groupBoxRelativeTemps.Text + "/" + label.Text, label));
      }
      {
        res.Add(new ControlTriple(comboBoxPalette, groupBoxPalette));
      }
      {
        System.Windows.Forms.Label label;
        label = labelPaletteAlpha;
        res.Add(new ControlTriple(numericUpDownPaletteAlpha, label, label));
      }
      {
        // Both threshold up-downs share labelMeasColorsRangeThreshold. If that label is held as
        // controlAlt, a lookup by its name can only return this first entry.
        res.Add(new ControlTriple(numericUpDownMeasColorsRange1, labelMeasColorsRangeThreshold));
      }
      {
        res.Add(new ControlTriple(numericUpDownMeasColorsRange2, labelMeasColorsRangeThreshold));
      }
      {
        res.Add(new ControlTriple(comboBoxMeasColorsRangeHighPal, radioButtonMeasColorsRangeHighModePal));
      }
      {
        res.Add(new ControlTriple(comboBoxMeasColorsRangeMidPal, radioButtonMeasColorsRangeMidModePal));
      }
      {
        res.Add(new ControlTriple(comboBoxMeasColorsRangeLowPal, radioButtonMeasColorsRangeLowModePal));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasColorsRangeHighAlpha;
        res.Add(new ControlTriple(numericUpDownMeasColorsRangeHighAlpha, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasColorsRangeMidAlpha;
        res.Add(new ControlTriple(numericUpDownMeasColorsRangeMidAlpha, label, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelMeasColorsRangeLowAlpha;
        res.Add(new ControlTriple(numericUpDownMeasColorsRangeLowAlpha, label, label));
      }
      {
        res.Add(new ControlTriple(numericUpDownRotateUserDef, radioButtonRotateUserDef));
      }
      {
        System.Windows.Forms.Label label;
        label = labelZoomRect;
        res.Add(new ControlTriple(comboBoxZoomRectMObj, label, label));
      }
      {
        // Zoom edge entries use labelZoomRect.Text as the prefix, the same label that captions
        // comboBoxZoomRectMObj above.
        System.Windows.Forms.Label label;
        label = labelZoomLeft;
        res.Add(new ControlTriple(numericUpDownZoomLeft, labelZoomRect.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelZoomRight;
        res.Add(new ControlTriple(numericUpDownZoomRight, labelZoomRect.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelZoomTop;
        res.Add(new ControlTriple(numericUpDownZoomTop, labelZoomRect.Text + "/" + label.Text, label));
      }
      {
        System.Windows.Forms.Label label;
        label = labelZoomBottom;
        res.Add(new ControlTriple(numericUpDownZoomBottom, labelZoomRect.Text + "/" + label.Text, label));
      }

      // Runs once, after every entry has been added, so each control in this list gets exactly one
      // MagnifyingClick subscription from this call.
      ControlTriple_AddClickEvents(res);

      return res;
    }

    /// <summary>
    /// Subscribes MagnifyingClick to the Click event of each triple's control and, when it is not
    /// null, of its controlAlt. A null list is ignored. A triple whose control is null throws
    /// NullReferenceException, because only controlAlt is checked. Event subscription does not
    /// remove duplicates, so running this twice over the same controls makes MagnifyingClick fire
    /// twice per click.
    /// </summary>
    private void ControlTriple_AddClickEvents(List<ControlTriple> Triples)
    {
      if(Triples != null)
      {
        foreach(ControlTriple triple in Triples)
        {
          triple.control.Click += MagnifyingClick;
          if(triple.controlAlt != null)
            triple.controlAlt.Click += MagnifyingClick;
        }
      }
    }

    /// <summary>
    /// Linear search by Control.Name. For each triple, control is tested before controlAlt, and the
    /// first triple in list order with a match wins. Null slots are skipped. Returns null when the
    /// list is null or empty or has no match.
    /// </summary>
    private ControlTriple GetControlTriple(string name, List<ControlTriple> Triples)
    {
      if (Triples != null)
      {
        foreach (ControlTriple ct in Triples)
        {
          Control c, ca;
          c = ct.control;
          // String == is an ordinal, case-sensitive comparison, so "numericUpDownLocX" does not
          // match "NumericUpDownLocX".
          if (c != null && c.Name == name)
            return ct;
          ca = ct.controlAlt;
          if (ca != null && ca.Name == name)
            return ct;
        }
      }
      return null;
    }

    /// <summary>
    /// Searches three lists in fixed priority: ControlTriples, then ControlTriplesAlarms, then
    /// ControlTriplesTTDiagram. A name present in more than one list resolves to the entry in the
    /// earliest list.
    /// </summary>
    private ControlTriple GetControlTriple(string name)
    {
      ControlTriple ct;
      ct = GetControlTriple(name, ControlTriples);
      if (ct != null)
        return ct;
      ct = GetControlTriple(name, ControlTriplesAlarms);
      if (ct != null)
        return ct;
      ct = GetControlTriple(name, ControlTriplesTTDiagram);
      if (ct != null)
        return ct;
      // Reached only when no list contains the name, including when all three lists are null.
      // Callers must handle null.
      return null;
    }
  }
}
