/*
 * Holds application-wide state and helpers for a file transfer client. It keeps status label texts
 * for upload and download rows, paths under the roaming application data folder, and two static
 * DataTables: one for known servers and one for files already downloaded locally. TblServers and
 * TblDownloadsLocal are null until assigned elsewhere, so the methods that use them must run after
 * they are set. _dtServersEmpty and _dtDownloadsLocalEmpty each build a fresh, empty table with
 * the expected columns. GetTempFile and GetNumberOfConnection are stateless helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Win32;
using Ionic.Zip;
using DALTENIA.Properties;

namespace DALTENIA
{
	class Common
	{
		/// <summary>
		/// Fixed status texts. Because they are const strings, any code that compares a displayed
		/// status must use these exact values.
		/// </summary>
		public sealed class UploadStatus
		{
			public const string Initializing = "Initializing...";
			public const string Compressing = "Compressing...";
			public const string Uploading = "Uploading...";
			public const string UploadError = "Upload Error";
			public const string Uploaded = "Uploaded";
			public const string CompressError = "Compress Error";
		}

		public sealed class DownloadStatus
		{
			public const string AvailableToDownload = "Available to Download";
			public const string Downloading = "Downloading...";
			public const string Uncompressing = "Uncompressing...";
			/// <summary>
			/// SavedAs ends with a space so a path can be appended directly after it.
			/// </summary>
			public const string SavedAs = "Saved As ";
			public const string InvalidPassword = "Invalid Password";
			public const string UncompressError = "Uncompress Error";
		}

		internal static string appShortName = "goTransfer";

		/// <summary>
		/// Shared mutable upload state. These members are static, so every caller sees the same
		/// values until they are reset.
		/// </summary>
		internal static List<string> FilesToUpload = new List<string>();
		internal static string UploadFileName = string.Empty;
		internal static string UploadFileNotes = string.Empty;

		internal static string GTX_FilePath = string.Empty;

		static string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		/// <summary>
		/// Built by plain concatenation with a backslash, this yields the same folder as
		/// AutoAddServerSettingsFile below. The two XML paths that follow are derived from it once,
		/// at type initialization.
		/// </summary>
		internal static string dalteniaDataFolder = appDataFolder + @"\belviVex\goTransferConsole";

		internal static string serversXML = dalteniaDataFolder + @"\ServersList.xml";
		internal static string downloadsLocalXML = dalteniaDataFolder + @"\DownloadsLocal.xml";

		internal static DataTable TblServers;
        internal static DataTable TblDownloadsLocal;
        /// <summary>
        /// Each read returns a new, empty table. Every column is string-typed because no DataType
        /// is set.
        /// </summary>
        internal static DataTable _dtServersEmpty
		{
			get
			{
				DataTable tblServers = new DataTable("tblServers");

				DataColumn ServerName = new DataColumn("ServerName");
				// ServerIP is unique, so adding a second row with the same IP throws
				// ConstraintException.
				DataColumn ServerIP = new DataColumn("ServerIP"); ServerIP.Unique = true;
				DataColumn Port = new DataColumn("Port");
				DataColumn Passkey = new DataColumn("Passkey");
				DataColumn Username = new DataColumn("Username");
				DataColumn Password = new DataColumn("Password");
				DataColumn UserRole = new DataColumn("UserRole");
				DataColumn ServerStatus = new DataColumn("ServerStatus");
                DataColumn AutoLogin = new DataColumn("AutoLogin");
                DataColumn UserId = new DataColumn("UserId");

                tblServers.Columns.Add(ServerName);
				tblServers.Columns.Add(ServerIP);
				tblServers.Columns.Add(Port);
				tblServers.Columns.Add(Passkey);
				tblServers.Columns.Add(Username);
				tblServers.Columns.Add(Password);
				tblServers.Columns.Add(UserRole);
				tblServers.Columns.Add(ServerStatus);
                tblServers.Columns.Add(AutoLogin);
                tblServers.Columns.Add(UserId);
                return tblServers;
			}
		}

		internal enum ServerStatus
		{
			Online,
			Offline,
			InvalidLogin,
			LoggedOff
		}

		/// <summary>
		/// Marks the server row matching serverIP as offline, then calls the servers panel's
		/// selection-changed handler directly with null arguments so the panel refreshes. A null IP
		/// is treated as empty. Single quotes are doubled so the value stays a valid string literal
		/// in the Select filter, e.g. a'b becomes 'a''b'. If no row matches, nothing changes and no
		/// refresh happens.
		/// </summary>
		internal static void SetServerStatusToOffline(string serverIP)
		{
			DataRow[] rows = TblServers.Select("ServerIP = '" + (serverIP ?? string.Empty).Replace("'", "''") + "'");
			foreach (DataRow row in rows)
			{
				row["ServerStatus"] = ServerStatus.Offline.ToString();
				frmMain.instance._serversPanel.DGViewServers_SelectionChanged(null, null);
				// The break limits both the update and the refresh to the first matching row.
				break;
			}
		}
				
		/// <summary>
		/// This is the same folder as dalteniaDataFolder, built with Path.Combine. The path is
		/// recomputed on every read.
		/// </summary>
		static internal string AutoAddServerSettingsFile
		{
			get
			{
				string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				string belviVexFolder = Path.Combine(appData, @"belviVex\goTransferConsole");
				return Path.Combine(belviVexFolder, "goDownload.txt");
			}
		}

		internal enum ExecutableFileExtensions
		{
			APPLICATION,
			BAT,
			BIN,
			CMD,
			COM,
			CPL,
			EXE,
			GADGET,
			HTA,
			INF,
			INF1,
			INS,
			INX,
			ISU,
			JAR,
			JOB,
			JS,
			JSE,
			LNK,
			MSC,
			MSH,
			MSHXML,
			MSH1,
			MSH1XML,
			MSH2,
			MSH2XML,
			MSI,
			MSP,
			MST,
			PAF,
			PIF,
			PS1,
			PS1XML,
			PS2,
			PS2XML,
			PSC1,
			PSC2,
			REG,
			RGS,
			SCF,
			SCR,
			SCT,
			SHB,
			SHS,
			U3P,
			VB,
			VBE,
			VBS,
			VBSCRIPT,
			WS,
			WSC,
			WSF,
			WSH,
			DOCM,
			DOTM,
			XLSM,
			XLTM,
			XLAM,
			PPTM,
			POTM,
			PPAM,
			PPSM,
			SLDM
		}

		internal enum FileAccessTypes
		{
			Owner,
			Contacts,
			ContactsOrPin
		}

        internal static DataTable _dtDownloadsLocalEmpty
        {
            get
            {
                DataTable dtDownloadsLocalEmpty = new DataTable("tblDownloadsLocal");

                // FileId is unique, and AddNewDownloadLocal relies on this: adding a duplicate id
                // throws the ConstraintException it handles.
                DataColumn FileId = new DataColumn("FileId"); FileId.Unique = true;
                DataColumn FileName = new DataColumn("FileName");
                DataColumn FullPath = new DataColumn("FullPath");

                dtDownloadsLocalEmpty.Columns.Add(FileId);
                dtDownloadsLocalEmpty.Columns.Add(FileName);
                dtDownloadsLocalEmpty.Columns.Add(FullPath);

                return dtDownloadsLocalEmpty;
            }
        }

        /// <summary>
        /// Records a downloaded file in TblDownloadsLocal and saves the whole table to
        /// DownloadsLocal.xml. When the id already exists, the unique FileId column makes Rows.Add
        /// throw. The catch then updates the existing row's name and path and saves again.
        /// </summary>
        internal static void AddNewDownloadLocal(string fileId, string fileName, string fullPath)
        {
            DataRow dataRow = TblDownloadsLocal.NewRow();
            dataRow["FileId"] = fileId;
            dataRow["FileName"] = fileName;
            dataRow["FullPath"] = fullPath;

            try
            {
                TblDownloadsLocal.Rows.Add(dataRow);
                TblDownloadsLocal.WriteXml(downloadsLocalXML);
            }
            catch (ConstraintException cex)
            {
                // Only the duplicate-FileId case is recognized, by matching the exception message
                // text. Any other ConstraintException is caught and nothing is saved. Exceptions
                // of other types, such as those from WriteXml, are not caught here.
                if (cex.Message.Contains("Column 'FileId' is constrained to be unique."))
                {
                    try
                    {
                        // Any failure during the update, including an empty result when reading
                        // rows[0], is swallowed.
                        DataRow[] rows = TblDownloadsLocal.Select("FileId='" + (fileId ?? string.Empty).Replace("'", "''") + "'");
                        rows[0]["FileName"] = fileName;
                        rows[0]["FullPath"] = fullPath;
                        TblDownloadsLocal.WriteXml(downloadsLocalXML);
                    }
                    catch
                    { }
                }

            }
        }

		/// <summary>
		/// Returns the path of a newly created empty temporary file. If TempFolder is unset, or
		/// equals the TEMP environment variable (compared case-insensitively), Path.GetTempFileName
		/// is used. Otherwise a GUID-named .tmp file is created in the configured folder. If that
		/// folder or file cannot be created, it falls back to Path.GetTempFileName, so in each path
		/// the returned file has already been created.
		/// </summary>
		internal static string GetTempFile()
		{
            string tempFile = string.Empty;
            string tempDir = Settings.Default.TempFolder;

            if (string.IsNullOrEmpty(tempDir))
            {
                //If temporary folder is not specified, use Path.GetTempFileName() which get tempory files on windows default temp folder
                tempFile = Path.GetTempFileName();
            }
            else if (tempDir.ToLower() == Environment.GetEnvironmentVariable("TEMP").ToLower())
            {
                //If temporary folder is system temporary default folder, use Path.GetTempFileName() which get tempory files on windows default temp folder
                tempFile = Path.GetTempFileName();
            }
            else
            {
                // Create a custom temporary folder
                if (!Directory.Exists(tempDir))
                {
                    try
                    {
                        Directory.CreateDirectory(tempDir);
                    }
                    catch
                    {
                        return Path.GetTempFileName();
                    }
                }

                // Create temporary .tmp file
                tempFile = Path.Combine(tempDir, Guid.NewGuid().ToString() + ".tmp");
                FileStream fs;
                try
                {
                    // The file is created and closed at once so the path exists on return,
                    // matching what Path.GetTempFileName does in the other branches.
                    fs = File.Create(tempFile);
                    fs.Close();
                }
                catch
                {
                    return Path.GetTempFileName();
                }
            }

            return tempFile;
		}

        /// <summary>
        /// Maps a size to a connection count from 1 to 10. Below 1024 gives 1 and 1024 to 5119
        /// gives 2. From 5120 on, each further step of 5120 adds one, up to 10 at 40960 and above.
        /// For example, 12000 falls in the band starting at 10240 and returns 4. Zero and negative
        /// values return 1.
        /// </summary>
        internal static int GetNumberOfConnection(int fileSize)
        {
            int n = 1;

            if (fileSize >= 40960)
            {
                n = 10;
            }
            else if (fileSize >= 35840)
            {
                n = 9;
            }
            else if (fileSize >= 30720)
            {
                n = 8;
            }
            else if (fileSize >= 25600)
            {
                n = 7;
            }
            else if (fileSize >= 20480)
            {
                n = 6;
            }
            else if (fileSize >= 15360)
            {
                n = 5;
            }
            else if (fileSize >= 10240)
            {
                n = 4;
            }
            else if (fileSize >= 5120)
            {
                n = 3;
            }
            else if (fileSize >= 1024)
            {
                n = 2;
            }
            else
            {
                n = 1;
            }

            return n;
        }
	}
}
