/*
 * Moves a single selected bar by handing all the interaction work to a BarProcessing helper. The
 * command wires in two things when it is built: its own FireCommandEnded, so the helper can end
 * the command, and a getter that resolves the bar's nested part. PreExecute subscribes to
 * selection changes and forwards to the helper, Execute does nothing itself, and PostExecute
 * unsubscribes, cancels when interrupted, and then lets the helper finish.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using System;

namespace fmHyperDent.Commands
{
   // Class Implements Command MoveBar
   internal class MoveBar : fmInterfaceBase.Commands.Move
   {
      /// <summary>
      /// Created in the constructor and used by PreExecute, KeyStroke, PostExecute and Dispose.
      /// </summary>
      BarProcessing barProcessing_;

      private static LocString mLabel;
      ~MoveBar()
      {
         // The finalizer path reaches the helper's doDispose with false.
         Dispose(false);
      }
      public new void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      /// <summary>
      /// The bar processing works on the part of the bar to edit and ends the move when a release
      /// changes nothing.
      /// </summary>
      public MoveBar()
      {
         // The two true flags are passed through unchanged to BarProcessing.
         barProcessing_ = new BarProcessing(new FireCommandEndedHandler(this.FireCommandEnded), new GetNestedPartHandler(NestedPartHandlerGetter), true, true);
      }
      protected override void Dispose(bool disposing)
      {
         barProcessing_.doDispose(disposing);
         base.Dispose(disposing);
      }

      public static LocString GetLabel(CommandContext cc)
      {
         if (mLabel == null)
         {
            mLabel = new LocString("Menu_Bar_Move", "Move bar");
         }
         return mLabel;
      }

      private static Bar BarToEdit(CommandContext cc)
      {
         // Falls back to the only selected object when the free-object query yields nothing, so a
         // lone Bar that is not free is still accepted.
         Bar currentBar = cc.ExactlyOneFreeObjectSelected<Bar>();
         if (currentBar == null)
         {
            object[] selectedObjects = cc.Selection.GetObjects();
            if (selectedObjects.Length == 1)
            {
               currentBar = selectedObjects[0] as Bar;
            }
         }
         return currentBar;
      }
      private NestedPart NestedPartHandlerGetter(CommandContext cc)
      {
         Bar currentBar = BarToEdit(cc);
         if (currentBar != null)
         {
            // A bar whose nested part has ProcessStatus.NULL yields null, the same as when no bar
            // is selected.
            if (currentBar.NestedPart != null && currentBar.NestedPart.ProcessStatus != ProcessStatus.NULL)
               return currentBar.NestedPart;
         }
         return null;
      }
      public static bool CanBeExecuted(CommandContext cc)
      {
         Bar currentBar = BarToEdit(cc);
         return currentBar != null;
      }

      public override bool PreExecute(CommandContext cc)
      {
         // The subscription is made before the helper's result is known, and PostExecute removes
         // it. Removal with a new delegate works because delegates on the same target and method
         // compare equal.
         cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);
         mCc = cc;
         return barProcessing_.onPreExecute(cc);
      }
      public override bool Execute(CommandContext cc)
      {
         // The move itself runs through the helper's handlers, so Execute only reports success.
         return true;
      }

      public override bool KeyStroke(fmInterfaceBase.Interaction.Base.Keys key, ModifierKeys modifiers)
      {
         return barProcessing_.onKeyStroke(key, modifiers);
      }
      public override void PostExecute(CommandContext cc)
      {
         cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
         DisposeTmpEnts(cc);
         if (mCancelOnInterrupt)
         {
            // When interrupted, the command is cancelled before the helper's post-execute step
            // runs.
            CancelCommand();
         }
         barProcessing_.onPostExecute(cc);
      }
   }

}
