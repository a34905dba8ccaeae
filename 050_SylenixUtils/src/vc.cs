/*
 * Wraps native objects (localized strings, loggers and log objects, missing-directory records,
 * reference objects) in disposable managed classes that each hold a raw pointer, together with
 * small native struct helpers and logging settings. Each wrapper owns its pointer: constructors
 * allocate or receive it, accessors check it for null and fall back to a neutral value, and
 * disposal frees it and clears the field so a repeated call frees nothing. LocString and
 * MissingDirectoryData allocate raw memory and construct into it, freeing that memory again if
 * construction throws. LogSettings and LogClass map LogLevel values to fixed English names and to
 * localized display text, the latter built through LocString. ModuleUninitializer collects cleanup
 * handlers and runs them when the application domain unloads or the process exits.
 */
namespace Sylenix.Utils {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    
    
    public partial class LocString : IDisposable {
        
        /// <summary>
        /// Owned native object, null until a ReInit succeeds and again after disposal; every path
        /// that replaces or drops it deletes the old object first.
        /// </summary>
        private unsafe valmebex.locString* mpLocString;
        
        /// <summary>
        /// Deletes the native object if present and clears the field, so calling it twice is
        /// harmless; InternalDispose, InternalFinalize and Dispose(true) repeat the same steps.
        /// </summary>
        private unsafe void release() {
            valmebex.locString* tmp = this.mpLocString;
            if ((tmp != null)) {
                Module1.DeleteLocString(tmp, 1u);
            }
            this.mpLocString = null;
        }
        
        /// <summary>
        /// Returns the raw pointer without passing ownership; the caller must not delete it, and it
        /// dangles once this object is disposed or re-initialized.
        /// </summary>
        private unsafe valmebex.locString* @unmanaged() {
            return this.mpLocString;
        }
        
        /// <summary>
        /// The field is cleared before ReInit because ReInit deletes whatever the field already
        /// holds.
        /// </summary>
        public unsafe LocString(string id, string defStr, string locfileStr) {
            this.mpLocString = null;
            this.ReInit(id, defStr, locfileStr);
        }
        
        public unsafe LocString(string id, string defStr) {
            this.mpLocString = null;
            this.ReInit(id, defStr);
        }
        
        public unsafe LocString(string idAndDef) {
            this.mpLocString = null;
            this.ReInit(idAndDef);
        }

        /// <summary>
        /// The character pointer is handed unchanged to the native constructor.
        /// </summary>
        public unsafe LocString(char* idAndDef) {
            this.mpLocString = null;
            this.ReInit(idAndDef);
        }
        
        /// <summary>
        /// Leaves the wrapper empty; no native object exists until ReInit is called.
        /// </summary>
        public unsafe LocString() {
            this.mpLocString = null;
        }
        
        /// <summary>
        /// Replaces the current native string: deletes the old one, builds a new one from idAndDef
        /// and returns this so calls can be chained.
        /// </summary>
        public unsafe LocString ReInit(char* idAndDef) {
            valmebex.locString* rhs;
            valmebex.locString* current;
            current = this.mpLocString;
            if ((current != null)) {
                Module1.DeleteLocString(current, 1u);
            }
            // Without this, a failed construction below would leave the field pointing at the
            // object just deleted, and a later Dispose would delete it a second time.
            this.mpLocString = null;
            // This allocates raw native memory for one valmebex.locString, then constructs it in
            // place. If construction throws, the finally block frees the memory so it does not
            // leak, and mpLocString stays null because it was cleared above.
            valmebex.locString* memory = ((valmebex.locString*) (Module1.@new(132u)));
            bool constructed = false;
            try {
                if ((memory != null)) {
                    rhs = Module1.ConstructLocString(memory, idAndDef);
                }
                else {
                    rhs = null;
                }
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    Module1.delete(memory);
                }
            }
            // On success the new object replaces the old one; if the allocator returned null, the
            // field ends up null and no exception is raised.
            this.mpLocString = rhs;
            return this;
        }
        
        private unsafe void InternalDispose() {
            valmebex.locString* tmp = this.mpLocString;
            if ((tmp != null)) {
                Module1.DeleteLocString(tmp, 1u);
            }
            this.mpLocString = null;
        }
        
