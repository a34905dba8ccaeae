/*
 * Offers one shared point where the blank model's changes are announced to subscribers.
 * GetInstance creates the object once, through the CreateAppEventsInstance factory if one is
 * attached or through the protected constructor otherwise. Callers subscribe and unsubscribe with
 * the Register and Deregister methods, the raiser calls RaiseBlankModelChanged, and Destroy
 * detaches every handler at shutdown.
 */
using System;

using Sylenix.Dental;

namespace alroTia.AppLogic
{
	public delegate void BlankModelChangedHandler(BlankModel blankModel);

	/// <summary>
	/// AppCore object call <see cref="RaiseBlankModelChanged"/>, subscribe with <see cref="RegisterBlankModelChanged"/>.
	/// </summary>
	public class AppEvents
	{
		private static AppEvents instance;

		public delegate AppEvents CreateAppEventsInstanceHandler();
		/// <summary>
		/// The factory is consulted only while no instance exists, so it must be attached before
		/// the first GetInstance call; a subclass of AppEvents can be returned here.
		/// </summary>
		public static event CreateAppEventsInstanceHandler CreateAppEventsInstance;

		public static AppEvents GetInstance()
		{
			if (instance == null)
			{
                if(CreateAppEventsInstance != null)
                {
                    // If the factory returns null, instance stays null and the next GetInstance
                    // call runs the factory again.
                    instance = CreateAppEventsInstance.Invoke();
                }
                else
                    instance = new AppEvents();
			}
			return instance;
		}

		protected AppEvents()
		{ }

		/// <summary>
		/// Only handlers are removed; the instance itself is kept, so GetInstance returns this same
		/// emptied object afterward.
		/// </summary>
		public virtual void Destroy()
		{
			// destroy by deregister all
			if (BlankModelChanged != null)
			{
				Delegate[] inv = BlankModelChanged.GetInvocationList();
                if (inv == null || inv.Length == 0)
                {
                    return;
                }

                foreach (BlankModelChangedHandler handler in inv)
				{
					if (handler != null)
					{
						BlankModelChanged -= handler;
					}
				}
			}
		}

		#region BlankModelChanged event members
		private event BlankModelChangedHandler BlankModelChanged;

		public virtual void RegisterBlankModelChanged(BlankModelChangedHandler func)
		{
			if (func != null)
			{
				BlankModelChanged += func;
			}
		}

		public virtual void DeregisterBlankModelChanged(BlankModelChangedHandler func)
		{
			if (func != null)
			{
				BlankModelChanged -= func;
			}
		}

		/// <summary>
		/// Handlers run synchronously, in subscription order, on the caller's thread; an exception
		/// from one handler reaches the caller and the remaining handlers are skipped.
		/// </summary>
		public virtual void RaiseBlankModelChanged(BlankModel blankModel)
		{
			if (BlankModelChanged != null)
			{
				BlankModelChanged(blankModel);
			}
		}
		#endregion BlankModelChanged event members
	}
}
