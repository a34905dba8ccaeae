/*
 * Offers a logger whose Error, Info and Trace methods take a message plus zero to four format
 * arguments and return without doing anything, since every body is empty.
 * LogManager.GetCurrentClassLogger hands out a new Logger on each call. Because Logger holds no
 * state, all instances behave the same, and no call order is required.
 */
using System.Diagnostics;

namespace CodeMeterTools
{
  /// <summary>
  /// The arguments are neither formatted nor stored. Null messages, or placeholders that do not
  /// match the argument count, therefore raise no error.
  /// </summary>
  internal class Logger
  {
    public void Error(string msg)
    {
    }

    public void Error(string msg, object formatParameter)
    {
    }

    public void Error(string msg, object formatParameter1, object formatParameter2)
    {
    }

    public void Error(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
    {
    }

    public void Error(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
    {
    }

    public void Info(string msg)
    {
    }

    public void Info(string msg, object formatParameter)
    {
    }

    public void Info(string msg, object formatParameter1, object formatParameter2)
    {
    }

    public void Info(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
    {
    }

    public void Info(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
    {
    }

    public void Trace(string msg)
    {
    }

    public void Trace(string msg, object formatParameter)
    {
    }

    public void Trace(string msg, object formatParameter1, object formatParameter2)
    {
    }

    public void Trace(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
    {
    }

    public void Trace(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
    {
    }
  }

  internal class LogManager
  {
    public static Logger GetCurrentClassLogger()
    {
      // Nothing is cached or shared between callers.
      return new Logger();
    }
  }
}