        private unsafe void InternalFinalize() {
            valmebex.locString* tmp = this.mpLocString;
            if ((tmp != null)) {
                Module1.DeleteLocString(tmp, 1u);
            }
            this.mpLocString = null;
        }
        
        /// <summary>
        /// Both branches leave the native object deleted and the field null; the finalizer branch
        /// only routes through InternalFinalize.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing) {
            if (isDisposing) {
                valmebex.locString* tmp = this.mpLocString;
                if ((tmp != null)) {
                    Module1.DeleteLocString(tmp, 1u);
                }
                this.mpLocString = null;
            }
            else {
                this.InternalFinalize();
            }
        }
        
        /// <summary>
        /// Finalization is suppressed because Dispose(true) has already released the native object.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
namespace std {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    
    
    /// <summary>
    /// A 28-byte native string handled only through pointer offsets: an int at offset 20 decides
    /// whether the first pointer-sized field is a heap buffer, an int at offset 16 is reset to 0,
    /// and the first 16-bit unit is cleared on reset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=28), DebugInfoInPDB(), NativeCppClass(), Microsoft.VisualC.MiscellaneousBits(64), UnsafeValueType()]
    internal struct NativeStringStorage {
        
        /// <summary>
        /// Puts target into the reset state (offset 20 = 7, offset 16 = 0, first 16-bit unit = 0)
        /// so AssignString starts from a value with no buffer to free, then copies from position 0
        /// with the largest possible count.
        /// </summary>
        [SpecialName()]
        public static unsafe void ConstructFrom(NativeStringStorage* target, NativeStringStorage* source) {
            *(int*)((byte*)(target) + 20) = 7;
            *(int*)((byte*)(target) + 16) = 0;
            *((short*)(target)) = 0;
            Module1.AssignString(target, source, 0u, uint.MaxValue);
        }
        
        [SpecialName()]
        public static unsafe void DestroyStorage(NativeStringStorage* target) {
            // Trace: after a reset the int is 7, which is below 8, so nothing is freed; at 8 or
            // more the first pointer-sized field is deleted as a heap buffer. Resetting afterwards
            // makes a second call skip the delete.
            if (((uint)(*((int*)((byte*)(target) + 20))) >= 8)) {
                void* buffer = *((void**)(target));
                Module1.delete(buffer);
            }
            *(int*)((byte*)(target) + 20) = 7;
            *(int*)((byte*)(target) + 16) = 0;
            *((short*)(target)) = 0;
        }
    }
}
namespace valmebex {
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    using std;
    
    
    /// <summary>
    /// Same 28-byte layout and the same reset and copy steps as NativeStringStorage; ConstructFrom
    /// casts both pointers to NativeStringStorage* so one AssignString serves both types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=28), DebugInfoInPDB(), NativeCppClass(), Microsoft.VisualC.MiscellaneousBits(64), UnsafeValueType()]
    internal struct @string {
        
        [SpecialName()]
        public static unsafe void ConstructFrom(@string* target, @string* source) {
            *(int*)((byte*)(target) + 20) = 7;
            *(int*)((byte*)(target) + 16) = 0;
            *((short*)(target)) = 0;
            Module1.AssignString((NativeStringStorage*)target, (NativeStringStorage*)source, 0u, uint.MaxValue);
        }
        
        [SpecialName()]
        public static unsafe void DestroyNative(@string* target) {
            // Points at offset 20 of target; though typed as @string*, it is only read and written
            // as an int.
            @string* capacity;
            capacity = ((@string*) ((byte*)(target) + 20));
            if (((uint)(*((int*)capacity)) >= 8)) {
                void* buffer = *((void**)(target));
                Module1.delete(buffer);
            }
            *(int*)capacity = 7;
            *(int*)((byte*)(target) + 16) = 0;
            *((short*)(target)) = 0;
        }
    }
}
namespace std {
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    
    
    /// <summary>
    /// Carries no fields, so its copy step has nothing to do.
    /// </summary>
    [DebugInfoInPDB(), MiscellaneousBits(64), NativeCppClass()]
    internal struct NativeEmptyHandle {
        
        [SpecialName()]
        public static unsafe void NoOpCopy(NativeEmptyHandle* target, NativeEmptyHandle* source) {
        }
    }
}
namespace Sylenix.Utils {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Mapped always reports true and UnMapped always false, so the answer is fixed by the type
    /// rather than by stored state.
    /// </summary>
    public struct Mapped : IMapped {
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool mapped() {
            return true;
        }
    }
    
