/*
 * A native-backed mill strategy with property access, comparisons and change notification. The
 * short overloads forward to fuller ones with false flags. Native queries pass the pointer from
 * millStrategy() and then keep the wrapper alive. PropertyInfoChanged sets up its native observer
 * only when a handler arrives and none exists yet.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class MillStrategy : global::Sylenix.Dental.DomainObject, IProperties
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ContainsLocalOnlyData()
		{
			bool result = global::Module1.qix(this.millStrategy());
			// KeepAlive keeps this wrapper reachable until qix returns, so it cannot be collected
			// while the native call still uses its pointer.
			GC.KeepAlive(this);
			return result;
		}

		public global::Sylenix.Dental.PropertyInfo GetInfo(string n)
		{
			return this.GetInfo(n, false, false);
		}

		public object GetValue(string n)
		{
			return this.GetValue(n, false, false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetValue(string n, object o)
		{
			return this.SetValue(n, o, false, false);
		}

		public unsafe event PropertyInfoChangedHandler PropertyInfoChanged
		{
			add
			{
				// The observer is created on the first subscription and reused for later handlers.
				if (this.mpObserver == null)
				{
					this.setupObserver();
				}
				this.mpPropinfoChanged = (PropertyInfoChangedHandler)Delegate.Combine(this.mpPropinfoChanged, value);
			}
			remove
			{
				PropertyInfoChangedHandler propertyInfoChangedHandler = (PropertyInfoChangedHandler)Delegate.Remove(this.mpPropinfoChanged, value);
				this.mpPropinfoChanged = propertyInfoChangedHandler;
				// The combined delegate becomes null only after the last handler is removed, and
				// only then is checkObserverRequired called.
				if (propertyInfoChangedHandler == null)
				{
					this.checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_PropertyInfoChanged(object pSender, string fn)
		{
			PropertyInfoChangedHandler propertyInfoChangedHandler = this.mpPropinfoChanged;
			if (propertyInfoChangedHandler != null)
			{
				propertyInfoChangedHandler(pSender, fn);
			}
		}

		[SpecialName]
		public void raise_FieldChanged(object pSender, string fn)
		{
			base.raise_FieldChanged(pSender, fn);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEqualToBaseProfile()
		{
			return this.IsEqualToBaseProfile(false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEqualToStrategy(MillStrategy otherStrat)
		{
			return this.IsEqualToStrategy(otherStrat, false);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsPasswordProtected()
		{
			bool result = global::Module1.qjb(this.millStrategy());
			GC.KeepAlive(this);
			return result;
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.release();
					// The finally still runs base.Dispose(true) after this return, and also when
					// release throws.
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

		private PropertyInfoChangedHandler mpPropinfoChanged;

		private unsafe millstrategyObserver* mpObserver;
	}
}
