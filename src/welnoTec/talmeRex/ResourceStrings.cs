/*
 * Finds the assembly's string resources by trying a ResourceManager named after each type's
 * namespace plus a table suffix. The first one whose probe lookup doesn't throw is kept, and
 * strings are then looked up in it by number.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace welnoTec.talmeRex {
  class ResourceStrings {
    static ResourceManager rm;
    static ResourceStrings() {
      Assembly assembly = Assembly.GetExecutingAssembly();
      Type[] types = assembly.GetTypes();
      foreach (Type t in types) {
        if (t.Namespace != null && t.Namespace.Length > 1 && t.Namespace != StringTable.Segment8Len38()) {
          rm = new ResourceManager(t.Namespace + StringTable.Segment46Len30(), assembly);
          try {
            rm.GetString(StringTable.Segment24Len22());
          } catch {
            continue;
          }
          break;
        }
      }
    }

    internal static string LookupString(int i, string s) {
      return rm.GetString(i.ToString());
    }

  }

}