    public struct UnMapped : IMapped {
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool mapped() {
            return false;
        }
    }
}
namespace Sylenix.Utils {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    
    
    public partial class WrappedUnmanaged : IDisposable {
        
        /// <summary>
        /// Exposed through Unmanaged() without passing ownership; the bool-only constructor leaves
        /// it null.
        /// </summary>
        private unsafe valmebex.iRefObj* mpUnmanaged;
        
        /// <summary>
        /// Flag recorded at construction; LogObj always passes true.
        /// </summary>
        private bool mMapped;
        
        /// <summary>
        /// Starts with no native object; only the mapped flag is recorded.
        /// </summary>
        public unsafe WrappedUnmanaged([MarshalAs(UnmanagedType.U1)] bool mapped) {
            this.mpUnmanaged = null;
            this.mMapped = mapped;
        }
        
        private void InternalDispose() {
            this.release();
        }
        
        private void InternalFinalize() {
            this.release();
        }
        
        public unsafe valmebex.iRefObj* Unmanaged() {
            return this.mpUnmanaged;
        }
        
        /// <summary>
        /// Both branches call release, so explicit disposal and finalization free the object the
        /// same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing) {
            if (isDisposing) {
                this.release();
            }
            else {
                this.release();
            }
        }
        
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    public partial class ManagedObjectsManager : IDisposable {
        
        /// <summary>
        /// Created on the first read of Instance and returned on every later read.
        /// </summary>
        private static ManagedObjectsManager smpInstance = null;
        
        private unsafe valmebex.mutex* mpObjectManagerMutex;
        
        private unsafe objectMapping* mpMapping;
        
        private unsafe objectCreator* mpCreator;
        
        private void InternalDispose() {
            this.InternalFinalize();
        }
        
        public static ManagedObjectsManager Instance {
            get {
                if ((smpInstance == null)) {
                    ManagedObjectsManager.smpInstance = new ManagedObjectsManager();
                }
                return ManagedObjectsManager.smpInstance;
            }
        }
        
        /// <summary>
        /// Both branches call InternalFinalize, so explicit disposal and finalization run the same
        /// cleanup.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing) {
            if (isDisposing) {
                this.InternalFinalize();
            }
            else {
                this.InternalFinalize();
            }
        }
        
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
namespace std {
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    
    
    [DebugInfoInPDB(), MiscellaneousBits(64), NativeCppClass()]
    internal struct NativeEmptyBase {
        
        [SpecialName()]
        public static unsafe void NoOpCopy(NativeEmptyBase* target, NativeEmptyBase* source) {
        }
    }
}
namespace Sylenix.Utils {
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Fixed process exit codes from 0 (EXC_OK) to 10 (EXC_MANIPULATION); each name returns exactly
    /// one number and no two share a value.
    /// </summary>
    public struct ExitCode {
        
        public static int EXC_OK() {
            return 0;
        }
        
        public static int EXC_SOFTWARE() {
            return 1;
        }
        
        public static int EXC_LICENSE() {
            return 2;
        }
        
        public static int EXC_PCONTEXT() {
            return 3;
        }
        
        public static int EXC_VERSION() {
            return 4;
        }
        
        public static int EXC_CONFIGDIR() {
            return 5;
        }
        
        public static int EXC_GSETTINGS() {
            return 6;
        }
        
        public static int EXC_CMDLINE() {
            return 7;
        }
        
        public static int EXC_MODULE() {
            return 8;
        }
        
        public static int EXC_INSTRUN() {
            return 9;
        }
        
        public static int EXC_MANIPULATION() {
            return 10;
        }
        
        /// <summary>
        /// Reads and writes a value kept on the native side through Module1, so this struct stores
        /// no copy of it.
        /// </summary>
        public static int LastErrorCode {
            get {
                return Module1.getLastErrorCode();
            }
            set {
                Module1.setLastErrorCode(value);
            }
        }
    }
}
namespace Sylenix.Utils {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Owns a 140-byte native record whose first int is read and written as the
    /// MissingDirectoryBehavior value.
    /// </summary>
    public class MissingDirectoryData : IDisposable {
        
