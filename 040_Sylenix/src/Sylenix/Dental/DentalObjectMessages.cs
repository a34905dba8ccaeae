using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
    /// <summary>
    /// Object message list item.
    /// </summary>
    public class ObjectMessageItem
    {
        /// <summary>
        /// Loc string.
        /// </summary>
        public LocString Message
        {
            // Returns the stored message reference as it is.
            get
            {
                return mLoc;
            }   // Message
        }   // Message

        /// <summary>
        /// Message severity.
        /// </summary>
        public MessageSeverity Severtiy
        {
            get
            {
                // The property name is spelled Severtiy, and callers use it as it stands.
                return this.mSev;
            }   // Severtiy
        }   // Severtiy

        private LocString mLoc;
        private MessageSeverity mSev;
    }   // public class ObjectMessageItem

    /// <summary>
    /// Enumerator
    /// </summary>
    public partial class ObjectMessagesEnumerator :
        IEnumerator<ObjectMessageItem>
    {
        /// <summary>
        /// IEnumerator overide
        /// </summary>
        public ObjectMessageItem Current
        {
            get
            {
                // Holds whatever item was last produced; after Reset it is not cleared.
                return mCurrent;
            }   // Current
        }   // Current

        /// <summary>
        /// IEnumerator overide
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return mCurrent;
            }   // Current
        }   // Current

        /// <summary>
        /// IEnumerator overide
        /// </summary>
        public void Reset()
        {
            // Reset frees the native iterator rather than rewinding it; mpIt becomes null, so the
            // next enumeration has to start over.
            unsafe
            {
                if (mpIt != null)
                {
	                veltezo.const_objectMessagesIterator* p = mpIt;
                    // The iterator is destroyed before its memory is deleted.
                    Module1.objectMessagesIterator_Destroy(p);
                    Module1.delete((void*)p);
                }

                mpIt = null;
            }
        }   // Reset()


        #region IDisposable Members


        /// <summary>
        /// IDisposable overide
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }   // Dispose()

        #endregion

        unsafe private veltezo.objectMessages*                  mpMessages;
        unsafe private veltezo.const_objectMessagesIterator*    mpIt;

        /// <summary>
        /// Keeps the last produced item for both the generic and the non-generic Current.
        /// </summary>
        private ObjectMessageItem           mCurrent;

    }   // ObjectMessagesEnumerator




    public partial class ObjectMessages :
        WrappedUnmanaged,
        IEnumerable<ObjectMessageItem>
    {
        /// <summary>
        /// Handler type for the MessagesChanged event; the sender is passed through untouched.
        /// </summary>
        public delegate void MessagesChangedHandler(Object pSender);

        public event MessagesChangedHandler MessagesChanged
        {
            add
            {
                unsafe
                {
                    // The native observer is created lazily, the first time any handler
                    // subscribes.
                    if (mpObserver == null)
                        setupObserver();

                    // The handler is added after the observer exists, so changes can reach it.
                    mpMessagesChanged += value;
                }
            }   // add

            remove
            {
                unsafe
                {
                    // Once the last handler is removed, the code checks whether the observer is
                    // still required.
                    mpMessagesChanged -= value;
                    if (mpMessagesChanged == null)
                        checkObserverRequired();
                }
            }   // remove
        }   // MessagesChanged

        /// <summary>
        /// Raises the MessagesChanged event.
        /// </summary>
        /// <param name="pSender">The sender.</param>
        public void raise_MessagesChanged(Object pSender)
        {
            unsafe
            {
                // With no subscribers, raising the event does nothing.
                if (mpMessagesChanged != null)
                    mpMessagesChanged(pSender);
            }
        }   // raise_MessagesChanged




        /// <summary>
        /// Overridden base class's Dispose method;
        /// Deletes the underlying unmanaged data if disposing is
        /// indicated.
        /// </summary>
        /// <param name="disposing">Indicates whether the objec is undergoing disposing pattern
        /// invokation or going out of scope.</param>
        [HandleProcessCorruptedStateExceptions]
        override protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // Same dispose shape as the other wrappers: the unmanaged hook runs, then the base
            // Dispose runs in a finally block.
            if (disposing)
            {
                try
                {
                    DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FinalizeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Native observer; it stays null until the first subscription.
        /// </summary>
        unsafe private objectMessagesObserver*   mpObserver;
        unsafe private MessagesChangedHandler    mpMessagesChanged;

    }   // public class ObjectMessages : IEnumerable<ObjectMessageItem>






}   // namespace Sylenix.Dental
