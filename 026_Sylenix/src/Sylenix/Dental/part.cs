/*
 * Wraps a native dental part that is loaded from a file during construction, optionally with a
 * stopper whose native reference is stored in stopperRef_ before the load. Queries about warnings,
 * errors, prep lines, holes, implant interfaces and feature lines each pass the pointer from
 * part() to a Module1 function and end with GC.KeepAlive(this); two methods delete a prep line or
 * a screw channel by index.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.Dental;
using System.IO.Compression;

namespace Sylenix.Dental
{
    public sealed partial class Part : DomainObject, IDeleteable
    {
        private unsafe valmebex.iRefObj* stopperRef_;

        unsafe public Part(string filestr)
        {
            unsafe
            {
                stopperRef_ = (valmebex.iRefObj*) 0L;
                bool bSetupOK = false;

                // If loadFromFile throws, bSetupOK stays false and the finally block disposes the
                // base object before the exception leaves the constructor, since the caller never
                // receives an instance it could dispose.
                try
                {
                    loadFromFile(filestr);                    
                    bSetupOK = true;
                }
                finally
                {
                    if (!bSetupOK)
                        base.Dispose(true);
                }
            }
        }

        unsafe public Part(string filestr, PartLoaderStopperWrapper stopperWrapper)
        {
            unsafe
            {
                stopperRef_ = (valmebex.iRefObj*) 0L;

                bool bSetupOK = false;

                try
                {
                    // A null wrapper leaves stopperRef_ at zero; otherwise the native reference is
                    // stored before loadFromFile runs, so it is in place for the whole load.
                    if (stopperWrapper != null)                    
                        stopperRef_ = (valmebex.iRefObj*) stopperWrapper.Unmanaged();
                    
                    loadFromFile(filestr);

                    bSetupOK = true;
                }
                finally
                {
                    if (!bSetupOK)
                        base.Dispose(true);
                }
            }
            
        }

        unsafe public bool IsAutoFeatureDetected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Unlike the other queries, this one checks part() for null first and answers
                // false in that case instead of passing a null pointer on.
                bool res = (part() != null && Module1.whu(part())) ? true : false;
                GC.KeepAlive(this);
                return res;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)] unsafe public bool HasWarningMessage()
        {
            var res = Module1.ajeg(part()) ? true : false;
            GC.KeepAlive(this);
            return res;
        }

        [return: MarshalAs(UnmanagedType.U1)] unsafe public bool HasErrorMessage()
        {
            var res = Module1.ajeh(part()) ? true : false;
            GC.KeepAlive(this);
            return res;
        }

        unsafe public uint CountElementPrepLines()
        {        
            var res = Module1.ajel(part());            
            GC.KeepAlive(this);
            return res;
        }        

        /// <summary>
        /// The index is passed on without a range check here.
        /// </summary>
        unsafe public void DeletePrepLineAt(int index)
        {
            Module1.alib(part(), index);            
            GC.KeepAlive(this);        
        }

        unsafe public uint CountAnyHoles()
        {
            var res = Module1.ajeo(part());            
            GC.KeepAlive(this);
            return res;
        }

        unsafe public uint CountImplantInterfaces()
        {            
            var res = Module1.ajen(part());            
            GC.KeepAlive(this);
            return res;
        }

        unsafe public void DeleteScrewChannelAt(int index)
        {
            Module1.alii(part(), index);            
            GC.KeepAlive(this);        
        }

        [return: MarshalAs(UnmanagedType.U1)] unsafe public bool HasValidFeatureLines()
        {            
            var res = Module1.ajep(part()) ? true : false;
            GC.KeepAlive(this);
            return res;
        }
    }
}
