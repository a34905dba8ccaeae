/*
 * Holds two native profile sets, the regular one and the default one, and lets go of them on
 * Dispose; GetAll(level) is a short form that passes a null profile.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class MillStrategyProfileSet : IDisposable
    {
        unsafe private veltezo.namedProfileSet*        mpInstance;
        unsafe private veltezo.namedProfileDefaultSet* mpInstanceDefault;
    
        /// <summary>
        /// Both pointers are cleared, but Module1.akxt is called only while the default set is
        /// still held, so repeated Dispose calls do not repeat it.
        /// </summary>
        unsafe private void amey()
        {
            if (mpInstance != null)
                mpInstance = (veltezo.namedProfileSet*) 0L;

            if (mpInstanceDefault != null)
            {
                mpInstanceDefault = (veltezo.namedProfileDefaultSet*)0L;
                Module1.akxt();
            }
            GC.KeepAlive(this);
        }

        public MillStrategyProfile[] GetAll(ProfileLevel level)
        {
            return GetAll(level, (MillStrategyProfile) null);
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                amey();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
