/*
 * Hides the undercut display on parts. It gathers the objects focused in the current operation and
 * then adds any selected objects not already in that list. For each gathered object that is a
 * NestedPart and has a NestedPartPresentation in the scene, it removes the facet-visibility and
 * automatic UDA draw modes. The scene is repainted once at the end, and the command always ends
 * and reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Operation;
using fmInterfaceBase.Scene;
using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Dialogs;

namespace fmHyperDent.Commands;

public sealed class RemovePartDrawModeUndercuts : InstantCommand {
  #region "Constructor"
  public RemovePartDrawModeUndercuts() {
    this.mCanInterrupt = true;
    this.mDirectExec = true;
  }
  #endregion

  #region "Strings, Icons"
  private static LocString mLabel;
  public static  LocString GetLabel(CommandContext cc) {
    if (mLabel == null) {
      mLabel = new LocString("...", "Hide undercut areas");
    }
    return mLabel;
  }
  #endregion

  #region "MVC"
  public static string GetIconName(CommandContext cc) {
    return "undercutsOneSide";
  }
  #endregion

  #region Can be executed
  /*! \brief Returns true. */
  public static bool CanAlwaysBeExecuted() {
    return true;
  }
  #endregion

  #region "Execution"
  public override bool PreExecute(CommandContext cc) {
    return true;
  }

  public override void PostExecute(CommandContext cc) {
  }

  public override bool Execute(CommandContext cc) {
    // If the context, scene or selection is null, nothing is changed, but the command still ends
    // and returns true.
    if (cc != null && cc.Scene != null && cc.Selection != null) {
      // Focused objects come first. Selected objects are appended only if not already present, so
      // an object both focused and selected is processed once.
      List<object> focPartList = new List<object>();

      IOperationInfo oi = fmInterfaceBase.Globals.OperationInfo;
      if(oi != null) {
        List<object> focLocalList = oi.FocusedObjectsInOperation;
        if(focLocalList != null && focLocalList.Count > 0) focPartList.AddRange(focLocalList);
      }
      object[] selObjects = cc.Selection.GetObjects();
      if(selObjects != null) {
        foreach(object selObject in selObjects) {
          if(selObject == null) continue;
          if(!focPartList.Contains(selObject)) focPartList.Add(selObject);
        }
      }

      // Objects that are null, that are not NestedPart, that have no presentation, or whose
      // presentation is not a NestedPartPresentation are skipped silently.
      foreach (object fo in focPartList) {
        if(fo == null) continue;
        Sylenix.Dental.NestedPart part = fo as Sylenix.Dental.NestedPart;
        if(part == null) continue;
        Sylenix.Dental.Presentation pres = cc.Scene.GetPresentation(part);
        if(pres == null) continue;
        Sylenix.Dental.NestedPartPresentation nestedPartPres = pres as Sylenix.Dental.NestedPartPresentation;
        if(nestedPartPres == null) continue;

        nestedPartPres.RemoveDrawModeFacetVisibility();
        nestedPartPres.RemoveDrawModeAutomaticUDAs();
      }
      // One repaint after all parts are updated, rather than one repaint per part.
      cc.Scene.raise_ScenePaint();
    }
    FireCommandEnded();
    return true;
  }
  #endregion
}
