using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SesameWindowsClient
{
    public static class PlatformHelper
    {
        public static Boolean IsMSWindows
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;

                // On Windows the OSVersion string starts with "Microsoft Windows"; under Mono on
                // Unix it starts with "Unix".
                if (os.ToString().StartsWith("Microsoft Windows"))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Opens a link in Default Browser
        /// </summary>
        /// <param name="url">String - URL to open</param>
        /// <remarks>
        /// Mono on windows don't allow to run the default browser unless you explicitly use rundll32.exe.
        /// on Linux we use firefox; firefox must already been on the PATH
        /// </remarks>
        public static void OpenLinkInBrowser(String url)
        {
            try
            {
                if (IsMSWindows)
                {
                    // rundll32 with url.dll,FileProtocolHandler hands the URL to the default
                    // handler registered for its protocol.
                    var process = new Process
                    {
                        StartInfo = { FileName = "rundll32.exe", Arguments = "url.dll,FileProtocolHandler " + url, UseShellExecute = true }
                    };

                    process.Start();
                }
                else
                {
                    // Everywhere else firefox must be on the PATH. A missing browser is swallowed
                    // by the catch below.
                    Process.Start("firefox", url);
                }
            }
            catch (Exception)
            {
                /* Do nothing _at_all_ */
            }
        }

        public static Boolean IsMonoRuntime
        {
            get
            {
                // The Mono.Runtime type exists only when running on Mono.
                Type t = Type.GetType("Mono.Runtime");
                if (t != null) return true; // Mono

                return false; // MS.NET, ...
            }
        }

        public static String GetLastPartOfPath(String path)
        {
            // A path with no separator comes back whole, because -1 + 1 = 0. A trailing separator
            // gives an empty string; "/a/b/c" gives "c".
            return path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
        }

        public static void QueryBookDisabledMessage()
        {
            MessageBox.Show("Sorry, this functionality has been disabled under Mono. There is a problem with db4objects under Mono.\r\nPlease, check if a version specifically compiled for Mono is available for this release.", "Platfrom problem", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

		/// <summary>
		/// Find if mono is present and returns it's version
		/// </summary>
		/// <remarks>
		/// Inspired by this code: http://www.mono-project.com/FAQ:_Technical#How_can_I_detect_if_am_running_in_Mono.3F
		/// </remarks>
		/// <returns>Mono runtime version</returns>
		public static String GetMonoRuntimeVersion()
		{
			try
			{
                // Mono.Runtime.GetDisplayName is a non-public static method, so it is found
                // through reflection. Outside Mono, or on any failure, an empty string is
                // returned.
                Type t = typeof(Object).Assembly.GetType("Mono.Runtime");

                MethodInfo displayName;

                if ((t != null) && (displayName = t.GetMethod("GetDisplayName", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.ExactBinding | BindingFlags.NonPublic, null, Type.EmptyTypes, null)) != null)
				{
                    return (String)displayName.Invoke(null, null);
				}

				return "";
			}
			catch (Exception) 
			{
				return "";
			}			
		}

        /// <summary>
        /// Get MonoRuntimeVersion as a decimal number
        /// </summary>
        /// <returns>Decimal runtime version or -1 if it can not be determined</returns>
        public static Decimal GetMonoRuntimeVersionDecimal()
        {
            try
            {
                String version = GetMonoRuntimeVersion();

                // Only the first three dotted numbers count, e.g. "2.8.1 (tarball)" gives 2*100 +
                // 8*10 + 1 = 281.
                Match match = Regex.Match(version, @"(\d+)\.(\d+)\.(\d+)");

                // With no match the groups are empty and Decimal.Parse throws, so an empty version
                // string from a non-Mono runtime ends as -1.
                return Decimal.Parse(match.Groups[1].Value) * 100 + Decimal.Parse(match.Groups[2].Value) * 10 + Decimal.Parse(match.Groups[3].Value);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Opens a folder in System's Explorer
        /// </summary>
        /// <param name="path">Path to the folder to be opened</param>
        public static void OpenFolder(String path)
        {
            try
            {
                // Passing a folder path starts the shell's handler for it. Errors are swallowed.
                Process.Start(path);
            }
            catch (Exception)
            { 
                // Do nothing ...
            }
        }

        /// <summary>
        /// Describes in a message box that the releases in the unstable branch that are not definitely stable.
        /// </summary>
        public static void WarnMonoUnstable()
        {
            try
            {
                if (PlatformHelper.IsMonoRuntime)
                {
                    Decimal version = PlatformHelper.GetMonoRuntimeVersionDecimal();
                    // 280 up to but not including 300 covers 2.8.x and 2.9.x with single-digit
                    // parts, e.g. 2.8.1 gives 281.
                    if ((version >= 280) && (version < 300))
                    {
                        MessageBox.Show("Mono's Long Term Supported release continues to be Mono 2.6, the next long-term support release will be Mono 3.0. Mono 2.8 ships the latest and greatest and updates and they have not received as much testing as they should. Users seeking absolute stability should stay on Mono 2.6.", "Runtime warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }
    }
}
