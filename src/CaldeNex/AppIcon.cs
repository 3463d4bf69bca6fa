/*
 * Two process-wide static flags, both set to false before first use.
 */
using System.Net.NetworkInformation;
using DesktopNotifier;
using Microsoft.Win32;

public static class AppIcon
{
	public static bool AppIco;

	public static bool UpdateAvail;

	static AppIcon()
	{
		AppIco = false;
		UpdateAvail = false;
	}
}
