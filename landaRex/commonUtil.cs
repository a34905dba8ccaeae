/*
 * Fills the public properties of a derived options class from the process command line by
 * reflection, matching switches of the form -key, -key: or -key:value, and converting the value by
 * property type. Alongside this it offers type helpers: walking a type's base chain, finding the
 * item type of a single-argument generic collection, searching the current call stack for a method
 * name in the caller's class, and comparing values with a relative tolerance for doubles.
 */
using System.Data;
using System.Diagnostics;
using System;
using System.Windows.Forms;
using System.Collections;

using System.Reflection.Emit;
using System.Reflection;

using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;

using System.Runtime.CompilerServices;

namespace landaRex
{
  //===============================================================================================

  public class CommandLineOptionsBase
  {

    //===============================================================================================
    [AttributeUsage(AttributeTargets.Property)]
    public class CommandLineOptionAttribute : Attribute
    {
      /// <summary>
      /// Name replaces the property name as the switch key and is lower-cased before matching.
      /// </summary>
      public CommandLineOptionAttribute(string name)
      {
        Name = name;
      } 
      public string Name { get; }
    }

    //===============================================================================================
    /// <summary> The string value of a property marked with this is stored in lower case. </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MakeValueLowerCaseAttribute : Attribute
    {
    }

    //-----------------------------------------------------------------------------------------------
    public CommandLineOptionsBase()
    {// http://www.codeproject.com/Articles/4908/C-Command-Line-Arguments-Parser
      // GetCommandLineArgs returns the executable path first, so Skip(1) leaves only the user
      // arguments; the query is deferred and re-enumerated for every property.
      var args = Environment.GetCommandLineArgs()?.ToList()?.Skip(1);
      if(args == null) throw new Exception("Command line inaccessible");
      
      foreach(var m in this.GetType().GetProperties())
      {
        string key;
        // Only the first custom attribute is examined; if another attribute comes first, the cast
        // gives null and the lower-cased property name becomes the key.
        var attr = m.GetCustomAttributes(false).FirstOrDefault() as CommandLineOptionAttribute;
        if(attr != null) key = attr.Name.ToLower();
        else key = m.Name.ToLower();
        //получаем тип свойства аргумента командной строки
        Type t = m.PropertyType;
        //перебираем значения этого аргумента командной строки "-param(:.*)?"
        //например для param можно задать любое из значений -param   -param:  -param:something

        foreach(var arg in args.Where(a => a.ToLower().StartsWith("-" + key)) )
        {
          // For "-param:abc" sepIndex is 6 and value becomes "abc"; "-param:" gives an empty
          // string and "-param" gives null, as does a longer switch such as "-paramx" that merely
          // starts with the key.
          string value=null;
          var sepIndex = key.Length+1;
          if(arg.Length > sepIndex && arg[sepIndex]==':')
            value = arg.Substring(sepIndex+1);
          //пытаемся присвоить значения аргумента свойству параметров

          if(t==typeof(bool))
          {// ключи без значений
            // A bool property is set true whatever value follows, and break stops at the first
            // matching argument.
            m.SetValue(this, true, null);break;
          }

          if(t==typeof(string))
          {// присваиваем строковый ключ
            // Only a non-null value is lowered; a bare switch sets the string property to null.
            if(value != null && m.IsDefined(typeof(MakeValueLowerCaseAttribute), false)) value = value.ToLower();
            m.SetValue(this, value, null);break;
          }

          if(t==typeof(int))
          {// присваиваем ключ int типа - получаем его из строки
            int v;
            // A missing or unparsable value skips this argument and moves on to the next matching
            // one instead of breaking.
            if(!int.TryParse(value, out v)) continue;
            m.SetValue(this, v, null);break;
          }

          if(t==typeof(Version))
          {// это только для примера - можно парсить любые типы ключей
            try
            {
              // The Version constructor throws on a null or malformed string, which is rethrown
              // naming the offending argument.
              m.SetValue(this, new Version(value), null);break;
            }
            catch
            {
              throw new Exception("Invalid command line param: " + arg);
            }
          }

          if(t.IsEnum)
          {// проверяем значения на принадлежность типу Enum
            foreach(var enumValue in Enum.GetNames(t))
            {// присваиваем значениям свойств значения Enum
              // A switch with no ':' value or an unmatched name leaves the property
              // unchanged.
              if(value != null && enumValue.ToLower()==value.ToLower())
                m.SetValue(this, Enum.Parse(t, enumValue), null);
            }
            // The loop breaks after the first matching argument even when its value names no enum
            // member.
            break;
          }

          if(t==typeof(List<string>))
          {
            var sl = m.GetValue(this, null) as List<string>;
            if( sl == null)
            {
              sl = new List<string>();
              m.SetValue(this, sl, null);
            }
            // With no break, every matching argument is appended, including null for a bare
            // switch; the list is created on first use.
            sl.Add(value);// ключи без типа
          }
        }

      }
    }
  }