        private unsafe valmebex.missingDirectoryData* mData;
        
        /// <summary>
        /// Copies data into a freshly allocated native record; a null from the allocator leaves
        /// mData null, and a throwing constructor frees the memory before the exception propagates.
        /// </summary>
        public unsafe MissingDirectoryData(valmebex.missingDirectoryData* data) {
            valmebex.missingDirectoryData* memory = ((valmebex.missingDirectoryData*) (Module1.@new(140u)));
            bool constructed = false;
            valmebex.missingDirectoryData* rhs;
            try {
                if ((memory != null)) {
                    rhs = Module1.ConstructMissingDirectoryData(memory, data);
                }
                else {
                    rhs = null;
                }
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    Module1.delete(memory);
                }
            }
            this.mData = rhs;
        }
        
        /// <summary>
        /// Same allocation and failure handling as the copying constructor, but default-constructs
        /// the native record.
        /// </summary>
        public unsafe MissingDirectoryData() {
            valmebex.missingDirectoryData* memory = ((valmebex.missingDirectoryData*) (Module1.@new(140u)));
            bool constructed = false;
            valmebex.missingDirectoryData* rhs;
            try {
                if ((memory != null)) {
                    rhs = Module1.ConstructMissingDirectoryData(memory);
                }
                else {
                    rhs = null;
                }
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    Module1.delete(memory);
                }
            }
            this.mData = rhs;
        }
        
        /// <summary>
        /// Does nothing; Dispose is the only path that frees mData.
        /// </summary>
        private void InternalFinalize() {
        }
        
        /// <summary>
        /// Reads and writes the first int of the native record directly. With no record the getter
        /// returns Undefined (0) and the setter discards the value; a stored int with no matching
        /// member is returned cast as-is.
        /// </summary>
        public unsafe MissingDirectoryBehavior Behavior {
            get {
                valmebex.missingDirectoryData* tmp = this.mData;
                MissingDirectoryBehavior r;
                if ((tmp != null)) {
                    r = (MissingDirectoryBehavior)(*((int*)tmp));
                }
                else {
                    r = MissingDirectoryBehavior.Undefined;
                }
                return r;
            }
            set {
                valmebex.missingDirectoryData* tmp = this.mData;
                if ((tmp != null)) {
                    *((int*)tmp) = (int)value;
                }
            }
        }
        
        /// <summary>
        /// Clears the field before deleting, so a repeated call sees null and frees nothing; both
        /// isDisposing values take this path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing) {
            valmebex.missingDirectoryData* tmp = this.mData;
            if ((tmp != null)) {
                this.mData = null;
                Module1.delete(tmp);
            }
        }
        
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
namespace Sylenix.Utils {
    using System;
    using fmlog;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    
    
    public partial class LogObj : WrappedUnmanaged {
        
        /// <summary>
        /// Created by setupObserver on the first handler subscription, so a LogObj with no handlers
        /// starts without one.
        /// </summary>
        private unsafe logObjObserver* mpObserver;
        
        /// <summary>
        /// The same pointer handed to the base as an iRefObj, kept here with its own type.
        /// </summary>
        private unsafe fmlog.logObj* mpLogObj;
        
        /// <summary>
        /// Multicast delegate holding every subscriber; null when there are none.
        /// </summary>
        private LogObjDoWriteHandler mpLogObjDoWrite;
        
        /// <summary>
        /// The pointer is handed to the base as a valmebex.iRefObj with mapped set to true.
        /// mpLogObj keeps the same pointer.
        /// </summary>
        public unsafe LogObj(fmlog.logObj* p) : 
                base(((valmebex.iRefObj*) (p)), true) {
            this.mpLogObj = p;
        }
        
        /// <summary>
        /// Returns the pointer without passing ownership.
        /// </summary>
        public unsafe fmlog.logObj* logObj() {
            return this.mpLogObj;
        }
        
        /// <summary>
        /// The first add creates the observer if none exists yet; removing the last handler leaves
        /// the delegate null and calls checkObserverRequired.
        /// </summary>
        public unsafe event LogObjDoWriteHandler LogObjDoWrite {
            add {
                if ((this.mpObserver == null)) {
                    this.setupObserver();
                }
                this.mpLogObjDoWrite = ((LogObjDoWriteHandler)(System.Delegate.Combine(this.mpLogObjDoWrite, value)));
            }
            remove {
                this.mpLogObjDoWrite = ((LogObjDoWriteHandler)(System.Delegate.Remove(this.mpLogObjDoWrite, value)));
                if ((this.mpLogObjDoWrite == null)) {
                    this.checkObserverRequired();
                }
            }
        }
        
