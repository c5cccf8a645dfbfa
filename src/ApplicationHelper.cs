/*
 * Reads the version number from an assembly's name, with shortcuts for the executing, calling and
 * entry assemblies, and checks whether the current Windows identity holds the built-in
 * Administrators role.
 */
using System;
using System.Reflection;
using System.Security.Principal;

namespace ClassHelper
{
    public static class ApplicationHelper
    {
        public static Version GetVersion(Assembly assembly)
        {
            return assembly.GetName().Version;
        }

        public static Version GetExecutingVersion() => GetVersion(Assembly.GetExecutingAssembly());

        public static Version GetCallingVersion() => GetVersion(Assembly.GetCallingAssembly());

        public static Version GetEntryVersion() => GetVersion(Assembly.GetEntryAssembly());

        public static bool IsRunAsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // Under UAC, a non-elevated process of an administrator account is not in this role,
            // so this gives false until the process runs elevated.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
