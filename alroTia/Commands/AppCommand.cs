/*
 * Wraps a CommandEntry as a WPF-style command for menu items and other UI. Execute raises
 * CommandIsExecuted, runs the entry with the optional property list, then raises
 * CommandWasExecuted. CanExecute reads the current command context from Globals, refreshes the
 * visual and choice state and asks the entry whether it can run. Two AppCommands are equal when
 * their entries are equal, so commands built from the same entry can be matched, for example as
 * dictionary keys.
 */
using System;
using System.Windows;
using System.Collections.Generic;

using InfoBox;

using landaRex;

using alroTia.UserInterface;

using zalviNor.Commands;

using zalviNor.Controls.UserControls;

using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;

namespace alroTia.Commands
{
	public class AppCommand : GenericCommand
	{
		public CommandEntry CmdEntry { get; }

		/// <summary>
		/// Optional name/value pairs passed to the entry on each execution; may be null.
		/// </summary>
		public List<Tuple<string, object>> PropCollection { get; set; }


		public AppCommand(CommandEntry cmdEntry)
		{
			CmdEntry = cmdEntry;
		}

		
		public AppCommand(CommandEntry cmdEntry, List<Tuple<string, object>> propCollection)
		{
			CmdEntry = cmdEntry;
			PropCollection = propCollection;
		}


		public delegate void CommandExecutedHandler(AppCommand target);
		public event CommandExecutedHandler CommandIsExecuted;
		public event CommandExecutedHandler CommandWasExecuted;


		public override void Destroy()
		{
			base.Destroy();
		}


		public override bool Equals(Object obj)
		{
			if (obj == null)
			{
				return false;
			}

			AppCommand castObj = obj as AppCommand;
			if (castObj == null)
			{
				return false;
			}

			if (CmdEntry != null && castObj.CmdEntry != null)
			{
				// Equality follows the entries, and GetHashCode below uses the entry's hash, so
				// the two stay consistent.
				return CmdEntry.Equals(castObj.CmdEntry);
			}

			return base.Equals(obj);
		}


		public override int GetHashCode()
		{
			if (CmdEntry != null)
			{
				return CmdEntry.GetHashCode();
			}

			return base.GetHashCode();
		}

		
		public override void Execute(object parameter)
		{
			if (CmdEntry == null)
			{
				return;
			}
			try
			{
				// raise item between event because business logic could set new command/WPFCommand object to UI element between EventIsExecuted and EventWasExecuted raise call
				CommandIsExecuted?.Invoke(this);
				CmdEntry.ExecuteCommandEntry(PropCollection);
				// Not raised when the entry throws, because the exception goes straight to the
				// empty catch.
				CommandWasExecuted?.Invoke(this);
			}
			catch (Exception)
			{ }
		}


		public override bool CanExecute(object parameter)
		{
			if (CmdEntry == null)
			{
				return false;
			}

			bool canExecute = false;
			try
			{
				CommandContext cc = Globals.GetInstance()?.GetCommandContext();
				// only for visual state, not for the execution right
				OnCheckVisualContent();
				// For choice items, the checked state reflects whether the entry's goal is active
				// in the current context.
				if (IsChoice)
				{
					OnIsChoiceChecked(CmdEntry.IsCommandGoalActive(cc));
				}
				// Any exception in the steps above leaves canExecute false.
				canExecute = CmdEntry.CanBeExecuted(cc);
			}
			catch (Exception)
			{ }

			return canExecute;
		}


		/// <summary>
		/// get the menu choices for the dynamic command menu
		/// </summary>
		/// <returns>The menu choice collection.</returns>
		/// <param name="parameter">Parameter.</param>
		public override List<GenericMenuChoice> GetMenuChoiceCollection(object parameter)
		{
			if (CmdEntry == null)
			{
				return null;
			}

			try
			{
				List<ToolStripItemEx> dropDownCmdCollection = CmdEntry.GetCommandDropDownCollection(Globals.GetInstance().GetCommandContext());
				if (dropDownCmdCollection == null || dropDownCmdCollection.Count == 0)
				{
					return null;
				}

				List<GenericMenuChoice> list = new List<GenericMenuChoice>(dropDownCmdCollection.Count);
				foreach (ToolStripItemEx item in dropDownCmdCollection)
				{
					if (item != null)
					{
						// Each non-null drop-down item becomes a choice labelled with its Text and
						// carrying the item as ControlObject; an empty collection or an exception
						// gives null.
						GenericMenuChoice choice = new GenericMenuChoice();
						choice.Label = item.Text;
						choice.ControlObject = item;
						list.Add(choice);
					}
				}
				return list;
			}
			catch (Exception)
			{ }

			return null;
		}
	}
}