        /// <summary>
        /// Invokes every subscriber with the file name and does nothing when there are none, so
        /// callers need no null check.
        /// </summary>
        [SpecialName()]
        public void raise_LogObjDoWrite(string file) {
            if ((!(this.mpLogObjDoWrite == null))) {
                this.mpLogObjDoWrite(file);
            }
        }
        
        /// <summary>
        /// Empty virtual hook for subclasses; the base ignores fileToWrite.
        /// </summary>
        public virtual void DoWrite(string fileToWrite) {
        }
        
        /// <summary>
        /// Derived cleanup runs first, and the finally block makes the base release the shared
        /// pointer even if that cleanup throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing) {
            if (isDisposing) {
                try {
                    this.InternalDispose();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    this.InternalFinalize();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
    }
    
    public partial class Logger : IDisposable {
        
        /// <summary>
        /// Native logger; while it is null, Level reports LOG_None and IsLoggingAllowed reports
        /// false.
        /// </summary>
        private unsafe fmlog.logger* mpLogger;
        
        /// <summary>
        /// Internal access to the raw pointer for other code in this assembly, without passing
        /// ownership.
        /// </summary>
        internal unsafe fmlog.logger* @unmanaged() {
            return this.mpLogger;
        }
        
        /// <summary>
        /// The native level number is cast straight to LogLevel.
        /// </summary>
        public unsafe LogLevel Level {
            get {
                fmlog.logger* tmp = this.mpLogger;
                if ((tmp != null)) {
                    return ((LogLevel)(Module1.LoggerGetLevel(tmp)));
                }
                return LogLevel.LOG_None;
            }
        }
        
        /// <summary>
        /// The managed level is passed to the native check by its number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsLoggingAllowed(LogLevel level) {
            fmlog.logger* tmp = this.mpLogger;
            if ((tmp != null)) {
                return Module1.LoggerIsLoggingAllowed(tmp, ((fmlog.logLevel)(level)));
            }
            return false;
        }
        
        /// <summary>
        /// Each Log_ overload forwards to Log with a fixed level and the caller's file, line and
        /// function; the overloads without logObj pass null.
        /// </summary>
        public void Log_Trace(string msg, string file, int line, string func, LogObj logObj) {
            this.Log(LogLevel.LOG_Trace, msg, file, line, func, logObj);
        }
        
        public void Log_Trace(string msg, string file, int line, string func) {
            this.Log(LogLevel.LOG_Trace, msg, file, line, func, null);
        }
        
        public void Log_Debug(string msg, string file, int line, string func, LogObj logObj) {
            this.Log(LogLevel.LOG_Debug, msg, file, line, func, logObj);
        }
        
        public void Log_Debug(string msg, string file, int line, string func) {
            this.Log(LogLevel.LOG_Debug, msg, file, line, func, null);
        }
        
        public void Log_Info(string msg, string file, int line, string func, LogObj logObj) {
            this.Log(LogLevel.LOG_Info, msg, file, line, func, logObj);
        }
        
        public void Log_Info(string msg, string file, int line, string func) {
            this.Log(LogLevel.LOG_Info, msg, file, line, func, null);
        }
        
        public void Log_UI(string msg, string file, int line, string func, LogObj logObj) {
            this.Log(LogLevel.LOG_UI, msg, file, line, func, logObj);
        }
        
        public void Log_UI(string msg, string file, int line, string func) {
            this.Log(LogLevel.LOG_UI, msg, file, line, func, null);
        }
        
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Converts LogLevel to and from fixed English names, and to localized display text.
    /// </summary>
    public class LogSettings {
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool LocCfgExists() {
            return Module1.LocCfgExists();
        }
        
        /// <summary>
        /// Round-trips with StringToLogLevel; any value outside 0 to 4 falls through to "None".
        /// </summary>
        public static string LogLevelToString(LogLevel level) {
            switch (level) {
                case LogLevel.LOG_None:
                    return "None";
                case LogLevel.LOG_Trace:
                    return "Trace";
                case LogLevel.LOG_Debug:
                    return "Debug";
                case LogLevel.LOG_Info:
                    return "Info";
                case LogLevel.LOG_UI:
                    return "User interface";
            }
            return "None";
        }
        
        /// <summary>
        /// Builds a LocString from an id and an English fallback and returns its text; LOG_None and
        /// any value outside the switch both end with the "General_None" entry created first.
        /// </summary>
        public static string LogLevelToDisplayString(LogLevel level) {
            LocString loc = new LocString("General_None", "None");
            switch (level) {
                case LogLevel.LOG_None:
                    loc = new LocString("General_None", "None");
                    break;
                case LogLevel.LOG_Trace:
                    loc = new LocString("Logging_Trace", "Trace");
                    break;
                case LogLevel.LOG_Debug:
                    loc = new LocString("Logging_Debug", "Debug");
                    break;
                case LogLevel.LOG_Info:
                    loc = new LocString("Logging_Info", "Info");
                    break;
                case LogLevel.LOG_UI:
                    loc = new LocString("Logging_UI", "User interface");
                    break;
            }
            return loc.GetString();
        }
        
        /// <summary>
        /// Exact, case-sensitive comparisons; null or any unrecognized text gives LOG_None.
        /// Example: "User interface" gives LOG_UI, while "UI" or "trace" gives LOG_None.
        /// </summary>
        public static LogLevel StringToLogLevel(string level) {
            if ((level == "None")) {
                return LogLevel.LOG_None;
            }
            if ((level == "Trace")) {
                return LogLevel.LOG_Trace;
            }
            if ((level == "Debug")) {
                return LogLevel.LOG_Debug;
            }
            if ((level == "Info")) {
                return LogLevel.LOG_Info;
            }
            LogLevel tmp;
            if ((level == "User interface")) {
                tmp = LogLevel.LOG_UI;
            }
            else {
                tmp = LogLevel.LOG_None;
            }
            return tmp;
        }
    }
    
    /// <summary>
    /// A named log entry with an enabled flag and a level; its display text depends only on the
    /// level.
    /// </summary>
    public class LogClass {
        
        private string mName;
        
        private bool mEnabled;
        
        private LogLevel mLevel;
        
        /// <summary>
        /// Like ToString, returns the localized level name, not mName.
        /// </summary>
        public string DisplayName {
            get {
                return LogSettings.LogLevelToDisplayString(this.mLevel);
            }
        }
        
        public string Name {
            get {
                return this.mName;
            }
            set {
                this.mName = value;
            }
        }
        
        public bool Enabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return this.mEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                this.mEnabled = value;
            }
        }
        
