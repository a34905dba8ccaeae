/*
 * Base for JSON replies, giving each derived reply the same ReturnMessage status block.
 */
namespace CodeMeterTools
{
    public class JsonMessage
    {
        public JsonReturnMessage ReturnMessage;
    }
}
