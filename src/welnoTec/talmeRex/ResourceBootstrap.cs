/*
 * Picks a resource manager once, at type initialization, by scanning the executing assembly's
 * types and keeping the first namespace whose resource set answers a probe lookup.
 */
using System;
using System.Reflection;
using System.Resources;
namespace welnoTec.talmeRex {
	internal class ResourceBootstrap {
		static ResourceManager resourceMan;

		static ResourceBootstrap() {
			Assembly assembly = Assembly.GetExecutingAssembly();
			Type[] types = assembly.GetTypes();
			foreach(Type t in types) {
				// Types with no namespace, a one-character namespace or the excluded namespace are
				// skipped.
				if(t.Namespace != null && t.Namespace.Length > 1 && t.Namespace != StringDecoder.GetExcludedNamespace()) {
					resourceMan = new ResourceManager(t.Namespace + StringDecoder.GetResourceBaseName(), assembly);
					try {
						// A throwing lookup moves on to the next type, and success breaks out; if
						// every probe fails, resourceMan keeps the last candidate tried.
						resourceMan.GetString(StringDecoder.GetProbeKey());
					} catch {continue;}
					break;
				}
			}
		}

		/// <summary>
		/// Returns s unchanged; id is ignored.
		/// </summary>
		internal static string PassThrough(int id, string s) {
		    return s;
		}
	}
}
