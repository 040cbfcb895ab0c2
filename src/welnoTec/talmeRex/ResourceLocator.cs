/*
 * Picks a ResourceManager during type initialization by probing the namespaces of the executing
 * assembly, and offers a text lookup that returns the caller's default.
 */
using System;
using System.Reflection;
using System.Resources;

namespace welnoTec.talmeRex
{
	internal class ResourceLocator
	{
		private static ResourceManager objResourceManager ;

		static ResourceLocator()
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			Type[] types = executingAssembly.GetTypes();
			foreach (Type type in types)
			{
				if (type.Namespace != null)
				{
					// Skips namespaces of one character and the one named by StringDecryptor. The
					// first manager whose probe GetString does not throw is kept; if none
					// succeeds, the field holds the last one created, or null.
					if (type.Namespace.Length > 1 && type.Namespace != StringDecryptor.GetExcludedNamespace())
					{
						ResourceLocator.objResourceManager = new ResourceManager(type.Namespace + StringDecryptor.GetResourceSuffix(), executingAssembly);
						try
						{
							ResourceLocator.objResourceManager.GetString(StringDecryptor.GetResourceKey());
						}
						catch
						{
							continue;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns vcDefaultText as given; neither index nor objResourceManager is read.
		/// </summary>
		internal static string GetFallbackText(int index, string vcDefaultText)
		{
			return vcDefaultText;
		}
	}
}
