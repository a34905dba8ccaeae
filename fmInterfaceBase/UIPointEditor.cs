/*
 * Lets a property grid edit a Point3d in a modal dialog. GetEditStyle offers the dialog only when
 * a context exists. EditValue fills one three-field numeric row with X, Y and Z, and returns a new
 * point on OK or the original value otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Geo;

namespace fmInterfaceBase
{
  //===========================================================================
  /// <summary>Property grid editor for a 3D point, edited in a modal dialog.</summary>
  //===========================================================================
  public sealed class UIPointEditor: UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext typeDescContext)
    {
      if (typeDescContext != null)
        return UITypeEditorEditStyle.Modal;
      return UITypeEditorEditStyle.None;
    }

    [RefreshProperties(RefreshProperties.All)]
    public override Object EditValue(ITypeDescriptorContext typeDescContext, IServiceProvider serviceProvider, Object pt)
    {
      // Without a context, provider or target instance there is nothing to host the dialog, so the
      // base editor handles the value.
      if (typeDescContext == null || serviceProvider == null || typeDescContext.Instance == null)
        return base.EditValue(serviceProvider, pt);
      if (pt == null)
        return null;
      Sylenix.Geo.Point3d p = pt as Sylenix.Geo.Point3d;
      // A value that is not a Point3d yields null rather than being passed back.
      if (p == null)
        return null;
      int Columns = 3;
      int LabelColumnWidth = (int)(Globals.StandardDataPanelLabelColumnWidth * (1d / 2d));
      // This rounds the data area down to a multiple of three so the columns get equal widths;
      // with a dialog width of 400 and a label width of 100, the result is (400 - 33) / 3 * 3 +
      // 100 = 466.
      int Width = (Globals.StandardGenericDialogWidth - LabelColumnWidth / Columns) / Columns * Columns + LabelColumnWidth;
      using (GenericDataDialog d = new GenericDataDialog(MultiLanguageUtil.TranslateStringID("PropGrid_EditPoint", "Edit point"), Width, LabelColumnWidth))
      {
        VectorLine_NumericUpDown ctl = d.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("PropGrid_XYZ", "X / Y / Z"), "", typeof(fmInterfaceBase.Components.VectorLine_NumericUpDown), 0d, Globals.CustomTableLayoutPanelRowHeight) as VectorLine_NumericUpDown;
        List<double> Values = new List<double>();
        Values.Add(p.X);
        Values.Add(p.Y);
        Values.Add(p.Z);
        ctl.InitControls(Values);
        DialogResult dr = d.ShowDialog();
        if (dr == DialogResult.OK)
        {
          // The edited coordinates go into a new instance, and the incoming point is not modified.
          pt = new Point3d((double)ctl.ValueAtPosition(0), (double)ctl.ValueAtPosition(1), (double)ctl.ValueAtPosition(2));
        }
      }
      return pt;
    }


  }
}
