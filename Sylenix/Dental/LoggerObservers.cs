/*
 * Callback signatures for reporting messages, for progress as nth of all, and for yes/no questions
 * that return an Answer.
 */
namespace Sylenix.Dental
{
  public delegate void MessageOutputHandler(object pSender, string message, bool overwrite, bool serious);

  public delegate void ProgressOutputHandler(object pSender, int nth, int all);

  public delegate Answer QuestionOutputHandler(object pSender, string message, Buttons buttons);
}