  //===============================================================================================
  public class CommonUtil
  {
  //===============================================================================================
  public static bool IsFromBaseType(Type baseType, object obj)
  {
    // Walks from the runtime type up through BaseType until null, so the type itself and its base
    // classes match, but interfaces do not.
    if (baseType == null || obj == null) return false;
    Type typeObj = obj.GetType();
    for(;typeObj != null; typeObj = typeObj.BaseType)
      if(baseType.Equals(typeObj)) return true;
    return false;
  }

  //-----------------------------------------------------------------------------------------------
  public static bool IsFromBaseType(Type baseType, Type obj)
  {
    if (baseType == null || obj == null) return false;
    
    for(Type tObj = obj;tObj != null; tObj = tObj.BaseType)
      if(baseType.Equals(tObj)) return true;
    return false;
  }

  //<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>
  public static Type GetGenericCollectionItemType(Type type)
  {
    // List<int> yields int because ICollection<int> is assignable from it; Dictionary<K,V> has two
    // arguments and yields null, as does any non-generic type.
    if (type.IsGenericType)
    {
      var genericTypes = type.GetGenericArguments();
      if (genericTypes.Length == 1)
      {
        var compareType = typeof (ICollection<>).MakeGenericType(genericTypes);
        if (compareType.IsAssignableFrom(type))
          return genericTypes[0];
      }
    }
    return null;
  }

  //-----------------------------------------------------------------------------------------------
  public static bool IsCalledFromOwnerMethod(StackFrame callerStackFrame, string methodName)
  {
    try
    {
      if(callerStackFrame == null || string.IsNullOrEmpty(methodName)) return false;

      // A frame matches when its method has the given name and its declaring type's simple name
      // equals the caller frame's; namespaces are not compared.
      StackTrace stackTrace = new StackTrace(true);
      if(stackTrace == null) return false;

      StackFrame[] stackFrames = stackTrace.GetFrames();
      if (!stackFrames.IsNullOrEmpty())
        for(int i=0; i<stackFrames.Length; i++)
        {
          var sFrame = stackFrames[i];
          if(sFrame != null
            && sFrame.GetMethod().Name.Equals(methodName)
            && sFrame.GetMethod().DeclaringType.Name.Equals(callerStackFrame.GetMethod().DeclaringType.Name))
            return true;
        }
    }
    catch{}// просто чтобы не выбрасывались любые исключения методом
    return false;
  }

  //<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>- -<>
  //http://stackoverflow.com/questions/5851549/double-to-string-conversion-without-scientific-notation
  public static bool ValuesAreEqual(object obj1, object obj2)
  {
    if (obj1 == null && obj2 == null) return true;
    if (obj1 == null && obj2 != null) return false;
    if (obj1 != null && obj2 == null) return false;
    if (obj1 is double && obj2 is double)
    {
      var d1 = (double) obj1;
      var d2 = (double) obj2;
      // The tolerance is relative: for 1e10 and 1e10+1e-6 epsilon is 1e-5, so they count as equal,
      // while two exact zeros give epsilon 0 and need an exact match.
      var epsilon = Math.Max(Math.Abs(d1), Math.Abs(d2))*1E-15;
      return Math.Abs(d1 - d2) <= epsilon;
    }
    // Non-double pairs use the first object's Equals, so a boxed int 1 and a boxed double 1.0
    // compare unequal.
    return obj1.Equals(obj2);
  }
}
//===============================================================================================
}
