/*
 * Collects the identity of the running program, machine and user into shared static fields. It
 * uses them to build form-encoded requests that report state, inventory items and roles to two
 * remote status hosts, or that fetch license, link, store-number and inventory values from them.
 * SubInitVarNotesSet fills the identity fields once, guarded by GBVarNotesSet, and each request
 * method calls it first. Requests go through HttpPostAssystNotes, which tries the hosts in turn.
 * Values in replies are found between an opening run-attribute marker and a closing marker. The
 * local IP comes from WMI, and the GUID comes from an INI file under the application data folder.
 */
using System;
using Microsoft.VisualBasic;
using System.Net;
using System.Management;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic.CompilerServices;

namespace AssystNotesChecker;

internal static class Fnc_InfraAssystNotes
{
	/// <summary>
	/// These identity fields are shared by every request builder and stay null until
	/// SubInitVarNotesSet or SubReadParmsNotes sets them.
	/// </summary>
	public static string? GSNotesProject;
	public static string? GSNotesComputerName;
	public static string? GSNotesIDName;
	public static string? GSNotesGuid;
	public static string? GSNotesUserName;
	public static string? GSNotesLang;

	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "WritePrivateProfileStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
	static extern int WritePrivateProfileString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpApplicationName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpKeyName,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpString, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpFileName);

	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
	static extern int GetPrivateProfileString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpApplicationName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpKeyName,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpDefault, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpReturnedString,
		int nSize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpFileName);

	/// <summary>
	/// Ensures the identity fields are computed only once per process.
	/// </summary>
	static bool GBVarNotesSet = false;

	public static void SubInitVarNotesSet()
	{
		// Recuperation des noms pour l'OID
		if (!GBVarNotesSet)
		{
			// The flag is set before the work starts because GetAssystNotesuuid, called further
			// down, checks it and would otherwise call back into this method without end.
			GBVarNotesSet = true;
			// Nom du projet
			var lsFileName = Path.GetFileName(Application.ExecutablePath);
			// Strips the extension, for example "Checker.exe" gives an index of 7 and then
			// "CHECKER". When ".exe" is missing or sits at position 0, the whole file name is
			// uppercased instead.
			int liSepPos = lsFileName.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
			if (liSepPos > 0)
				GSNotesProject = lsFileName.Substring(0, liSepPos).ToUpper();
			else
				GSNotesProject = lsFileName.ToUpper();


			// Takes the PRG variable in upper case, or "NOTSET" when it is missing or empty.
			GSNotesIDName = (Environment.GetEnvironmentVariable("PRG") ?? "").ToUpper();
			if (Operators.CompareString(GSNotesIDName, "", false) == 0)
			{
				GSNotesIDName = "NOTSET";
			} // End If GSNotesIDName = ""

			// The fallback to Environment.UserName is not uppercased, unlike the environment
			// variable.
			GSNotesUserName = (Environment.GetEnvironmentVariable("USERNAME") ?? "").ToUpper();
			if (Operators.CompareString(GSNotesUserName, "", false) == 0)
			{
				GSNotesUserName = Environment.UserName.ToString();
			} // End If GSNotesUserName = ""

			// Maps the French name of the system account to "SYSTEM", so the later checks only
			// need to match one spelling.
			if (Operators.CompareString(GSNotesUserName, "SYSTÈME", false) == 0)
			{
				GSNotesUserName = "SYSTEM";
			} // End if "SYSTÈME"

			// This call must come after the user name is resolved, because GetAssystNotesuuid
			// chooses the INI location from it.
			GSNotesGuid = GetAssystNotesuuid();

			GSNotesComputerName = (Environment.GetEnvironmentVariable("COMPUTERNAME") ?? "").ToUpper();
			if (Operators.CompareString(GSNotesComputerName, "", false) == 0)
			{
				GSNotesComputerName = Environment.MachineName.ToString();
			} // End If GSNotesComputerName = ""

		} // End !GBVarNotesSet

	} // End Sub


	public static string FnSGetMyIp()
	{
		string FnSGetMyIp = "127.0.0.1";
		try
		{

			// Connect throws if local WMI is unavailable. The outer handler catches it and the
			// loopback default is kept.
			var loScope = new ManagementScope(@"\\.\root\cimv2");
			loScope.Connect();

			try
			{
				if (loScope.IsConnected)
				{

					SelectQuery loSelectQuery = null;
					loSelectQuery = new SelectQuery("Select * from Win32_NetworkAdapterConfiguration where IPEnabled = 'True'");

					var loSearchResult = new ManagementObjectSearcher(loScope, loSelectQuery);
					var loManagementObjects = loSearchResult.Get();

					string lsLocalIp = "";
					foreach (ManagementObject loMObj in loManagementObjects)
					{
						if (loMObj["DefaultIPGateway"] is not null)
						{
							var laGatewayAddresses = (Array)System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(loMObj["DefaultIPGateway"]);

							foreach (string sGatewayAddress in laGatewayAddresses)
							{
								if (sGatewayAddress != "0.0.0.0")
								{
									lsLocalIp = Strings.Mid(sGatewayAddress, 1, Strings.InStrRev(sGatewayAddress, ".", -1, CompareMethod.Binary));
									break;
								} // End If sGatewayAddress <> "0.0.0.0"
							} // End Foeach sGatewayAddress

							if (Operators.CompareString(lsLocalIp, "", false) != 0)
							{
								if (loMObj["IPAddress"] is not null)
								{
									var laIPAddresses = (Array)System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(loMObj["IPAddress"]);
									foreach (string sIPAddress in laIPAddresses)
									{

										if (Strings.InStr(sIPAddress, lsLocalIp, CompareMethod.Binary) != 0)
										{
											FnSGetMyIp = sIPAddress;
											return FnSGetMyIp;
										} // End If InStr(sIPAddress, lsLocalIp, CompareMethod.Binary) > 0
									} // End foreach sIPAddress in laIPAddresses

								} // End If Not IsNothing(loMObj("IPAddress"))

							} // End If lsLocalIp <> ""

						} // End If Not IsNothing(loMObj("DefaultIPGateway"))
					} // End foreach loManagementObject in loManagementObjects

				} // End If moScope.IsConnected

			}
			catch (Exception ex)
			{
				// Query errors are swallowed, so the caller still gets the loopback default.
				ProjectData.SetProjectError(ex);
				var exception = ex;

				ProjectData.ClearProjectError();
			}

		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			var exception1 = ex;

			ProjectData.ClearProjectError();
		}
		// End Try

		return FnSGetMyIp;

	} // End FnSGetMyIp



	// Retourne le fichier de licence qui a le UID en parametre
	public static string GetLicense(string sProduct)
	{

		if (!GBVarNotesSet)
			SubInitVarNotesSet();


		string GetLicense;
		int liBPos;
		int liEPos;
		string lsParm;
		string lsURL;
		string lsResult;

		// Each GetIdx call runs its own WMI lookup.
		var lsIdx = GetIdx();
		lsURL = "updatedbsvc.asp";
		lsParm = "svc=getlicence&product=" + sProduct + "&prg=" + GSNotesIDName + "&idx=" + lsIdx + "&uuid=" + GSNotesGuid;
		lsResult = HttpPostAssystNotes(lsURL, lsParm);

		// The reply is expected in the form <action><run PRODUCT="value" /></action>. The marker
		// for product "X" is 16 characters long, so when it sits at position 1, liBPos is 17 and
		// the value runs to liEPos − 1. If no closing marker is found, including an empty reply
		// after both hosts failed, the result is "".
		liBPos = Strings.InStr(lsResult, "<action><run " + sProduct + "=\"", CompareMethod.Binary) + Strings.Len("<action><run " + sProduct + "=\"");
		liEPos = Strings.InStr(lsResult, "\" /></action>", CompareMethod.Binary);
		if (liEPos > 0)
			GetLicense = Strings.Mid(lsResult, liBPos, liEPos - liBPos);
		else
			GetLicense = "";
		return GetLicense;
	} // End GetLicense


	// Retourne la cle du produit
	public static string GetLicenseKey(string sProduct)
	{

		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		string GetLicenseKey;
		int liBPos;
		int liEPos;
		string lsKey;
		string lsParm;
		string lsURL;
		string lsResult;

		var lsIdx = GetIdx();
		lsURL = "updatedbsvc.asp";
		// Same request and parsing as GetLicense; only the svc name differs.
		lsParm = "svc=getlicencekey&product=" + sProduct + "&prg=" + GSNotesIDName + "&idx=" + lsIdx + "&uuid=" + GSNotesGuid;
		lsResult = HttpPostAssystNotes(lsURL, lsParm);

		liBPos = Strings.InStr(lsResult, "<action><run " + sProduct + "=\"", CompareMethod.Binary) + Strings.Len("<action><run " + sProduct + "=\"");
		liEPos = Strings.InStr(lsResult, "\" /></action>", CompareMethod.Binary);

		if (liEPos > 0)
			lsKey = Strings.Mid(lsResult, liBPos, liEPos - liBPos);
		else
			lsKey = "";
		GetLicenseKey = lsKey;
		return GetLicenseKey;
	} // End GetLicenseKey



	public static string GetLinkToIdx(string sIdName)
	{

		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		var lsUserName = GSNotesUserName;
		var lsBuilding = "";

		// A non-empty sIdName replaces the stored user name in the index.
		if (Operators.CompareString(sIdName, "", false) != 0)
			lsUserName = sIdName;


		// This index leaves slot 0 empty and has no slot 4, unlike GetIdx. For example:
		// "_!0__!1_PC1_!2_USER1_!3_".
		string lsIdx = "_!0_" + lsBuilding + "_!1_" + GSNotesComputerName + "_!2_" + lsUserName + "_!3_";
		string lsURL = "updatedbsvc.asp";
		string lsParm = "svc=getlinktoidx&prg=" + GSNotesIDName + "&idx=" + lsIdx + "&uuid=" + GSNotesGuid;
		string lsResult = Fnc_InfraAssystNotes.HttpPostAssystNotes(lsURL, lsParm);

		int liBPos = Strings.InStr(lsResult, "<action><run linktoidx=\"", CompareMethod.Binary) + Strings.Len("<action><run linktoidx=\"");
		int liEPos = Strings.InStr(lsResult, "\" /></action>", CompareMethod.Binary);
		string lsLink = "";
		if (liEPos != 0)
			lsLink = Strings.Mid(lsResult, liBPos, liEPos - liBPos);
		return lsLink;

	} // End GetLinkToIdx


	public static string GetStoreNum(string sIdName)
	{


		if (!GBVarNotesSet)
			SubInitVarNotesSet();



		var lsMyIP = FnSGetMyIp();
		var lsBuilding = "";
		string lsUserName;
		string lsIdx;
		string lsURL;
		string lsParm;
		string lsResult;
		string lsStoreNum;

		lsUserName = GSNotesUserName;
		if (Operators.CompareString(sIdName, "", false) != 0)
			lsUserName = sIdName;

		// The store-number index holds the IP, the computer name and the user, or sIdName when
		// given, but not the program id.
		lsBuilding = "_!0_" + lsMyIP + "_!1_" + GSNotesComputerName + "_!2_" + lsUserName + "_!3_";

		lsIdx = lsBuilding;

		lsURL = "updatedbsvc.asp";
		lsParm = "svc=getstorenum&prg=" + GSNotesIDName + "&idx=" + lsIdx + "&uuid=" + GSNotesGuid;
		lsResult = HttpPostAssystNotes(lsURL, lsParm);

		int liBPos = Strings.InStr(lsResult, "<action><run storenum=\"", CompareMethod.Binary) + Strings.Len("<action><run storenum=\"");
		int liEPos = Strings.InStr(lsResult, "\" /></action>", CompareMethod.Binary);


		if (liEPos == 0)
		{
			lsStoreNum = "";
		}
		else
		{
			lsStoreNum = Strings.Mid(lsResult, liBPos, liEPos - liBPos);
		}
		return lsStoreNum;

	} // End GetStoreNum


	public static object SendInvItem(string sItem, string sItemValue, string LsLicenseProject = "", bool sItemClient = false)
	{
		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		// Only this value is URL-encoded; sItem and LsLicenseProject are sent as given.
		sItemValue = HttpUtility.UrlEncode(sItemValue);
		var lsMyIP = FnSGetMyIp();

		string lsIdx;
		string lsParm;
		// Client mode sends a fixed index, with a broadcast address and the program id in slots
		// 1–3, and no uuid. Otherwise the machine index from GetIdx and the GUID are sent.
		if (sItemClient)
		{
			lsIdx = "_!0_255.255.255.255_!1_" + GSNotesIDName + "_!2_" + GSNotesIDName + "_!3_" + GSNotesIDName + "_!4_";
			lsParm = "idx=" + lsIdx + "&idn=" + sItem + "&idv=" + sItemValue + "&lp=" + LsLicenseProject;
		}
		else
		{
			lsIdx = GetIdx();
			lsParm = "idx=" + lsIdx + "&idn=" + sItem + "&idv=" + sItemValue + "&uuid=" + GSNotesGuid + "&lp=" + LsLicenseProject;
		} // End If sItemClient


		// Returns the raw reply text. This is a reply containing "update done", or "" when both
		// hosts failed.
		var lsResult = HttpPostAssystNotes("updatedbinv.asp", lsParm);

		return lsResult;

	} // End SendInvItem

	public static string GetInvItem(string sItem, string DB = "", bool sItemClient = false)
	{
		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		var lsMyIP = FnSGetMyIp();

		string lsIdx;
		string lsParm;
		string lsResult;
		if (sItemClient)
		{
			lsIdx = "_!0_255.255.255.255_!1_" + GSNotesIDName + "_!2_" + GSNotesIDName + "_!3_" + GSNotesIDName + "_!4_";
			lsParm = "idx=" + lsIdx + "&idn=" + sItem + "&db=" + DB;
		}
		else
		{
			lsIdx = GetIdx();
			lsParm = "idx=" + lsIdx + "&idn=" + sItem + "&uuid=" + GSNotesGuid + "&db=" + DB;
		} // End If sItemClient

		lsResult = HttpPostAssystNotes("getdbinv.asp", lsParm);

		// Same marker parsing as the license calls, using the GetInvItem attribute.
		int liBPos = Strings.InStr(lsResult, "<action><run GetInvItem=\"", CompareMethod.Binary) + Strings.Len("<action><run GetInvItem=\"");
		int liEPos = Strings.InStr(lsResult, "\" /></action>", CompareMethod.Binary);
		string lsInvItem;
		if (liEPos == 0)
		{
			lsInvItem = "";
		}
		else
		{
			lsInvItem = Strings.Mid(lsResult, liBPos, liEPos - liBPos);
		}
		return lsInvItem;

	} // End GetInvItem


	public static string GetIdx()
	{

		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		string GetIdx;
		var lsMyIP = FnSGetMyIp();
		GetIdx = "_!0_" + lsMyIP + "_!1_" + GSNotesComputerName + "_!2_" + GSNotesUserName + "_!3_" + GSNotesIDName + "_!4_";

		return GetIdx;

	} // End GetIdx


	public static string PostState(string sProjectType, string sProjectName, int iStep, int iState, string sReplacePrg = "", bool bNoguid = false)
	{
		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		string lsPrg = GSNotesIDName;
		var lsMyIP = FnSGetMyIp();
		// A non-empty sReplacePrg replaces the program id and is uppercased. Here idx carries only
		// the program id, not the full GetIdx string.
		if (Operators.CompareString(sReplacePrg, "", false) != 0)
			lsPrg = sReplacePrg.ToUpper();

		string lsGuid = "";
		// When bNoguid is true, uuid is sent empty.
		if (!bNoguid)
			lsGuid = GSNotesGuid;

		string lsURL = "updatedbsvc.asp";
		string lsParm = "svc=" + sProjectType + "&idx=" + lsPrg + "&adrs=" + lsMyIP + "&prj=" + sProjectName + "&acode=" + Conversions.ToString(iStep) + "&scode=" + Conversions.ToString(iState) + "&uuid=" + lsGuid;
		var lsResult = HttpPostAssystNotes(lsURL, lsParm);

		return lsResult;

	} // End PostState


	public static string GenerateUID()
	{
		// Returns a new random GUID in the default hyphenated form. This class does not store it.
		return Guid.NewGuid().ToString();
	} // End GenerateUID



	// Retourne la guid d'AssystNotes
	public static string GetAssystNotesuuid()
	{

		// During the first initialization this runs from inside SubInitVarNotesSet, where the flag
		// is already true, so it does not recurse.
		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		string lsAppData;
		string liniName;
		string lsUserName;
		string lsAppDataHKLM;

		string lsGUIDNotes = "";
		try
		{
			lsAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			lsAppData = "";
			ProjectData.ClearProjectError();
		} // End Try
		lsAppDataHKLM = Environment.GetEnvironmentVariable("APPDATA");
		// When APPDATA is set, it overrides the folder from GetFolderPath. CompareString treats
		// null as "", so a missing variable leaves the folder unchanged.
		if (Operators.CompareString(lsAppDataHKLM, "", false) != 0)
			lsAppData = lsAppDataHKLM;

		liniName = lsAppData + "\\Syrafen Health Solutions\\AssystNotes\\AssystNotes.ini";

		lsUserName = GSNotesUserName;
		// A machine account name such as "PC1$" is treated as SYSTEM.
		if (Operators.CompareString(lsUserName, Environment.MachineName.ToString() + "$", false) == 0)
			lsUserName = "SYSTEM";

		if (Operators.CompareString(lsUserName, "", false) == 0)
		{
			lsUserName = Environment.UserName;
		} // End If lsUserName = ""

		// For SYSTEM, the INI is read from Program Files (x86), or from Program Files when that
		// variable is empty, under a deeper nested folder.
		if (Operators.CompareString(lsUserName, "SYSTEM", false) == 0)
		{
			lsAppData = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
			if (Operators.CompareString(lsAppData, "", false) == 0)
				lsAppData = Environment.GetEnvironmentVariable("ProgramFiles");
			liniName = lsAppData + "\\Syrafen Health Solutions\\AssystNotes\\AssystNotes\\AssystNotes.ini";
		} // End AppData = "SYSTEM"

		lsGUIDNotes = Fnc_InfraAssystNotes.FnsReadIniNotes(liniName, "CONFIG", "GUID"); // AssystNotes_uuid

		// "-1" marks a missing GUID, so requests send uuid=-1 rather than an empty value.
		if (Operators.CompareString(lsGUIDNotes, "", false) == 0)
			lsGUIDNotes = "-1";
		return lsGUIDNotes;

	} // End GetAssystNotesuuid



	// Affecte un Role a AssystNotes
	public static string SetAssystNotesRole(string sRoleId, string sRoleIdValue)
	{
		if (!GBVarNotesSet)
			SubInitVarNotesSet();

		var lsMyIP = FnSGetMyIp();
		var lsIdx = GetIdx();
		string lsURL = "updaterole.asp";
		string lsParm = "idx=" + lsIdx + "&role=" + sRoleId + "&rolev=" + sRoleIdValue + "&uuid=" + GSNotesGuid;
		var lsResult = HttpPostAssystNotes(lsURL, lsParm);

		return lsResult;

	} // End SetAssystNotesRole


	// Fait deux fois l'appel POST des serveurs AssystNotes
	public static string HttpPostAssystNotes(string sUrl, string sParm)
	{
		int liIdx;
		string[] sURL = new string[3];

		string HttpPostAssystNotes = "";
		sURL[0] = "https://svc1.statusupdates.example/" + sUrl;
		sURL[1] = "https://svc2.statusupdates.example/" + sUrl;

		// Makes at most two attempts, one per host, in order. Each waits one second here and
		// FnsPostWWW waits another, so two failed attempts take at least four seconds.
		int loopTo = 2 - 1;
		for (liIdx = 0; liIdx <= loopTo; liIdx++)
		{
			Thread.Sleep(1000);
			HttpPostAssystNotes = FnsPostWWW(ref sURL[liIdx], ref sParm);
			// This check is case-sensitive, while FnsPostWWW matches "update done" in any case. A
			// reply without the exact lower-case text, or an "ERROR:" text, is cleared, so callers
			// get "" on failure.
			if (Strings.InStr(HttpPostAssystNotes, "update done", CompareMethod.Binary) != 0)
				break;
			HttpPostAssystNotes = "";
		}

		return HttpPostAssystNotes;
	} // End HttpPostAssystNotes


	// PrjMAJ
	public static void SubPostANMessage(ref string PSProject, ref short PIState, ref short PIStatus)
	{

		// Lance une requete d'interaction avec les serveurs AssystNotes (1/2)

		if (!GBVarNotesSet)
			SubInitVarNotesSet();



		// Uses non-short-circuit & to require a non-empty project, a state from 1 to 9999 and a
		// positive status. Otherwise nothing is sent. The ref arguments are not changed.
		if (Operators.CompareString(PSProject, "", false) != 0 & PIState > 0 & PIState < 10000 & PIStatus > 0)
		{
			var lsMyIP = FnSGetMyIp();

			string lsParm = "svc=apps&idx=" + GSNotesIDName + "&adrs=" + lsMyIP + "&prj=" + PSProject + "&acode=" + Conversions.ToString(PIState) + "&scode=" + Conversions.ToString(PIStatus) + "&uuid=" + GSNotesGuid;
			string lsURL = "https://svc1.statusupdates.example/updatedbsvc.asp";
			// The second host is tried only when the first returns "", meaning its reply lacked
			// "update done". An exception on the first host returns "ERROR:" text instead, so the
			// second host is not tried.
			if (Operators.CompareString(FnsPostWWW(ref lsURL, ref lsParm), "", false) == 0)
			{
				lsURL = "https://svc2.statusupdates.example/updatedbsvc.asp";
				FnsPostWWW(ref lsURL, ref lsParm);
			}
		} // End If PSProject <> ""

	} // End SubPostANMessage



	// Met a jour Assystnotes en interrogeant le webService
	private static string FnsPostWWW(ref string PsURL, ref string PSMsg)
	{
		string FnsPostWWW;
		string lsResult = "";
		byte[] ByteRqst;

		// Encodes the body as ASCII, so any character outside ASCII becomes '?'.
		ByteRqst = System.Text.Encoding.ASCII.GetBytes(PSMsg);
		var myRequest = System.Net.WebRequest.Create(PsURL);
		// Waits one second before every request.
		Thread.Sleep(1000);

		try
		{
			// Sends the current process's Windows credentials to hosts that ask for
			// authentication.
			myRequest.Credentials = CredentialCache.DefaultCredentials;
			myRequest.Method = "POST";
			myRequest.ContentLength = ByteRqst.Length;
			myRequest.ContentType = "application/x-www-form-urlencoded";
			myRequest.Credentials = CredentialCache.DefaultCredentials;
			System.IO.Stream sw = myRequest.GetRequestStream();
			// Send the data.
			sw.Write(ByteRqst, 0, ByteRqst.Length);
			sw.Close();

			var myWebResponse = myRequest.GetResponse();

			StreamReader sr = new StreamReader(myWebResponse.GetResponseStream());

			string respHTML = sr.ReadToEnd();
			sr.Close();

			myWebResponse.Close();

			// The full reply is returned only when it contains "update done" in any case; any
			// other reply gives "".
			if (respHTML.IndexOf("update done", StringComparison.InvariantCultureIgnoreCase) != -1)
			{
				lsResult = respHTML;
			}
		}
		catch (Exception ex)
		{
			{
				ProjectData.SetProjectError(ex);
				var exception = ex;

				// A WebException, such as a connection failure, timeout or HTTP error status,
				// gives the network message. Any other exception gives the internal-error text
				// with the URL. Both texts start with "ERROR:".
				if (exception is WebException)
				{
					lsResult = "ERROR:....Erreur de connexion au serveur, vérifier la connexion réseau du poste";
				}
				else
				{
					lsResult = "ERROR:....Internal error 500 with URL " + PsURL;
				} // End Webexception

				ProjectData.ClearProjectError();
			}
		}
		FnsPostWWW = lsResult;
		return FnsPostWWW;

	} // End FnsPostWWW


	/// <summary>
	/// Runs SubInitVarNotesSet first, then overwrites the computer name, user name, program id and
	/// GUID from the user environment and INI, and sets GSNotesLang. It has no once-only guard.
	/// </summary>
	public static void SubReadParmsNotes()
	{

		// Init les variables en fonctions des actions du panel de instalaltion
		SubInitVarNotesSet();
		string sAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

		// En systeme
		RegistryKey cKey = Registry.CurrentUser.OpenSubKey("Volatile Environment", false);
		// The APPDATA value under the Volatile Environment registry key, when present, takes
		// precedence over the folder path.
		if (cKey != null && cKey.GetValue("APPDATA") != null)
			sAppData = Conversions.ToString(cKey.GetValue("APPDATA"));

		// Infos Systeme
		GSNotesComputerName = Environment.MachineName;
		GSNotesLang = System.Globalization.CultureInfo.CurrentUICulture.ToString();
		if (!string.IsNullOrEmpty(GSNotesLang))
		{
			// Any culture name containing "en" maps to "EN" and every other name to "FR". For
			// example, "en-US" gives EN and "de-DE" gives FR.
			if (GSNotesLang.Contains("en"))
			{
				GSNotesLang = "EN";
			}
			else
			{
				GSNotesLang = "FR";
			}
		}
		else
		{
			GSNotesLang = "EN";
		}

		// Unlike SubInitVarNotesSet, there is no fallback when USERNAME is absent.
		GSNotesUserName = Environment.GetEnvironmentVariable("USERNAME").ToUpper();

		// Y a t-il existence d'un fichier INI d'UID
		string liniName = sAppData + "\\Syrafen Health Solutions\\AssystNotes" + "\\assystnotes.ini";
		// The program id is taken from the INI IDName first, then from the PRG variable, then from
		// the user name.
		GSNotesIDName = Fnc_InfraAssystNotes.FnsReadIniNotes(liniName, "CONFIG", "IDName");

		// Plan B
		if (Operators.CompareString(GSNotesIDName, "", false) == 0)
		{
			GSNotesIDName = Interaction.Environ("PRG");

			if (Operators.CompareString(GSNotesIDName, "", false) == 0)
				GSNotesIDName = GSNotesUserName;
		} // End If GSNotesIDName=""

		// Lire AssystNotes_uuid
		GSNotesGuid = Fnc_InfraAssystNotes.FnsReadIniNotes(liniName, "CONFIG", "GUID");

	} // End SubReadParmsNotes


	/// <summary>
	/// Lecture d'une valeur dans un fichier INI
	/// </summary>
	public static string FnsReadIniNotes(string INIPath, string SectionName, string KeyName)
	{
		string returnString;
		int R;
		string TheValue;
		string sDefault = "";
		// Same buffer and length handling as FnsReadIni: values over 1023 characters are cut
		// short, and a missing key gives "".
		TheValue = Strings.Space(1024);
		R = GetPrivateProfileString(ref SectionName, ref KeyName, ref sDefault, ref TheValue, TheValue.Length, ref INIPath);
		if (R > 0)
			returnString = TheValue.Substring(0, R);
		else
			returnString = "";

		return returnString;
	}

} // End PUBLIC MODULE ASSYSTNOTES
