/*
 * Drives an external fmHyperDentBB process through two API connections. The "out" instance is the
 * one commands are sent to. The "in" instance is connected with broadcast enabled and delivers
 * progress and text messages. Create builds the session, which starts the process through the
 * Process property and connects both instances, and returns null if anything throws. Each public
 * operation runs its call on a worker task bounded by its own timeout in seconds, and reports true
 * only when the call finished and returned true. CloseInstance releases both connections, then a
 * background task waits for the process to exit and kills it after a grace period.
 */
using System;
using System.Collections.Generic;
using fmHyperDent.API;
using valleDex.AppLogic;
using landaRex;
using InfoBox;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace valleDex
{
  public sealed class HyperDentSession
  {
    private const string PipeNameOut = "ProdCenterOut";
    private const string PipeNameIn = "ProdCenterIn";
    private const int TimeoutGetInstance = 30;

    /// <summary>
    /// All timeouts are in seconds; TimeoutCalculate of 86400 seconds allows a calculation to run
    /// for 24 hours.
    /// </summary>
    private const int TimeoutOpenProject = 120;
    private const int TimeoutSelectModels = 30;
    private const int TimeoutGetPartMessages = 60;
    private const int TimeoutCalculate = 86400;
    private const int TimeoutPauseCalculation = 60;
    private const int TimeoutResumeCalculation = 60;
    private const int TimeoutSaveProject = 300;
    private const int TimeoutUnInitSession = 300;

    private string mHdCalcProjPath;
    private readonly string mFixturesPath;

    private API mApiOut;
    private API mApiIn;
    private HyperDentInstance mInstanceOut;
    private HyperDentInstance mInstanceIn;
    private Process mProcess;

    #region private methods

    /// <summary>
    /// Exceptions from InitSession become a null result, so callers must check for null. The
    /// project path is set after construction because OpenProject is the first to need it.
    /// </summary>
    public static HyperDentSession Create(string hdCalcProjPath, string fixturesPath)
    {
      try
      {
        HyperDentSession s = new HyperDentSession(fixturesPath);
        s.mHdCalcProjPath = hdCalcProjPath;
        return s;
      }
      catch (Exception)
      {
        return null;
      }
    }

    private HyperDentSession(string fixturesPath)
    {
      mFixturesPath = fixturesPath;
      InitSession();
    }

    private void InitSession()
    {
      mApiOut = new API(PipeNameOut);
      // GetInstance reads the Process property, which starts the executable, so mProcess is
      // assigned before the checks below.
      mInstanceOut = GetInstance(mApiOut, false, 30);

      if (mProcess == null)
        throw new Exception("hyperDENT executable is missing");

      if (mInstanceOut == null)
        throw new Exception("out instance could not be retrieved");

      mApiIn = new API(PipeNameIn);
      mInstanceIn = GetInstance(mApiIn, true, 30);

      if (mInstanceIn == null)
      {
        // The out connection is released before throwing, so the already started process still
        // gets the shutdown wait.
        UnInitSession();
        throw new Exception("in instance could not be retrieved");
      }

      // Progress and text messages arrive only through the in instance, so the handlers are
      // attached there.
      mInstanceIn.HandleProgressMessageRequest += OnHandleProgressMessageRequest;
      mInstanceIn.HandleTextMessageRequest += OnHandleTextMessageRequest;
    }

    private void UnInitSession()
    {
      mInstanceIn = null;
      // Each Release runs in try/finally so the field is cleared even when Release throws.
      try
      {
        mApiIn?.Release();
      }
      finally
      {
        mApiIn = null;
      }

      mInstanceOut = null;
      try
      {
        mApiOut?.Release();
      }
      finally
      {
        mApiOut = null;
      }

      if (mProcess != null)
      {
        // Runs in the background so the caller is not blocked: the task polls HasExited once per
        // second for up to 300 seconds, then kills the process.
        Task.Run(() =>
        {
          bool finished = false;
          for (int i = 0; i < TimeoutUnInitSession && !finished; ++i)
          {
            finished = mProcess.HasExited;
            if (finished)
            {
              return;
            }

            Thread.Sleep(1000);
          }

          mProcess.Kill();
        });
      }
    }

    private HyperDentInstance GetInstance(API api, bool addToBroadcast, int timeoutInSeconds)
    {
      HyperDentInstance instance;
      int timeout = 0;
      // With a timeout of 30, this makes up to 31 ConnectTo attempts with a one-second sleep after
      // each failure. It stops early when the process has exited.
      do
      {
        instance = api.ConnectTo(Process.Id, addToBroadcast);
        if (instance == null)
        {
          System.Threading.Thread.Sleep(1000);
        }
      }
      while (instance == null && timeout++ < timeoutInSeconds && !mProcess.HasExited);
      return instance;
    }

    private Process Process
    {
      get
      {
        // A missing process or one that has exited leads to a new start, since the
        // null-conditional turns a null process into true.
        if (mProcess?.HasExited ?? true)
        {
          string configDbPath = Path.Combine(AppSettings.ProductionCenterPath, "dbconfig");
          if (!Directory.Exists(configDbPath))
            Directory.CreateDirectory(configDbPath);

          // The window stays hidden unless the ShowHdWindow switch was given.
          string showHidden = App.Instance.CommandLineOptions.ShowHdWindow ? string.Empty : " -ns -hidden";
          // A trailing backslash is trimmed because, before the closing quote, it would escape
          // that quote in Windows argument parsing.
          string fixtureDir = mFixturesPath.TrimEnd('\\');

          // Start hyperDENT.
          int prodClass = App.Instance.ProdClass;
          // Example: prodClass 3 gives "-prodclass:3 ", and 0 adds nothing.
          string prodClassArg = prodClass == 0 ? string.Empty : $"-prodclass:{prodClass} ";
          string hdArgs = prodClassArg + "-overlay:ProductionCenter \"-s:configdbpath:" + configDbPath + "\"" + showHidden + $" -s:language:{AppSettings.Language} " + "\"-s:fixturespath:" + fixtureDir + "\"";
          // The executable is expected in the same folder as the running program's main module.
          mProcess = Process.Start(Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "fmHyperDentBB.exe"), hdArgs);
        }

        return mProcess;
      }
    }
    #endregion

    #region public methods

    public bool OpenProject()
    {
      // A missing project file returns false without calling into the process.
      return File.Exists(mHdCalcProjPath) && ExecuteInterprocessAction(TimeoutOpenProject, () => mInstanceOut.OpenCalculationProject(mHdCalcProjPath));
    }

    public bool SelectModels()
    {
      return ExecuteInterprocessAction(TimeoutSelectModels, mInstanceOut.SelectModels);
    }

    public bool GetPartMessages(Guid partId, List<PartMessage> messages)
    {
      return ExecuteInterprocessAction(TimeoutGetPartMessages, () => mInstanceOut.GetPartMessages(partId, messages));
    }

    public bool Calculate(List<string> errorMessages = null)
    {
      return ExecuteInterprocessAction(TimeoutCalculate, () => mInstanceOut.Calculate(errorMessages));
    }

    public bool SaveProject()
    {
      return ExecuteInterprocessAction(TimeoutSaveProject, () => mInstanceOut.SaveProject());
    }

    public bool CloseInstance()
    {
      // The timeout of -1 waits without a limit; the session is torn down whether or not closing
      // succeeded.
      bool success = ExecuteInterprocessAction(-1, () => mInstanceOut.CloseInstance());
      UnInitSession();
      return success;
    }

    /// <summary>
    /// An exception inside func surfaces as an AggregateException from Wait and is swallowed. After
    /// a timeout the task keeps running but its status is not RanToCompletion, so both cases give
    /// false. Example: 120 seconds waits 120000 ms.
    /// </summary>
    private bool ExecuteInterprocessAction(int timeoutInSeconds, Func<bool> func)
    {
      Task<bool> task = Task.Run(func);
      try
      {
        if (timeoutInSeconds == -1)
          task.Wait(); // infinity
        else
          task.Wait(timeoutInSeconds * 1000);
      }
      catch (AggregateException)
      {
      }
      return task.Status == TaskStatus.RanToCompletion && task.Result;
    }
    #endregion

    #region event
    public delegate void ProgressChangedEvent(HyperDentSession sender, double progressPercentage);
    public event ProgressChangedEvent ProgressChanged;

    private void OnHandleProgressMessageRequest(ProgressMessage msg)
    {
      // Raised on the dispatcher rather than the pipe thread; example: ProgressValue 25 of
      // MaxValue 200 reports 12.5.
      App.Instance.Dispatch(() => ProgressChanged?.Invoke(this, 100.0 * msg.ProgressValue / msg.MaxValue));
    }

    public delegate void TextMessageReceivedEvent(HyperDentSession sender, TextMessage msg);
    public event TextMessageReceivedEvent TextMessageReceived;

    private void OnHandleTextMessageRequest(TextMessage msg)
    {
      App.Instance.Dispatch(() => TextMessageReceived?.Invoke(this, msg));
    }

    #endregion
  }
}