        public LogLevel Level {
            get {
                return this.mLevel;
            }
            set {
                this.mLevel = value;
            }
        }
        
        public LogClass(string name, [MarshalAs(UnmanagedType.U1)] bool enabled, LogLevel level) {
            this.mName = name;
            this.mEnabled = enabled;
            this.mLevel = level;
        }
        
        public override string ToString() {
            return LogSettings.LogLevelToDisplayString(this.mLevel);
        }
        
        /// <summary>
        /// Five entries, one for each LogLevel in ascending order from LOG_None to LOG_UI, all
        /// named "root" and disabled.
        /// </summary>
        public static System.Collections.Generic.List<LogClass> LogClasses() {
            System.Collections.Generic.List<LogClass> tmp = new System.Collections.Generic.List<LogClass>();
            tmp.Add(new LogClass("root", false, LogLevel.LOG_None));
            tmp.Add(new LogClass("root", false, LogLevel.LOG_Trace));
            tmp.Add(new LogClass("root", false, LogLevel.LOG_Debug));
            tmp.Add(new LogClass("root", false, LogLevel.LOG_Info));
            tmp.Add(new LogClass("root", false, LogLevel.LOG_UI));
            return tmp;
        }

        /// <summary>
        /// Three-entry subset with LOG_None, LOG_Info and LOG_UI, using the same name and flag.
        /// </summary>
        public static System.Collections.Generic.List<LogClass> LogRootClasses() {
            System.Collections.Generic.List<LogClass> tmp = new System.Collections.Generic.List<LogClass>();
            tmp.Add(new LogClass("root", false, LogLevel.LOG_None));
            tmp.Add(new LogClass("root", false, LogLevel.LOG_Info));
            tmp.Add(new LogClass("root", false, LogLevel.LOG_UI));
            return tmp;
        }
    }
}
namespace std {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    
    
