/*
 * Declares the data-access contract for a file-transfer server: signing users in, managing users,
 * titles, companies and groups, recording uploads with their access lists, notes and access pins,
 * and reporting server time, name and licence count. Queries return DataSet results, while writes
 * return void, a bool, or an int identifier. Dispose is a plain member rather than IDisposable, so
 * callers must call it themselves, since a using statement will not accept this type.
 */
using System;
using System.Data;

namespace DALTENIA.DAC
{
	public interface IServers
	{
		DataSet AuthUser(string username, string pass);
		DataSet AuthUser_And_UpdatePswd(string username, string pass, string newPassword);
		DataSet GetAllUserTypes();
		DataSet GetAllTitles();
		DataSet GetAllCompanies();
		DataSet GetAllGroups();
		DataSet GetAllGuestsGroups();
		DataSet GetAllGroupsAndGuestAddPermission(int userId);
		DataSet GetAllUsersFullInfo();
		DataSet GetAllUsers_Usernames();
		DataSet GetGuestsAccessStaffFullInfo(int guestId);
		DataSet GetUserGroupsIds(int userId);
		/// <summary>
		/// Group ids arrive as one string rather than an array, so the caller formats the list
		/// before the call.
		/// </summary>
		DataSet GetDistinctUsersForGroupIds(string groupIds);
		DataSet GetGuestAccessStaff(int guestId);
		DataSet GetAllUploads(int userId);
		/// <summary>
		/// The nullable lastRecordDate lets callers pass no date, alongside a separate string for
		/// deletions.
		/// </summary>
		DataSet GetNewUploads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel);
		DataSet GetUploadRecordById(string fileId);
		DataSet GetUploadNotes(string fileId);
		DataSet GetAllDownloads(int userId);
		DataSet GetNewDownloads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel);
		DataSet GetFileRecordViaPin(string accessPin);
		DataSet GetFileAccessUserIDs(string fileId);
		bool CheckFileAvailable(string fileId);
		void AddTitle(string title);
		void UpdateTitle(int titleId, string title);
		void DeleteTitle(int titleId);
		void AddCompany(string company);
		void UpdateCompany(int companyId, string company);
		void DeleteCompany(int companyId);
		void AddGroup(string groupName);
		void UpdateGroup(int groupId, string groupName);
		void DeleteGroup(int groupId);
		bool AddUser(DataSet dsUserInfo);
		/// <summary>
		/// Unlike AddUser, which returns only a bool, this variant returns an int user id.
		/// </summary>
		int AddUser_UserIdRtn(DataSet dsUserInfo);
		bool UpdateUser(DataSet dsUserInfo);
		bool ResendLoginDetails(string serverIP, int port, string passKey, string firstName, string surName, string email, string userName, string pass, int userId, string isAdmin, int senderId);
		bool DeleteUser(int userId);
		int VerifySuperUser(string username, string password);
		/// <summary>
		/// Access users are passed as two separate arrays, one of names and one of ids.
		/// </summary>
		DataSet AddUpload(string fileName, string fileExt, string accessPin, string accessType, string uploadStatus, string uploadedBy, int uploadedById, string[] accessUsers, int[] accessUsersIds, string userNote, long orgSizeBytes);
		bool UpdateUpload(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage);
		/// <summary>
		/// Extends UpdateUpload with the access list, uploader, file and server connection details,
		/// a note and an email flag.
		/// </summary>
		bool UpdateUpload2(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds, int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts);
		/// <summary>
		/// Adds sendEmailOnNote to the UpdateUpload2 parameters.
		/// </summary>
		bool UpdateUpload3(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds, int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts, bool sendEmailOnNote);
		bool AddFileAccessNewUsers(string fileId, string[] accessUsers, int[] accessUsersIds, int sharedById, string sharedByName, string serverIP);
		void AddFileAccessUser(string fileId, int userId, string addedByPin);
		void AddUploadNote(string fileId, string addedBy, int addedById, DateTime? dateAdded, string note);
		void AddAutoDownloadNote(string downloadedBy, string fileId);
		bool DeleteFile(string fileId);
		string GetNewPin();
		void Dispose();
		DateTime GetServerDate(DateTime localDate);
		string GetServerLocalDateOnly();
		void SendTestEmail(string toName, string toEmail);
		int GetLicencedUsersNumber();
		string GetGoTServerName();
	}
}
