/*
 * Provides a family of mesh-repair commands that act on exactly one selected free part. The
 * RepairMesh base handles availability, the error message box and the command-ended event. It
 * hands the actual work to the virtual Repair, which returns false by default. Each subclass asks
 * for an STL target path with a save dialog, then passes that path and the part's mesh to one
 * MeshRepair routine and returns its result. Cancelling the dialog resets the message to INIT and
 * returns false.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Sylenix.Core;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmHyperDent.StlViewer;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.Controls;

namespace fmHyperDent.Commands
{
  public class RepairMesh : fmInterfaceBase.Commands.Command
  {
    static private LocString mLabel;

    public RepairMesh()
    {
    }

    /// <summary>
    /// The static label field belongs to the base, so RepairMesh and all its subclasses share one
    /// cached label.
    /// </summary>
    static public LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
        mLabel = new LocString("Command_RepairMesh_MainMessage", "repair mesh");
      return mLabel;
    }

    static public bool CanBeExecuted(CommandContext cc)
    {
      if (cc == null || cc.Model == null || cc.ModelView == null)
        return false;

      // exactly one part
      if (!cc.IsExactlyOneFreeObjectSelected<NestedPart>())
        return false;

      return true;
    }

    public override bool PreExecute(CommandContext cc)
    {
      if (!CanBeExecuted(cc))
        return false;

      return true;
    }

    public override bool Execute(CommandContext cc)
    {
      // Stays false if Repair throws, so Execute reports failure after the error box.
      bool res = false;
      try
      {
        NestedPart nPart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
        // When no usable part is selected, the message becomes WARNING and the command ends here.
        // This path calls FireCommandEnded itself and returns before the call at the end of the
        // method.
        if (nPart == null || nPart.Part == null)
        {
          commandMessage.MessageType = CommandMessage.MessageTypeEnum.WARNING;
          FireCommandEnded();
          return false;
        }

        res = Repair(nPart);
      }
      catch (Exception ex)
      {
        commandMessage.MessageType = CommandMessage.MessageTypeEnum.ERROR;

        LocString locTitle = new LocString("Msg_Title_Error", "Error in Repair Mesh");
        Globals.ShowMessageBox(ex.Message, locTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }

      FireCommandEnded();
      return res;
    }

    /// <summary>
    /// Override point for concrete repairs; the base version does nothing and reports failure.
    /// </summary>
    protected virtual bool Repair(NestedPart nPart)
    {
      return false;
    }
  }

  public sealed class RepairRemoveEpsilonDuplicatedGeometricalPoints : RepairMesh
  {
    protected override bool Repair(NestedPart nPart)
    {
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        // The dialog opens in the last used project folder, and a stored value that is not a
        // string becomes null through the as cast.
        string lastProjectPath = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as String;
        sfd.Filter = "stl file | *.stl";
        sfd.InitialDirectory = lastProjectPath;
        sfd.Title = "RepairRemoveEpsilonDuplicatedGeometricalPoints";

        string filePath = null;
        if (DialogUtil.ShowModalDialog(sfd, Globals.GetApplicationForm()) == DialogResult.OK)
        {
          filePath = sfd.FileName;
        }
        else
        {
          // On cancel, the command stops without running the repair.
          commandMessage.MessageType = CommandMessage.MessageTypeEnum.INIT;
          return false;
        }

        // The chosen path and the part's mesh go to the repair routine, whose boolean becomes the
        // command result.
        return Sylenix.Geo.MeshRepair.RemoveEpsilonDuplicatedGeometricalPoints(filePath, nPart.Part.Mesh);
      }
    }
  }

  public sealed class RepairRemoveInvalidTopologicalTriangles : RepairMesh
  {
    protected override bool Repair(NestedPart nPart)
    {
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        string lastProjectPath = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as String;
        sfd.Filter = "stl file | *.stl";
        sfd.InitialDirectory = lastProjectPath;
        sfd.Title = "RepairRemoveInvalidTopologicalTriangles";

        string filePath = null;
        if (DialogUtil.ShowModalDialog(sfd, Globals.GetApplicationForm()) == DialogResult.OK)
        {
          filePath = sfd.FileName;
        }
        else
        {
          commandMessage.MessageType = CommandMessage.MessageTypeEnum.INIT;
          return false;
        }

        // Same dialog flow as the other repairs, ending in the invalid-triangle routine.
        return Sylenix.Geo.MeshRepair.RemoveInvalidTopologicalTriangles(filePath, nPart.Part.Mesh);
      }
    }
  }

  public sealed class RepairHealProcess : RepairMesh
  {
    protected override bool Repair(NestedPart nPart)
    {
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        string lastProjectPath = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as String;
        sfd.Filter = "stl file | *.stl";
        sfd.InitialDirectory = lastProjectPath;
        sfd.Title = "RepairHealProcess";

        string filePath = null;
        if (DialogUtil.ShowModalDialog(sfd, Globals.GetApplicationForm()) == DialogResult.OK)
        {
          filePath = sfd.FileName;
        }
        else
        {
          commandMessage.MessageType = CommandMessage.MessageTypeEnum.INIT;
          return false;
        }

        // Passes the path and mesh to the heal routine and returns its result.
        return Sylenix.Geo.MeshRepair.HealProcess(filePath, nPart.Part.Mesh);
      }
    }
  }

  public sealed class RepairAndSave : RepairMesh
  {
    protected override bool Repair(NestedPart nPart)
    {
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        string lastProjectPath = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as String;
        sfd.Filter = "stl file | *.stl";
        sfd.InitialDirectory = lastProjectPath;
        // The title and the HealProcess call are the same as in RepairHealProcess, so the two
        // commands behave alike.
        sfd.Title = "RepairHealProcess";

        string filePath = null;
        if (DialogUtil.ShowModalDialog(sfd, Globals.GetApplicationForm()) == DialogResult.OK)
        {
          filePath = sfd.FileName;
        }
        else
        {
          commandMessage.MessageType = CommandMessage.MessageTypeEnum.INIT;
          return false;
        }

        // Returns the heal routine's result as the command result.
        return Sylenix.Geo.MeshRepair.HealProcess(filePath, nPart.Part.Mesh);
      }
    }
  }
}
