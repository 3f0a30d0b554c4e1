using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Common
{
	///
	/// Summary:
	///		Facts about assemblies and the running program.
	///
	public static class AssemblyHelper
	{
		///
		/// Summary:
		///		The assembly of the method that called the method calling this one.
		///		For UpdaterHelper.CheckUpdate() that is the plug-in, not the updater.
		///
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Assembly GetCallingAssembly()
		{
			return new StackFrame(2, false).GetMethod().DeclaringType.Assembly;
		}

		public static string GetName(Assembly assembly)
		{
			return assembly.GetName().Name;
		}

		public static ProcessorArchitecture GetArchitecture(Assembly assembly)
		{
			return assembly.GetName().ProcessorArchitecture;
		}

		public static Version GetVersion(Assembly assembly)
		{
			return assembly.GetName().Version;
		}

		///
		/// Summary:
		///		Path of the assembly that calls this.
		///
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Location()
		{
			return Assembly.GetCallingAssembly().Location;
		}

		///
		/// Summary:
		///		Path of the running program's .exe; in a host without a managed entry assembly,
		///		the process's main module.
		///
		public static string GetExeLocation()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			if (entry != null)
				return entry.Location;
			return Process.GetCurrentProcess().MainModule.FileName;
		}

		public static string GetBasePath()
		{
			return Path.GetDirectoryName(GetExeLocation());
		}
	}
}
