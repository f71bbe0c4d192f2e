/*
 * Resolves assemblies that the runtime fails to find by reading them from resources embedded in
 * the executing assembly. The static constructor fills a map from lower-case assembly name to
 * resource name. Attach hooks ResolveAssembly into the current AppDomain's AssemblyResolve event.
 * Each request first checks a cache of failed names, then the assemblies already loaded, then the
 * embedded resources. Resources ending in ".zip" are inflated into memory before the bytes are
 * loaded.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Costura
{
	/// <summary>
	/// Loads assemblies from embedded resources.
	/// </summary>
	internal static class AssemblyLoader
	{
		/// <summary>
		/// Names that resolved to nothing, so a repeated failing request returns null without
		/// searching again.
		/// </summary>
		private static readonly Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
		
		/// <summary>
		/// Keys are lower-case assembly names, prefixed with "culture." for satellite assemblies,
		/// matching the key built in ReadFromEmbeddedResources.
		/// </summary>
		private static readonly Dictionary<string, string> assemblyNames = new Dictionary<string, string>();

		/// <summary>
		/// Uses the same keys as assemblyNames; when a key has an entry here, that resource is
		/// loaded as the assembly's symbols.
		/// </summary>
		private static readonly Dictionary<string, string> symbolNames = new Dictionary<string, string>();

		static AssemblyLoader ()
		{
			assemblyNames.Add ("belvivexdataaccesslib", "costura.belvivexdataaccesslib.dll.zip");
			assemblyNames.Add ("componentfactory.krypton.docking", "costura.componentfactory.krypton.docking.dll.zip");
			assemblyNames.Add ("componentfactory.krypton.navigator", "costura.componentfactory.krypton.navigator.dll.zip");
			assemblyNames.Add ("componentfactory.krypton.ribbon", "costura.componentfactory.krypton.ribbon.dll.zip");
			assemblyNames.Add ("componentfactory.krypton.toolkit", "costura.componentfactory.krypton.toolkit.dll.zip");
			assemblyNames.Add ("componentfactory.krypton.workspace", "costura.componentfactory.krypton.workspace.dll.zip");
			assemblyNames.Add ("firebirdsql.data.firebirdclient", "costura.firebirdsql.data.firebirdclient.dll.zip");
			assemblyNames.Add ("ionic.zip", "costura.ionic.zip.dll.zip");
		}

		private static string GetCultureName (CultureInfo culture)
		{
			if (culture == null)
			{
				return String.Empty;
			}

			return culture.Name;
		}

		private static Assembly ReadExistingAssembly (AssemblyName name)
		{
			var currentDomain = AppDomain.CurrentDomain;
			var assemblies = currentDomain.GetAssemblies ();

			foreach (var assembly in assemblies)
			{
				var assemblyName = assembly.GetName ();

				// Only the simple name and culture are compared, case-insensitively, so a loaded
				// assembly of any version or public key satisfies the request.
				if (String.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
					String.Equals (GetCultureName (assemblyName.CultureInfo), GetCultureName (name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
				{
					return assembly;
				}
			}

			return null;
		}

		private static void CopyTo (Stream source, Stream destination)
		{
			// Copies in 81920-byte chunks until Read returns 0, which marks the end of the source.
			var buffer = new Byte[81920];

			while (true)
			{
				var read = source.Read (buffer, 0, buffer.Length);
				if (read == 0)
					return;

				destination.Write (buffer, 0, read);
			}
		}

		private static Stream LoadStream (String fullName)
		{
			var executingAssembly = Assembly.GetExecutingAssembly();

			// Resources ending in ".zip" hold raw deflate data and are fully inflated into memory.
			if (fullName.EndsWith(".zip"))
			{
				using (var stream = executingAssembly.GetManifestResourceStream(fullName))
				using (var deflateStream = new DeflateStream(stream, CompressionMode.Decompress))
				{
					var output = new MemoryStream();

					CopyTo(deflateStream, output);
					// Rewinds the buffer so the caller reads from the start; without this the read
					// would begin at the end and get no data.
					output.Position = 0;

					return output;
				}
			}

			// Other resources are returned as the raw manifest stream, which may be null if no
			// resource has that name.
			return executingAssembly.GetManifestResourceStream(fullName);
		}
		
		private static Stream LoadStream (Dictionary<string, string> resourceNames, String name)
		{
			string resourceName;
			// An unmapped name yields null rather than an exception, which
			// ReadFromEmbeddedResources treats as not embedded.
			if (resourceNames.TryGetValue (name, out resourceName)) return LoadStream (resourceName);
			return null;
		}
		
		private static Byte[] ReadStream (Stream stream)
		{
			var buffer = new Byte[stream.Length];

			stream.Read (buffer, 0, buffer.Length);
			return buffer;
		}
		
		private static Assembly ReadFromEmbeddedResources (Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
		{
			var assemblyName = requestedAssemblyName.Name.ToLowerInvariant ();

			if (requestedAssemblyName.CultureInfo != null && !String.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
			{
				// For example, a request for "Foo, Culture=de" becomes the key "de.foo"; the
				// invariant culture has an empty name and keeps the plain "foo".
				assemblyName = String.Format("{0}.{1}", requestedAssemblyName.CultureInfo.Name, assemblyName);
			}

			Byte[] assemblyData;

			using (var assemblyStream = LoadStream (assemblyNames, assemblyName))
			{
				// No embedded resource for this key, so the caller falls through to its caching
				// and fallback logic.
				if (assemblyStream == null) return null;
				assemblyData = ReadStream (assemblyStream);
			}

			using (var symbolsStream = LoadStream (symbolNames, assemblyName))
			{
				if (symbolsStream != null)
				{
					var symbolData = ReadStream (symbolsStream);

					return Assembly.Load(
						assemblyData,
						symbolData);
				}
				else
				{
					return Assembly.Load(assemblyData);
				}
			}
		}

		public static Assembly ResolveAssembly (String assemblyName)
		{
			// check if we've failed this request before
			if (nullCache.ContainsKey (assemblyName))
			{
				return null;
			}
			
			var requestedAssemblyName = new AssemblyName(assemblyName);
			var existingAssembly = ReadExistingAssembly (requestedAssemblyName);

			if (existingAssembly != null)
			{
				return existingAssembly;
			}

			var loadedAssembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, requestedAssemblyName);

			if (loadedAssembly == null)
			{
				nullCache.Add (assemblyName, true);
				// The flags must equal Retargetable exactly; in that case the runtime's own
				// Assembly.Load is tried after the name has already been cached as a failure.
				if (requestedAssemblyName.Flags == AssemblyNameFlags.Retargetable)
				{
					// This is needed for loading assemblies compiled against .NET Framework for specific architectures
					loadedAssembly = Assembly.Load (requestedAssemblyName);
				}
			}

			return loadedAssembly;
		}

		/// <summary>
		/// Registers the assembly loader's <see cref="E:System.AppDomain.AssemblyResolve"/> event.
		/// </summary>
		public static void Attach ()
		{
			var currentDomain = AppDomain.CurrentDomain;
			// Must run before the first reference to an embedded assembly is resolved, since the
			// event is raised only when normal loading fails.
			currentDomain.AssemblyResolve += (sender, e) => ResolveAssembly (e.Name);
		}
	}
}
