using System;
using System.Collections.Generic;

namespace Sylenix.Dental
{
	/// <summary>
	/// The undo stack of a model. Each transaction records the values the kernel changes while it
	/// is open; Undo puts the old values back, Redo the new ones.
	/// </summary>
	public sealed class UndoManager
	{
		private sealed class Change
		{
			internal IntPtr Object;
			internal string Key;
			internal object OldValue;
			internal object NewValue;
		}

		private readonly Stack<List<Change>> mUndo = new Stack<List<Change>>();
		private readonly Stack<List<Change>> mRedo = new Stack<List<Change>>();
		private List<Change> mOpen;
		private int mDepth;
		private bool mReplaying;

		/// <summary>
		/// Transactions nest; the outermost one makes the undo step.
		/// </summary>
		public void StartTransaction()
		{
			if (mDepth++ == 0)
			{
				mOpen = new List<Change>();
				veltezo.Module1.undoManager_attachRecorder(record);
			}
		}

		public void CommitTransaction()
		{
			if (mDepth == 0 || --mDepth > 0)
				return;
			veltezo.Module1.undoManager_detachRecorder(record);
			if (mOpen.Count > 0)
			{
				mUndo.Push(mOpen);
				mRedo.Clear();
			}
			mOpen = null;
		}

		/// <summary>
		/// Ends the transaction and puts back what it changed.
		/// </summary>
		public void RollbackTransaction()
		{
			if (mDepth == 0 || --mDepth > 0)
				return;
			veltezo.Module1.undoManager_detachRecorder(record);
			List<Change> changes = mOpen;
			mOpen = null;
			apply(changes, true);
		}

		public bool CanUndo()
		{
			return mUndo.Count > 0;
		}

		public bool CanRedo()
		{
			return mRedo.Count > 0;
		}

		public void Undo()
		{
			if (mUndo.Count == 0)
				return;
			List<Change> changes = mUndo.Pop();
			apply(changes, true);
			mRedo.Push(changes);
		}

		public void Redo()
		{
			if (mRedo.Count == 0)
				return;
			List<Change> changes = mRedo.Pop();
			apply(changes, false);
			mUndo.Push(changes);
		}

		private void record(IntPtr obj, string key, object oldValue, object newValue)
		{
			if (!mReplaying && mOpen != null)
				mOpen.Add(new Change { Object = obj, Key = key, OldValue = oldValue, NewValue = newValue });
		}

		private unsafe void apply(List<Change> changes, bool back)
		{
			mReplaying = true;
			try
			{
				for (int i = 0; i < changes.Count; i++)
				{
					Change c = changes[back ? changes.Count - 1 - i : i];
					veltezo.Module1.undoManager_restoreValue((void*)c.Object, c.Key, back ? c.OldValue : c.NewValue);
				}
			}
			finally
			{
				mReplaying = false;
			}
		}
	}
}