    /// <summary>
    /// Carries no fields, so its copy step has nothing to do.
    /// </summary>
    [NativeCppClass(), MiscellaneousBits(64), DebugInfoInPDB()]
    internal struct NativeNoOpCopyable {
        
        [SpecialName()]
        public static unsafe void NoOpCopy(NativeNoOpCopyable* target, NativeNoOpCopyable* source) {
        }
    }
}
namespace std {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC;
    
    
    /// <summary>
    /// Relocation is delegated to Module1.IdentityKeyPtrWithHint with target first and source
    /// second.
    /// </summary>
    [NativeCppClass(), DebugInfoInPDB(), MiscellaneousBits(64)]
    internal struct NativeRelocatable {
        
        [SpecialName()]
        public static unsafe void Relocate(NativeRelocatable* target, NativeRelocatable* source) {
            Module1.IdentityKeyPtrWithHint(target, source);
        }
    }
}
namespace Sylenix.Utils {
    using System;
    
    
    public class Registry {
    }
    
    public class StringConverter {
    }
    
    public class StringMatch {
    }
}
namespace b {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Security;
    using System.Threading;
    
    
    /// <summary>
    /// Process-wide stack of cleanup handlers; the static instance is built with the class, so its
    /// constructor subscribes to unload events before any handler is added.
    /// </summary>
    internal class ModuleUninitializer : Stack {
        
        /// <summary>
        /// One lock shared by AddHandler and SingletonDomainUnload, so no handler can be pushed
        /// while the stack is being run.
        /// </summary>
        private static object @lock = new object();
        
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
        
        /// <summary>
        /// PrepareDelegate prepares the handler ahead of time for running during unload; the lock
        /// is released in finally only if it was actually taken.
        /// </summary>
        [SecuritySafeCritical()]
        internal void AddHandler(EventHandler handler) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
        
        /// <summary>
        /// The same method is subscribed to both DomainUnload and ProcessExit.
        /// </summary>
        [SecuritySafeCritical()]
        private ModuleUninitializer() {
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        
        /// <summary>
        /// Runs handlers newest first, because a Stack enumerates from its top; they stay on the
        /// stack afterwards. If one throws, the rest are skipped, but the lock is still released.
        /// </summary>
        [PrePrepareMethod(), SecurityCritical()]
        private void SingletonDomainUnload(object source, EventArgs arguments) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                IEnumerator values = this.GetEnumerator();
                try {
                    for (
                    ; values.MoveNext(); ) {
                        ((EventHandler)(values.Current))(source, arguments);
                    }
                }
                finally {
                    // The enumerator is disposed only if it implements IDisposable.
                    IDisposable disposable = values as IDisposable;
                    if ((disposable != null)) {
                        disposable.Dispose();
                    }
                }
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
    }
}
namespace Sylenix.Utils {
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A single query saying whether an object is mapped; Mapped and UnMapped fix the answer per
    /// type.
    /// </summary>
    public interface IMapped {
        
        [return: MarshalAs(UnmanagedType.U1)]
        bool mapped();
    }
    
    /// <summary>
    /// Values rise from LOG_None (0) to LOG_UI (4); the string conversions and the native level
    /// calls rely on these exact numbers.
    /// </summary>
    public enum LogLevel {
        
        LOG_UI = 4,
        
        LOG_Info = 3,
        
        LOG_Debug = 2,
        
        LOG_Trace = 1,
        
        LOG_None = 0,
    }
    
    /// <summary>
    /// Receives the file name passed to raise_LogObjDoWrite.
    /// </summary>
    public delegate void LogObjDoWriteHandler(string file);
    
    /// <summary>
    /// Held as the first int of the native record in MissingDirectoryData; Undefined (0) is also
    /// what Behavior returns when no record exists.
    /// </summary>
    public enum MissingDirectoryBehavior {
        
        CreateFromSelected = 4,
        
        CreateFromDefault = 3,
        
        CreateFromProp = 2,
        
        Retry = 1,
        
        Undefined = 0,
    }
}
