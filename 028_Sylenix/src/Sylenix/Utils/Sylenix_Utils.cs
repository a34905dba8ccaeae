/*
 * Managed wrappers over native utility objects. Each wrapper owns one native pointer, allocates
 * and constructs it in its constructors, and frees it through a shared release or destruct path
 * reached from Dispose and, in several types, from a finalizer. Many accessors check for a null
 * pointer and return a neutral value such as Undefined, LOG_None, 0 or false instead of calling
 * native code. Logger forwards level-specific calls to one Log method. LogSettings converts log
 * levels to and from fixed and localized strings, and LogClass builds the level lists offered for
 * selection.
 */
namespace Sylenix.Utils
{
    using c;
    using valmebex;
    using std;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares that the wrapper's Unmanaged() method returns a valid pointer.
    /// </summary>
    public struct Mapped : IMapped
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public bool mapped() { return true; }
    }


    /// <summary>
    /// Counterpart to Mapped whose mapped() always returns false.
    /// </summary>
    public struct UnMapped : IMapped
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public bool mapped() { return false; }
    }


    unsafe public partial class WrappedUnmanaged : IDisposable
    {
        private valmebex.iRefObj* mpUnmanaged;
        private bool mMapped;
        /// <summary>
        /// Starts with a null native pointer and records the mapped flag exactly as passed.
        /// </summary>
        public WrappedUnmanaged([MarshalAs(UnmanagedType.U1)] bool mapped)
        {
            mpUnmanaged = null;
            mMapped = mapped;
        }
        #region DTORs
        /// <summary>
        ///  Explicit DTOR emulation.
        /// </summary>
        void destruct()
        {
            release();
        }
        /// <summary>
        ///  Finalizer emulation; releases unmanaged resources.
        /// </summary>
        ~WrappedUnmanaged()
        {
            release();
        }
        #endregion

        /// <summary>
        /// Returns the stored pointer as is, which is null until one has been assigned, so callers
        /// have to check it before use.
        /// </summary>
        public iRefObj* Unmanaged()
        {
            return mpUnmanaged;
        }

        /// <summary>
        /// CA1063 standard Dispose implementation.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both branches release the native object, so disposing and finalizing tear down the
            // same way. LogObj overrides this method to deal with its observer before calling down
            // here.
            if (A_0)
            {
                release();
            }
            else
            {
                release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Singleton-based native/managed object lookup & helpers
    /// </summary>
    unsafe public sealed partial class ManagedObjectsManager : IDisposable
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static ManagedObjectsManager smpInstance = null;

        valmebex.mutex* mpObjectManagerMutex;
        objectMapping* mpMapping;
        objectCreator* mpCreator;

        /// <summary>
        /// Public pointer for first-run access
        /// </summary>
        public static ManagedObjectsManager Instance
        {
            get
            {
                // The instance is built on the first access and then returned unchanged on every
                // later access.
                if (smpInstance == null)
                {
                    smpInstance = new ManagedObjectsManager();
                }
                return smpInstance;
            }
        }

        #region DTORs
        /// <summary>
        ///  Finalizer emulation; releases unmanaged resources.
        /// </summary>
        ~ManagedObjectsManager()
        {
            release();
        }

        /// <summary>
        /// CA1063 standard Dispose implementation.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                release();
            }
            else
            {
                release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// Fixed integer exit codes, 0 through 10, one per static method, plus the last error code kept
    /// in native code.
    /// </summary>
    unsafe public struct ExitCode
    {
        public static int EXC_OK() { return 0; }

        public static int EXC_SOFTWARE() { return 1; }

        public static int EXC_LICENSE() { return 2; }

        public static int EXC_PCONTEXT() { return 3; }

        public static int EXC_VERSION() { return 4; }

        public static int EXC_CONFIGDIR() { return 5; }

        public static int EXC_GSETTINGS() { return 6; }

        public static int EXC_CMDLINE() { return 7; }

        public static int EXC_MODULE() { return 8; }

        public static int EXC_INSTRUN() { return 9; }

        public static int EXC_MANIPULATION() { return 10; }

        /// <summary>
        /// Has no backing field. Every get and set goes straight to the Module1 functions, so the
        /// value lives on the native side.
        /// </summary>
        public static int LastErrorCode
        {
            get
            {
                return Module1.GetLastErrorCode();
            }
            set
            {
                Module1.SetLastErrorCode(value);
            }
        }
    }

    /// <summary>
    /// Owns a 184-byte native block built either from existing native data or from defaults, and
    /// exposes its leading int as a behavior value. The block is freed only through Dispose.
    /// </summary>
    unsafe public sealed class MissingDirectoryData : IDisposable
    {
        private valmebex.missingDirectoryData* mData;

        unsafe public MissingDirectoryData(
            valmebex.missingDirectoryData* data
            )
        {
            // Allocates the block and builds the native data from the given pointer. If allocation
            // returns null or construction throws, pMove stays null, the finally frees the block
            // and mData keeps its default null.
            missingDirectoryData* p_data = (missingDirectoryData*)Module1.@new(184ul);
            valmebex.missingDirectoryData* pMove = null;
            try
            {
                if (p_data != null)
                {
                    pMove = Module1.ConstructMissingDirectoryData(p_data, data);
                }
                mData = pMove;
            }
            finally
            {
                if (pMove == null)
                    Module1.delete(p_data, 184ul);
            }
        }

        /// <summary>
        /// Same allocate, construct and free-on-failure pattern as above, but without source data.
        /// </summary>
        unsafe public MissingDirectoryData()
        {
            missingDirectoryData* p_data = (missingDirectoryData*)Module1.@new(184ul);
            valmebex.missingDirectoryData* pMove = null;
            try
            {
                if (p_data != null)
                {
                    pMove = Module1.ConstructMissingDirectoryData(p_data);
                }
                mData = pMove;
            }
            finally
            {
                if (pMove == null)
                    Module1.delete(p_data, 184ul);
            }
        }

        #region DTORs
        /// <summary>
        ///  Explicit DTOR emulation.
        /// </summary>
        void destruct()
        {
            // The field is nulled before the block is freed, so a repeated call finds null and
            // returns.
            missingDirectoryData* pData = mData;
            if (pData != null)
            {
                mData = null;
                Module1.delete(pData, 184ul);
            }
        }
        #endregion

        public MissingDirectoryBehavior Behavior
        {
            get
            {
                missingDirectoryData* pData = mData;
                if (pData == null)
                    return MissingDirectoryBehavior.Undefined;
                // Reads the first int of the native block as the behavior. With no native data the
                // getter returns Undefined and the setter below ignores the value. The cast means
                // the managed enum must keep the same numbers as the native field.
                return (MissingDirectoryBehavior)(*(int*)pData);
            }
            set
            {
                missingDirectoryData* pData = mData;
                if (pData == null)
                    return;
                *(int*)pData = (int)value;
            }
        }


        /// <summary>
        /// Frees the 184-byte native block allocated in the constructors.
        /// </summary>
        protected void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // No finalizer is declared in this class, so the native block is freed only when
            // Dispose is called; the flag is ignored.
            destruct();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    unsafe public sealed class RgbColor : IDisposable
    {
        private valmebex.rgbColor* mRgbColor;

        #region Private methods
        void release()
        {
            // Destroys and then frees the native color, and only afterwards nulls the field, so a
            // later call finds null and does nothing.
            if (mRgbColor != null)
            {
                rgbColor* pRgbColor = mRgbColor;
                Module1.DestroyRgbColor(pRgbColor);
                Module1.delete(pRgbColor, 3ul);
                mRgbColor = null;
            }
        }
        #endregion
        unsafe public RgbColor(
                valmebex.rgbColor* rgbColor
            )
        {
            // Copies the given native color into a newly allocated block, so this wrapper owns its
            // own copy and the source pointer is only read.
            valmebex.rgbColor* pRgbColor = (valmebex.rgbColor*)Module1.@new(3ul);
            valmebex.rgbColor* pRgbColorCopyCtor = null;
            try
            {
                if (pRgbColor != null)
                            pRgbColorCopyCtor = Module1.CopyConstructRgbColor(pRgbColor, rgbColor);
                mRgbColor = pRgbColorCopyCtor;
            }
            finally
            {
                if (pRgbColorCopyCtor == null)
                    Module1.delete(pRgbColor, 3ul);
            }
        }

        unsafe public RgbColor(
                byte r,
                byte g,
                byte b
            )
        {
            rgbColor* pRgbColor = (valmebex.rgbColor*)Module1.@new(3ul);
            valmebex.rgbColor* pRgbColorCtor = null;
            try
            {
                // This construct call returns nothing, so the block itself is kept once
                // construction returns. If the call throws, pRgbColorCtor stays null and the
                // finally frees the block.
                if (pRgbColor != null)
                {
                    Module1.ConstructRgbColor(pRgbColor, r, g, b);
                    pRgbColorCtor = pRgbColor;
                }
                mRgbColor = pRgbColorCtor;
            }
            finally
            {
                if (pRgbColorCtor == null)
                    Module1.delete(pRgbColor, 3ul);
            }
        }

        #region DTORs
        /// <summary>
        ///  Explicit DTOR emulation.
        /// </summary>
        void destruct()
        {
            release();
        }

        /// <summary>
        ///  Finalizer emulation; releases unmanaged resources.
        /// </summary>
        ~RgbColor()
        {
            release();
        }
        #endregion

        public byte Red
        {
            // Returns the first byte of the native block.
            get { return *(byte*)mRgbColor; }
        }

        public uint ColorValue
        {
            get
            {
                // The value is computed by native code from the wrapped color.
                return Module1.GetRgbColorValue(mRgbColor);
            }
        }

        #region Wrapped methods
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public override bool Equals(object obj)
        {
            // Null and non-RgbColor arguments compare unequal. Otherwise the native comparison of
            // the two wrapped colors decides the result.
            if (obj == null) return false;

            RgbColor rgbColorNET = obj as RgbColor;
            if (rgbColorNET == null) return false;

            return Module1.RgbColorEquals(mRgbColor, rgbColorNET.mRgbColor);
        }
        #endregion

        /// <summary>
        /// CA1063 standard Dispose implementation.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                release();
            }
            else
            {
                release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    unsafe public sealed class RgbColors
    {
        public RgbColors()
        {
        }
    }

    unsafe public partial class LogObj : WrappedUnmanaged
    {
        /// <summary>
        /// Null until a handler is first added. Whether it is null decides if adding a handler has
        /// to set up the native observer.
        /// </summary>
        private logObjObserver* mpObserver;
        private fmlog.logObj* mpLogObj;

        /// <summary>
        /// Multicast delegate holding every attached LogObjDoWrite handler; null when none are
        /// attached.
        /// </summary>
        private LogObjDoWriteHandler mpLogObjDoWrite;

        public LogObj(fmlog.logObj* logObj)
            : base((valmebex.iRefObj*)logObj, true)
        {
            // Keeps the typed native log object as well, because the base class only exposes it as
            // an iRefObj pointer.
            mpLogObj = logObj;
        }

        public fmlog.logObj* logObj()
        {
            return mpLogObj;
        }

        #region Event handling

        //
        // Handling for Event: LogObjDoWrite(
        //          file (arg: 0, System.String))
        //

        public event LogObjDoWriteHandler LogObjDoWrite
        {
            add
            {
                LogObjDoWriteHandler delegateSum = mpLogObjDoWrite;

                // The native observer is set up only when none exists yet, and before the new
                // handler is combined into the chain.
                if (mpObserver == null)
                {
                    //
                    // Handle registration for logObjObserver
                    //
                    setupObserver();
                }

                // Delegate.Combine with a null sum returns the new handler itself. The first add
                // therefore turns null into a single-handler delegate, and each later add appends
                // to it.
                mpLogObjDoWrite = (LogObjDoWriteHandler)Delegate.Combine(delegateSum, value);
            }
            remove
            {
                //
                // Multicast registration
                //

                LogObjDoWriteHandler delegateSum = mpLogObjDoWrite;

                // This call will return NULL if there are no delegates available.
                mpLogObjDoWrite = (LogObjDoWriteHandler)Delegate.Remove(delegateSum, value);

                // checkObserverRequired runs only once the chain becomes empty. Removing one of
                // several handlers leaves the observer in place.
                if (mpLogObjDoWrite == null)
                {
                    checkObserverRequired();
                }
            }
        }

        [SpecialName]
        public void raise_LogObjDoWrite(
            string file
            )
        {
            // Raising the event with no handlers attached does nothing.
            if (mpLogObjDoWrite != null)
                mpLogObjDoWrite(file);
        }


        #endregion

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void DoWrite(string fileToWrite)
        { }

        #region DTORs

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // On Dispose the observer is released, while the finalizer path runs cleanupObserver
            // instead. In both branches the finally disposes the base wrapper even if observer
            // teardown throws.
            if (A_0)
            {
                try
                {
                    releaseObserver();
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
                    cleanupObserver();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }

    unsafe public sealed partial class Logger : IDisposable
    {
        #region Implementation details and private methods

        /// <summary>
        /// Native logger. The getters treat null as no logger and answer LOG_None or false without
        /// calling native code.
        /// </summary>
        private fmlog.logger* mpLogger;

        internal fmlog.logger* unmanaged() {return mpLogger;}

        ~Logger()
        {
            // The finalizer takes the cleanupLogger path, the same one as Dispose(false), not
            // releaseLogger.
            cleanupLogger();
        }
        #endregion

        unsafe public LogLevel Level
        {
            get
            {
                fmlog.logger* pLogger = mpLogger;
                if (pLogger == null)
                    return LogLevel.LOG_None;
                // The native level is cast straight to LogLevel, so the managed and native enums
                // must keep matching numeric values.
                return (LogLevel)Module1.GetLoggerLevel(pLogger);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsLoggingAllowed(
            LogLevel level
            )
        {
            fmlog.logger* pLogger = mpLogger;
            if (pLogger == null)
                return false;
            // The managed level is cast to the native logLevel unchanged, which relies on the same
            // numbering as the getter above.
            return Module1.IsLoggerLevelAllowed(pLogger, (fmlog.logLevel)level);
        }

        /// <summary>
        /// Each Log_ overload forwards to Log with a fixed level. The overloads without a LogObj
        /// pass null for it.
        /// </summary>
        public void Log_Trace(
            string msg,
            string file,
            int line,
            string func,
            LogObj logObj
            )
        {
            Log(LogLevel.LOG_Trace, msg, file, line, func, logObj);
        }

        public void Log_Trace(
            string msg,
            string file,
            int line,
            string func
            )
        {
            Log(LogLevel.LOG_Trace, msg, file, line, func, null);
        }

        public void Log_Debug(
            string msg,
            string file,
            int line,
            string func,
            LogObj logObj
            )
        {
            Log(LogLevel.LOG_Debug, msg, file, line, func, logObj);
        }

        public void Log_Debug(
            string msg,
            string file,
            int line,
            string func
            )
        {
            Log(LogLevel.LOG_Debug, msg, file, line, func, null);
        }

        public void Log_Info(
            string msg,
            string file,
            int line,
            string func,
            LogObj logObj
            )
        {
            Log(LogLevel.LOG_Info, msg, file, line, func, logObj);
        }

        public void Log_Info(
            string msg,
            string file,
            int line,
            string func
            )
        {
            Log(LogLevel.LOG_Info, msg, file, line, func, null);
        }

        public void Log_UI(
            string msg,
            string file,
            int line,
            string func,
            LogObj logObj
            )
        {
            Log(LogLevel.LOG_UI, msg, file, line, func, logObj);
        }

        public void Log_UI(
            string msg,
            string file,
            int line,
            string func
            )
        {
            Log(LogLevel.LOG_UI, msg, file, line, func, null);
        }


        /// <summary>
        /// CA1063 standard Dispose implementation.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                releaseLogger();
            }
            else
            {
                cleanupLogger();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    unsafe public sealed class LogSettings
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool LocCfgExists()
        {
            return Module1.LocCfgExists();
        }

        public static string LogLevelToString(
            LogLevel level
            )
        {
            // Any value outside the five listed levels falls back to "None", the same text
            // LOG_None gives.
            switch (level)
            {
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
                default:
                    return "None";
            }
        }

        public static string LogLevelToDisplayString(
            LogLevel level
            )
        {
            // Built before the switch so that a level matching no case still yields the
            // General_None text. Each matching case replaces it with its own id and default pair.
            LocString pLocString = new LocString("General_None", "None");
            switch (level)
            {
                case LogLevel.LOG_None:
                    {
                        pLocString = new LocString("General_None", "None");
                        break;
                    }
                case LogLevel.LOG_Trace:
                    {
                        pLocString = new LocString("Logging_Trace", "Trace");
                        break;
                    }
                case LogLevel.LOG_Debug:
                    {
                        pLocString = new LocString("Logging_Debug", "Debug");
                        break;
                    }
                case LogLevel.LOG_Info:
                    {
                        pLocString = new LocString("Logging_Info", "Info");
                        break;
                    }
                case LogLevel.LOG_UI:
                    {
                        pLocString = new LocString("Logging_UI", "User interface");
                        break;
                    }
            }
            // Returns the text of whichever LocString was chosen. For example, LOG_Debug selects
            // id Logging_Debug with default text Debug.
            return pLocString.GetString();
        }

        public static LogLevel StringToLogLevel(
            string level
            )
        {
            // These are exact, case-sensitive matches of the strings LogLevelToString produces.
            // For example, LogLevelToString(LOG_UI) gives "User interface", which maps back to
            // LOG_UI. Any other input, including null or "trace", falls through to LOG_None.
            if (level == "None")
            {
                return LogLevel.LOG_None;
            }
            else if (level == "Trace")
            {
                return LogLevel.LOG_Trace;
            }
            else if (level == "Debug")
            {
                return LogLevel.LOG_Debug;
            }
            else if (level == "Info")
            {
                return LogLevel.LOG_Info;
            }
            else if (level == "User interface")
            {
                return LogLevel.LOG_UI;
            }
            return LogLevel.LOG_None;
        }
    }

    public sealed class LogClass
    {
        private string mName;
        private bool mEnabled;
        private LogLevel mLevel;

        /// <summary>
        /// Shows the localized text of the level, not mName.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return LogSettings.LogLevelToDisplayString(mLevel);
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mEnabled = value;
            }
        }

        public LogLevel Level
        {
            get
            {
                return mLevel;
            }
            set
            {
                mLevel = value;
            }
        }
        
        public LogClass(String name, [MarshalAs(UnmanagedType.U1)] bool enabled, LogLevel level)
        {
            mName = name;
            mEnabled = enabled;
            mLevel = level;
        }
        /// <summary>
        /// Returns the same text as DisplayName; the name plays no part in it.
        /// </summary>
        public override string ToString()
        {
            return LogSettings.LogLevelToDisplayString(mLevel);
        }

        /// <summary>
        /// Static method called to create a list of all logging levels that
        /// can be enabled.
        /// </summary>
        /// <returns>
        /// A list of all logging levels.
        /// </returns>
        public static
        System.Collections.Generic.List<LogClass> LogClasses()
        {
            System.Collections.Generic.List<LogClass> logClasses =
                new System.Collections.Generic.List<LogClass>();

            // Five entries, each named root and disabled, one per level from LOG_None to LOG_UI.
            // Callers see the list in exactly this order.
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_None));
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_Trace));
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_Debug));
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_Info));
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_UI));
            return logClasses;
        }

        /// <summary>
        /// A static method to create a list of supported log levels for the
        /// root logger.
        /// </summary>
        /// <returns>
        /// A list of log classes that root supports.
        /// </returns>
        public static
        System.Collections.Generic.List<LogClass> LogRootClasses()
        {
            System.Collections.Generic.List<LogClass> logClasses =
                new System.Collections.Generic.List<LogClass>();
            // The root list leaves out Trace and Debug, offering only None, Info and UI, each
            // disabled.
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_None));
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_Info));
            logClasses.Add(new LogClass("root", false, LogLevel.LOG_UI));
            return logClasses;
        }
    }


    unsafe public sealed class QrCodeGenerator : IDisposable
    {
        private valmebex.qrCodeGenerator* mpInstance;

        private void release()
        {
            // Destroys and then frees the native generator before nulling the field, so a second
            // call finds null and does nothing.
            if (mpInstance != null)
            {
                qrCodeGenerator* pInstance = mpInstance;
                Module1.DestroyQrCodeGenerator(pInstance);
                Module1.delete(pInstance, 48ul);
                mpInstance = null;
            }
        }

        unsafe public ErrorCorrectionEnum ErrorCorrection
        {
            get
            {
                qrCodeGenerator* pInstance = mpInstance;
                // Without a native generator the getter returns Undefined and the setter ignores
                // the value. Otherwise the managed enum is cast to the native Ecc value, so the
                // two must share numeric values.
                if (pInstance == null)
                    return ErrorCorrectionEnum.Undefined;
                return (ErrorCorrectionEnum)Module1.GetQrCodeErrorCorrection(pInstance);
            }
            set
            {
                qrCodeGenerator* pInstance = mpInstance;
                if (pInstance == null)
                    return;
                Module1.SetQrCodeErrorCorrection(pInstance, (qrcodegen.QrCode.Ecc)(value));
            }
        }

        unsafe public int GetSize()
        {
            qrCodeGenerator* pInstance = mpInstance;
            // Returns 0 when there is no native generator, instead of calling native code.
            if (pInstance == null)
                return 0;
            return Module1.GetQrCodeSize(pInstance);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetModule(
            int x,
            int y
            )
        {
            return Module1.GetQrCodeModule(mpInstance, x, y);
        }


        protected void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Only an explicit Dispose frees the native generator. With false nothing is released,
            // and this class declares no finalizer.
            if (A_0)
            {
                release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }


    public sealed class Registry
    {
    }

    public sealed class Round
    {
        unsafe static public double RoundImp(
            double value,
            int decimalPlaces
            )
        {
            // Both methods pass their arguments unchanged to native rounding routines and return
            // the result as is.
            return Module1.RoundToDecimalPlaces(value, decimalPlaces);
        }

        unsafe static public double Round1(
            double value
            )
        {
            return Module1.RoundValue(value);
        }
    }

    public sealed class StringConverter
    {
    }

    public sealed class StringMatch
    {
    }
}
