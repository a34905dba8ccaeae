/*
 * Copies a byte array to the Windows clipboard inside a DataObject whose format is the Byte[]
 * type, and reads it back only when the clipboard holds a DataObject carrying that same format.
 */
using System;
using System.Windows.Forms;
using System.Reflection.Emit;

using System.Xml.Serialization;



namespace landaRex
{
  //===============================================================================================

  public partial class ClipboardUtil
  {
    //===============================================================================================
    //http://stackoverflow.com/questions/1058073/clipboard-copy-and-paste-a-byte-file-using-c-sharp
    public static void PutToClipboard_BytesDataObject(byte[] byteArr)
    {
      DataObject dataObject = new DataObject();
      dataObject.SetData(typeof(Byte[]), byteArr);
      // Passing true asks the clipboard to keep the data after the application exits.
      Clipboard.SetDataObject(dataObject,true);
    }

    //-----------------------------------------------------------------------------------------------
    public static Byte[] GetFromClipboard_BytesDataObject()
    {
      // The as-cast yields null for any other clipboard object, so the method returns null both
      // for that case and when the Byte[] format is absent.
      var dataObject = Clipboard.GetDataObject() as DataObject;
      return dataObject!=null && dataObject.GetDataPresent(typeof(Byte[])) 
        ? dataObject.GetData(typeof(Byte[])) as Byte[] 
        : null;
    }
    
    //===============================================================================================
  }
}
