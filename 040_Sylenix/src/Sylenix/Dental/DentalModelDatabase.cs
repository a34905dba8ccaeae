using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Encapsulation of the DentalModel entity.
	/// </summary>
	public partial class ModelDatabase : WrappedUnmanaged
	{
        /// <summary>
        /// Both unmanaged hooks are empty, so disposing this wrapper only runs the base class
        /// cleanup.
        /// </summary>
        private void DisposeUnmanaged()
        {
        }

        private void FinalizeUnmanaged()
        {
        }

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
            // Explicit disposal and finalization take separate paths, but each ends in the base
            // Dispose with the matching flag.
            if (disposing)
            {
                // The finally block makes the base class release its state even if the unmanaged
                // hook throws.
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
                // On the finalizer path the unmanaged hook runs first and the base class is told
                // it is not an explicit dispose.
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
        /// Gets the public filename of the model database.
        /// </summary>
        public string Filename
        {
            get
            {
                // An empty string comes back when there is no native database or its file name is
                // empty, never null.
                string filename = "";

                unsafe
                {
                    // The native database pointer is checked first because the file info is only
                    // read through it.
                    if( modelDatabase() != null)
                    {
                        // The file name string sits 4 bytes past the start of the native file info
                        // block, and this offset has to match the native layout.
                        std.NativeStringBuffer* filename_std = (std.NativeStringBuffer*)((byte*)Module1.modelDatabase_getFileInfo(modelDatabase()) + 4);

                        // Chars are copied only for a non-empty name, which skips building a
                        // string from an empty buffer.
                        if (Module1.GetStringLength(filename_std) != 0)
                            filename = new string(Module1.GetStringChars(filename_std));
                    }
                }

                return filename;
            }
        }   // Filename
        

    }   // public class ModelDatabase : WrappedUnmanaged

    /// <summary>
    /// Wraps the unmanaged modelDatabaseInfo type.
    /// </summary>
    public class ModelDatabaseInfo : IDisposable
    {
        /// <summary>
        /// C++/CLI layer internal property.  
        /// </summary>
        internal unsafe veltezo.modelDatabaseInfo* info()
        {
            // Hands out the raw native pointer without transferring ownership; this object still
            // deletes it on Dispose.
            return mpInfo;
        }   // internal unsafe info()

        /// <summary>
        /// Returns the fixture name from the unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string FixtureName
        {
            get
            {
                string str = "";

                // Each string property reads a native string buffer at a fixed byte offset into
                // the info block; here 228 gives the fixture name. The null check comes first, so
                // a disposed instance yields "".
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 228)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 228)));

                return str;
            }
        }   // FixtureName

        /// <summary>
        /// Returns the fixture instance name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string FixtureInstanceName
        {
            get
            {
                string str = "";

                // The fixture instance name is read at offset 300 and shares the null and empty
                // rules of the other string properties.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 300)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 300)));

                return str;
            }
        }   // FixtureInstanceName

        /// <summary>
        /// Returns the blank name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string BlankName
        {
            get
            {
                string str = "";

                // The blank name is read at offset 52.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 52)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 52)));

                return str;
            }
        }   // BlankName

        /// <summary>
        /// Returns the blank charge from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string BlankCharge
        {
            get
            {
                string str = "";

                // The blank charge is read at offset 80.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 80)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 80)));

                return str;
            }
        }   // BlankCharge

        /// <summary>
        /// Returns the blank external id from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string BlankExternalId
        {
            get
            {
                string str = "";

                // The blank external id is read at offset 108.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 108)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 108)));

                return str;
            }
        }   // BlankExternalId

        /// <summary>
        /// Returns the blank X scale from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe double BlankScaleX
        {
            get
            {
                // The scale defaults to 1.0 when no native info is held, so multiplying by it
                // leaves a value unchanged.
                double d = 1.0;

                // The X, Y and Z scales are consecutive doubles at offsets 136, 144 and 152, eight
                // bytes apart.
                if (mpInfo != null)
                    d = *(double*)((byte*)mpInfo + 136);

                return d;
            }
        }   // BlankScaleX

        /// <summary>
        /// Returns the blank Y scale from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe double BlankScaleY
        {
            get
            {
                double d = 1.0;

                if (mpInfo != null)
                    d = *(double*)((byte*)mpInfo + 144);

                return d;
            }
        }   // BlankScaleY

        /// <summary>
        /// Returns the blank Z scale from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe double BlankScaleZ
        {
            get
            {
                double d = 1.0;

                if (mpInfo != null)
                    d = *(double*)((byte*)mpInfo + 152);

                return d;
            }
        }   // BlankScaleZ

        /// <summary>
        /// Returns the blank height from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe double BlankHeight
        {
            get
            {
                // Unlike the scales, the height defaults to 0 when no native info is held.
                double d = 0;

                // The height is read as a double at offset 160, right after the Z scale.
                if (mpInfo != null)
                    d = *(double*)((byte*)mpInfo + 160);

                return d;
            }
        }   // BlankHeight

        /// <summary>
        /// Returns the blank type name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string BlankTypeName
        {
            get
            {
                string str = "";

                // The blank type name is read at offset 256.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 256)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 256)));

                return str;
            }
        }   // BlankTypeName


        /// <summary>
        /// Returns the blank geometry name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string BlankGeometryName
        {
            get
            {
                string str = "";

                // The blank geometry name is read at offset 344.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 344)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 344)));

                return str;
            }
        }   // BlankGeometryName


        /// <summary>
        /// Returns the material name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string MaterialName
        {
            get
            {
                string str = "";

                // The material name is read at offset 388.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 388)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 388)));

                return str;
            }
        }   // MaterialName



        /// <summary>
        /// Returns the top color name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string TopColorName
        {
            get
            {
                string str = "";

                // The top and bottom color names are read at offsets 432 and 476.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 432)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 432)));

                return str;
            }
        }   // TopColorName

        /// <summary>
        /// Returns the bottom color name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string BottomColorName
        {
            get
            {
                string str = "";

                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 476)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 476)));

                return str;
            }
        }   // BottomColorName
        
        
        /// <summary>
        /// Returns the thumbnail format name from the 
        /// unmanaged modelDatabaseInfo.
        /// </summary>
        public unsafe string ThumbnailFormat
        {
            get
            {
                string str = "";

                // The thumbnail format is read at offset 528.
                if (mpInfo != null && Module1.GetStringLength((std.NativeStringBuffer*)((byte*)mpInfo + 528)) != 0)
                    str = new string(Module1.GetStringChars((std.NativeStringBuffer*)((byte*)mpInfo + 528)));

                return str;
            }
        }   // ThumbnailFormat

        
        /// <summary>
        /// Dispose method must delete the db pointer.
        /// </summary>
        /// <param name="disposing">Indicates whether the object is undergoing a disposing
        /// pattern invokation or simply finalizing.</param>
        [HandleProcessCorruptedStateExceptions]
        virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // Both branches do the same work: the native destructor runs first and then the memory
            // is freed.
            if (disposing)
            {
                unsafe
                {
                    if (mpInfo != null)
                    {
                        // A local copy keeps the pointer in hand while it is destroyed and
                        // deleted.
                        veltezo.modelDatabaseInfo* pinfo = mpInfo;

                        // The destroy call must come before delete, because the memory is gone
                        // once delete has run.
                        Module1.modelDatabaseInfo_Destroy(pinfo);
                        Module1.delete((void*)pinfo);
                    }

                    // Setting the field to null makes a second Dispose a no-op and makes the
                    // getters return their defaults.
                    mpInfo = null;
                }
            }
            else
            {
                unsafe
                {
                    if (mpInfo != null)
                    {
                        veltezo.modelDatabaseInfo* pinfo = mpInfo;

                        Module1.modelDatabaseInfo_Destroy(pinfo);
                        Module1.delete((void*)pinfo);
                    }

                    mpInfo = null;
                }
            }
        }   // Dispose



        #region IDisposable Members

        /// <summary>
        /// IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after the native block has been freed.
            GC.SuppressFinalize(this);
        }

        #endregion

        unsafe private veltezo.modelDatabaseInfo* mpInfo;

    }   // public class ModelDatabaseInfo : IDisposable

}   // namespace Sylenix.Dental
