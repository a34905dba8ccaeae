/*
 * Exposes the settings of a native tag profile as managed properties, reached through the pointer
 * returned by tagProfile(). Enum properties are converted between managed and native types by
 * plain casts. ToString and CompareTo both use Name, so profiles display and sort by name.
 * TagProfileSet wraps a native set pointer, and its Dispose calls a release function for the whole
 * class.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using System;
    using Sylenix.Geo;

    public sealed partial class TagProfile : Sylenix.Dental.Properties, System.IComparable {
        /// <summary>
        /// The cast keeps the numeric value, so TagContentType and eTagContentType must use the
        /// same numbering. A value with no native match is passed through as it is.
        /// </summary>
        public unsafe TagContentType ContentType {
            get {
                global::veltezo.eTagContentType retVal = global::Module1._veltezo_tagProfile_getContentType_(tagProfile());
                GC.KeepAlive(this);
                return (TagContentType) retVal;
            }
            set {
                global::veltezo.eTagContentType __value = (global::veltezo.eTagContentType) value;
                global::Module1._veltezo_tagProfile_setContentType_(tagProfile(), __value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Converts with the same kind of numeric cast as ContentType, so TagContentPattern must
        /// match the native eTagContentPattern numbering.
        /// </summary>
        public unsafe TagContentPattern ContentPattern {
            get {
                global::veltezo.eTagContentPattern retVal = global::Module1._veltezo_tagProfile_getContentPattern_(tagProfile());
                GC.KeepAlive(this);
                return (TagContentPattern) retVal;
            }
            set {
                global::veltezo.eTagContentPattern __value = (global::veltezo.eTagContentPattern) value;
                global::Module1._veltezo_tagProfile_setContentPattern_(tagProfile(), __value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// No range check is made here, so zero or negative values reach the native profile as
        /// given.
        /// </summary>
        public unsafe int ContentMaxChars {
            get {
                int retVal = global::Module1._veltezo_tagProfile_getContentMaxChars_(tagProfile());
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagProfile_setContentMaxChars_(tagProfile(), value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double TextHeight {
            get {
                double retVal = global::Module1._veltezo_tagProfile_getTextHeight_(tagProfile());
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagProfile_setTextHeight_(tagProfile(), value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool OutlineClosed {
            get {
                bool retVal = global::Module1._veltezo_tagProfile_getOutlineClosed_(tagProfile());
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagProfile_setOutlineClosed_(tagProfile(), value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool Occlusal {
            get {
                bool retVal = global::Module1._veltezo_tagProfile_getOcclusal_(tagProfile());
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagProfile_setOcclusal_(tagProfile(), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The getter reads the native isActive and the setter calls the native setActive.
        /// </summary>
        public unsafe bool IsActive {
            get {
                bool retVal = global::Module1._veltezo_tagProfile_isActive_(tagProfile());
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagProfile_setActive_(tagProfile(), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Read-only, with no managed setter.
        /// </summary>
        public unsafe bool IsUserdefined {
            get {
                bool retVal = global::Module1._veltezo_tagProfile_isUserdefined_(tagProfile());
                GC.KeepAlive(this);
                return retVal;
            }
        }
        /// <summary>
        /// Returns Name as it is, so a profile with a null Name shows as null.
        /// </summary>
        public sealed override string ToString(  ) {
            return Name;
        }
        /// <summary>
        /// Any object that is not a TagProfile, including null, gives -1, so this profile sorts
        /// before it. Otherwise String.Compare orders by Name with culture-sensitive rules. For
        /// example, "Alpha" against "Beta" gives a negative result, and a null Name sorts before
        /// any non-null one.
        /// </summary>
        public sealed override int CompareTo ( object obj ) {
            Sylenix.Dental.TagProfile typedObj;
            typedObj = (Sylenix.Dental.TagProfile) (obj as Sylenix.Dental.TagProfile);
            if(typedObj == null)
                return -1;
            else
                return String.Compare(Name, typedObj.Name);
        }
    }
    /// <summary>
    /// Holds a native set pointer and releases it through Dispose.
    /// </summary>
    public sealed class TagProfileSet : System.IDisposable {
        unsafe veltezo.tagProfileSet* mpInstance;
        /// <summary>
        /// Clears the pointer and then calls the class-level release function, which takes no
        /// instance argument. The null check makes the release happen only once per wrapper.
        /// </summary>
        unsafe void DisposeNative() {
            if(mpInstance != null) {
                mpInstance = null;
                global::Module1._veltezo_tagProfileSet_releaseClass_();
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Only the disposing path releases, and passing false does nothing.
        /// </summary>
        protected void Dispose ( bool disposing ) {
            if(disposing) {
                {
                    DisposeNative();
                }
            }
        }
        public void Dispose(  ) {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
