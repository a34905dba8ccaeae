/*
 * Callback taking a message and a Buttons layout, and returning an Answer.
 */
namespace Sylenix.Dental
{
	using System;

    public delegate Answer QuestionOutputHandler(object pSender, String message, Buttons buttons);
}
