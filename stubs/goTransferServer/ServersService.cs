// Part of the goTransfer server stand-in: the remote object "DALTENIADac.Servers". Every answer is
// computed from the store; an error is an exception whose message the client shows or matches.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DALTENIA.DAC;

namespace goTransferServer
{
    class ServersService : MarshalByRefObject, IServers
    {
        private readonly Store _store;

        public ServersService(Store store)
        {
            _store = store;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        private DataTable T(string name)
        {
            return _store[name];
        }

        private static DataSet Result(params DataTable[] tables)
        {
            DataSet ds = new DataSet();
            foreach (DataTable table in tables)
                ds.Tables.Add(table);
            return ds;
        }

        /// <summary>A new table of these columns, typed as the store's are.</summary>
        private static DataTable NewTable(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column.Split(':')[0], Store.ColumnType(column));
            return table;
        }

        private static DataTable Select(DataTable table, string filter, params string[] columns)
        {
            return new DataView(table, filter, "", DataViewRowState.CurrentRows).ToTable(false, columns);
        }

        private DataRow User(int userId)
        {
            return T("Users").Select("UserId=" + userId).FirstOrDefault();
        }

        private string Name(DataTable table, string idColumn, object id, string nameColumn)
        {
            DataRow row = table.Select(idColumn + "=" + (id is DBNull ? 0 : id)).FirstOrDefault();
            return row == null ? "" : row[nameColumn].ToString();
        }

        private void Save()
        {
            _store.Save();
        }

        #region Sign in and users
        public DataSet AuthUser(string username, string pass)
        {
            lock (_store)
            {
                DataTable result = NewTable("UserId:int", "IsAdmin", "UserTypeId:int");
                foreach (DataRow user in T("Users").Rows)
                {
                    if (string.Equals(user["Username"].ToString(), username, StringComparison.OrdinalIgnoreCase)
                        && goLib.Classes.Utils.GetDecryptedString(user["HashPass"].ToString()) == pass)
                        result.Rows.Add(user["UserId"], user["IsAdmin"], user["UserTypeId"]);
                }
                return Result(result);
            }
        }

        public DataSet AuthUser_And_UpdatePswd(string username, string pass, string newPassword)
        {
            throw new NotSupportedException();
        }

        public DataSet GetAllUserTypes()
        {
            lock (_store) return Result(Select(T("UserTypes"), "", "UserTypeId", "UserType"));
        }

        public DataSet GetAllTitles()
        {
            lock (_store) return Result(Select(T("Titles"), "", "TitleId", "Title"));
        }

        public DataSet GetAllCompanies()
        {
            lock (_store) return Result(Select(T("Companies"), "", "CompanyId", "CompanyName"));
        }

        public DataSet GetAllGroups()
        {
            lock (_store) return Result(Select(T("Groups"), "GuestGroup<>'1'", "GroupId", "GroupName"));
        }

        public DataSet GetAllGuestsGroups()
        {
            lock (_store) return Result(Select(T("Groups"), "GuestGroup='1'", "GroupId", "GroupName"));
        }

        public DataSet GetAllGroupsAndGuestAddPermission(int userId)
        {
            throw new NotSupportedException();
        }

        private DataSet UsersFullInfo(IEnumerable<DataRow> users)
        {
            DataTable result = NewTable("UserId:int", "UserTypeId:int", "UserType", "TitleId:int", "Title", "FirstName", "Surname", "CompanyId:int", "CompanyName",
                "Email", "Username", "HashPass", "IsAdmin", "CanAddGuest", "AddedBy");
            foreach (DataRow u in users)
            {
                DataRow addedBy = User((int)u["AddedById"]);
                result.Rows.Add(u["UserId"], u["UserTypeId"], Name(T("UserTypes"), "UserTypeId", u["UserTypeId"], "UserType"), u["TitleId"],
                    Name(T("Titles"), "TitleId", u["TitleId"], "Title"), u["FirstName"], u["Surname"], u["CompanyId"],
                    Name(T("Companies"), "CompanyId", u["CompanyId"], "CompanyName"), u["Email"], u["Username"], u["HashPass"], u["IsAdmin"], u["CanAddGuest"],
                    addedBy == null ? "" : addedBy["Username"]);
            }
            return Result(result);
        }

        public DataSet GetAllUsersFullInfo()
        {
            lock (_store) return UsersFullInfo(T("Users").Rows.Cast<DataRow>());
        }

        public DataSet GetGuestsAccessStaffFullInfo(int guestId)
        {
            lock (_store) return UsersFullInfo(T("GuestAccess").Select("GuestId=" + guestId).Select(a => User((int)a["StaffId"])).Where(u => u != null));
        }

        public DataSet GetAllUsers_Usernames()
        {
            lock (_store) return Result(Contacts(T("Users").Rows.Cast<DataRow>(), "UserId"));
        }

        private DataTable Contacts(IEnumerable<DataRow> users, string idColumn)
        {
            DataTable result = NewTable(idColumn + ":int", "UserName", "FirstName", "Surname", "CompanyName");
            foreach (DataRow u in users)
                result.Rows.Add(u["UserId"], u["Username"], u["FirstName"], u["Surname"], Name(T("Companies"), "CompanyId", u["CompanyId"], "CompanyName"));
            return result;
        }

        public DataSet GetUserGroupsIds(int userId)
        {
            lock (_store) return Result(Select(T("GroupMembers"), "UserId=" + userId, "GroupId"));
        }

        public DataSet GetDistinctUsersForGroupIds(string groupIds)
        {
            lock (_store)
            {
                DataTable result = NewTable("UserId:int", "Username");
                foreach (DataRow member in T("GroupMembers").Select("GroupId IN (" + string.Join(",", groupIds.Split(',').Select(int.Parse)) + ")"))
                {
                    DataRow u = User((int)member["UserId"]);
                    if (u != null && result.Select("UserId=" + u["UserId"]).Length == 0)
                        result.Rows.Add(u["UserId"], u["Username"]);
                }
                return Result(result);
            }
        }

        public DataSet GetGuestAccessStaff(int guestId)
        {
            lock (_store) return Result(Contacts(T("GuestAccess").Select("GuestId=" + guestId).Select(a => User((int)a["StaffId"])).Where(u => u != null), "StaffId"));
        }

        private void AddNamed(string table, string column, string text)
        {
            lock (_store)
            {
                T(table).Rows.Add(null, text);
                Save();
            }
        }

        private void UpdateNamed(string table, string idColumn, int id, string column, string text)
        {
            lock (_store)
            {
                foreach (DataRow row in T(table).Select(idColumn + "=" + id))
                    row[column] = text;
                Save();
            }
        }

        private void DeleteNamed(string table, string idColumn, int id, string usedBy, string what)
        {
            lock (_store)
            {
                if (T(usedBy).Select(idColumn + "=" + id).Length > 0)
                    throw new Exception("This " + what + " is in use and cannot be deleted.");
                foreach (DataRow row in T(table).Select(idColumn + "=" + id))
                    row.Delete();
                Save();
            }
        }

        public void AddTitle(string title) { AddNamed("Titles", "Title", title); }
        public void UpdateTitle(int titleId, string title) { UpdateNamed("Titles", "TitleId", titleId, "Title", title); }
        public void DeleteTitle(int titleId) { DeleteNamed("Titles", "TitleId", titleId, "Users", "title"); }
        public void AddCompany(string company) { AddNamed("Companies", "CompanyName", company); }
        public void UpdateCompany(int companyId, string company) { UpdateNamed("Companies", "CompanyId", companyId, "CompanyName", company); }
        public void DeleteCompany(int companyId) { DeleteNamed("Companies", "CompanyId", companyId, "Users", "company"); }

        public void AddGroup(string groupName)
        {
            lock (_store)
            {
                T("Groups").Rows.Add(null, groupName, "0");
                Save();
            }
        }

        public void UpdateGroup(int groupId, string groupName) { UpdateNamed("Groups", "GroupId", groupId, "GroupName", groupName); }
        public void DeleteGroup(int groupId) { DeleteNamed("Groups", "GroupId", groupId, "GroupMembers", "group"); }

        public bool AddUser(DataSet dsUserInfo)
        {
            return AddUser_UserIdRtn(dsUserInfo) > 0;
        }

        public int AddUser_UserIdRtn(DataSet dsUserInfo)
        {
            lock (_store)
            {
                DataRow input = dsUserInfo.Tables[0].Rows[0];
                string username = input["Username"].ToString();
                if (T("Users").Select().Any(u => string.Equals(u["Username"].ToString(), username, StringComparison.OrdinalIgnoreCase)))
                    throw new Exception("USERNAME_ALREADY_EXIST#" + username);
                DataRow user = T("Users").NewRow();
                user["AddedById"] = int.Parse(input["AddedById"].ToString());
                SetUser(user, dsUserInfo);
                T("Users").Rows.Add(user);
                SetAccess((int)user["UserId"], dsUserInfo);
                Save();
                return (int)user["UserId"];
            }
        }

        private static void SetUser(DataRow user, DataSet dsUserInfo)
        {
            DataRow input = dsUserInfo.Tables[0].Rows[0];
            foreach (string column in new[] { "UserTypeId", "TitleId", "CompanyId" })
                user[column] = int.Parse(input[column].ToString());
            foreach (string column in new[] { "FirstName", "Surname", "Email", "Username", "IsAdmin", "CanAddGuest" })
                user[column] = input[column].ToString();
            user["HashPass"] = goLib.Classes.Utils.GetEncryptedString(input["Pass"].ToString());
        }

        /// <summary>Replaces the user's groups (Tables[1]) and, for a guest, the staff it reaches (Tables[2]).</summary>
        private void SetAccess(int userId, DataSet dsUserInfo)
        {
            foreach (DataRow row in T("GroupMembers").Select("UserId=" + userId).Concat(T("GuestAccess").Select("GuestId=" + userId)))
                row.Delete();
            foreach (DataRow group in dsUserInfo.Tables[1].Rows)
                T("GroupMembers").Rows.Add(int.Parse(group["GroupId"].ToString()), userId);
            if (dsUserInfo.Tables.Count > 2)
                foreach (DataRow staff in dsUserInfo.Tables[2].Rows)
                    T("GuestAccess").Rows.Add(userId, int.Parse(staff["StaffId"].ToString()));
        }

        public bool UpdateUser(DataSet dsUserInfo)
        {
            lock (_store)
            {
                DataRow input = dsUserInfo.Tables[0].Rows[0];
                DataRow user = User(int.Parse(input["UserId"].ToString()));
                if (user == null)
                    throw new Exception("INVALID_RECORD_MAY_ENTER#" + input["Username"]);
                SetUser(user, dsUserInfo);
                SetAccess((int)user["UserId"], dsUserInfo);
                Save();
                return true;
            }
        }

        public bool ResendLoginDetails(string serverIP, int port, string passKey, string firstName, string surName, string email, string userName, string pass, int userId, string isAdmin, int senderId)
        {
            lock (_store)
            {
                if (User(userId) == null)
                    throw new Exception("INVALID_RECORD_MAY_ENTER#" + userName);
                DataRow sender = User(senderId);
                string gtx = goLib.Classes.Utils.GetEncryptedString(string.Join("|", _store.ServerName, serverIP, port, passKey, userName, pass, userId, isAdmin));
                _store.Mail(email, "Your goTransfer login details",
                    "Dear " + firstName + " " + surName + "," + Environment.NewLine + Environment.NewLine +
                    "Server: " + _store.ServerName + Environment.NewLine + "Server IP: " + serverIP + Environment.NewLine + "Port: " + port + Environment.NewLine +
                    "Username: " + userName + Environment.NewLine + "Password: " + pass + Environment.NewLine + Environment.NewLine +
                    "Open the attached .gtx file with goTransfer to add the server." + Environment.NewLine + "Sent by " + (sender == null ? "" : sender["Username"]),
                    "server.gtx", gtx);
                return true;
            }
        }

        public bool DeleteUser(int userId)
        {
            lock (_store)
            {
                foreach (DataRow row in T("Users").Select("UserId=" + userId).Concat(T("GroupMembers").Select("UserId=" + userId))
                    .Concat(T("GuestAccess").Select("GuestId=" + userId + " OR StaffId=" + userId)))
                    row.Delete();
                Save();
                return true;
            }
        }

        public int VerifySuperUser(string username, string password)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Uploads and downloads
        private static readonly string[] UploadColumns = { "FileId", "FileName", "FileExt", "AccessPin", "AccessType", "UploadStatus", "UploadPercentage:int", "SizeKB:int",
            "SizeStr", "OrgSizeBytes:long", "UploadedBy", "UploadedById:int", "UploadedOn:date", "ServerName", "ServerIP" };
        private static readonly string[] DownloadColumns = { "FileId", "FileName", "FileExt", "SizeKB:int", "UploadedBy", "UploadedOn:date", "DownloadPercent:int",
            "DownloadStatus", "OrgSizeBytes:long", "FullPath", "ServerName", "ServerIP" };

        /// <summary>The live (not deleted) upload with this id, or null.</summary>
        private DataRow Upload(string fileId)
        {
            return T("Uploads").Rows.Cast<DataRow>().FirstOrDefault(u => u["FileId"].ToString() == fileId && u["DeletedOn"] is DBNull);
        }

        private IEnumerable<DataRow> Access(string fileId)
        {
            return T("FileAccess").Rows.Cast<DataRow>().Where(a => a["FileId"].ToString() == fileId);
        }

        private DataTable Uploads(IEnumerable<DataRow> uploads)
        {
            DataTable result = NewTable(UploadColumns);
            foreach (DataRow u in uploads.OrderByDescending(u => (DateTime)u["UploadedOn"]))
                result.Rows.Add(UploadColumns.Select(c => c.Split(':')[0]).Select(c => c.StartsWith("Server") ? "" : u[c]).ToArray());
            return result;
        }

        /// <summary>The completed files shared with the user that became available to them at or after since, newest first.</summary>
        private DataTable Downloads(int userId, DateTime since)
        {
            DataTable result = NewTable(DownloadColumns);
            var rows = from a in T("FileAccess").Rows.Cast<DataRow>()
                       where (int)a["UserId"] == userId
                       let u = Upload(a["FileId"].ToString())
                       where u != null && u["UploadStatus"].ToString() == "Uploaded"
                       let available = new[] { (DateTime)u["UploadedOn"], (DateTime)a["AddedOn"] }.Max()
                       where available >= since
                       orderby available descending
                       select u;
            foreach (DataRow u in rows.Distinct())
                AddDownload(result, u);
            return result;
        }

        /// <summary>A row of the downloads schema for the upload, as the server sends it: not yet downloaded.</summary>
        private static void AddDownload(DataTable result, DataRow u)
        {
            result.Rows.Add(u["FileId"], u["FileName"], u["FileExt"], u["SizeKB"], u["UploadedBy"], u["UploadedOn"], 0, "Available to Download", u["OrgSizeBytes"], "", "", "");
        }

        /// <summary>The ids of files deleted on or after the given day ("" or unreadable: any day).</summary>
        private DataTable Deleted(string sinceDay)
        {
            DateTime since;
            DateTime.TryParse(sinceDay, out since);
            DataTable result = NewTable("FileId");
            foreach (DataRow u in T("Uploads").Rows)
                if (!(u["DeletedOn"] is DBNull) && (DateTime)u["DeletedOn"] >= since.Date)
                    result.Rows.Add(u["FileId"]);
            return result;
        }

        private static DateTime Since(DateTime? lastRecordDate)
        {
            return lastRecordDate.HasValue ? lastRecordDate.Value.ToLocalTime() : DateTime.MinValue;
        }

        private void Note(string fileId, string note, string addedBy, DateTime? dateAdded = null)
        {
            T("Notes").Rows.Add(fileId, note, addedBy, dateAdded ?? DateTime.Now);
        }

        /// <summary>Where the upload's archive is kept.</summary>
        private string Archive(string fileId)
        {
            return System.IO.Path.Combine(_store.FilesFolder, fileId.Trim() + "._zip");
        }

        private string Now()
        {
            return DateTime.Now.ToString("dd MMM yyyy HH:mm");
        }

        /// <summary>Tells the uploader of a note on their file, when they asked for it.</summary>
        private void MailUploader(DataRow upload, string note)
        {
            DataRow uploader = User((int)upload["UploadedById"]);
            if (upload["SendEmailOnNote"].ToString() == "1" && uploader != null)
                _store.Mail(uploader["Email"].ToString(), "goTransfer: " + upload["FileName"] + upload["FileExt"], note);
        }

        private void AddAccess(string fileId, IEnumerable<int> userIds)
        {
            foreach (int userId in userIds.Distinct().Where(id => !Access(fileId).Any(a => (int)a["UserId"] == id)))
                T("FileAccess").Rows.Add(fileId, userId, DateTime.Now);
        }

        public DataSet GetAllUploads(int userId)
        {
            lock (_store) return Result(Uploads(T("Uploads").Select("UploadedById=" + userId + " AND DeletedOn IS NULL")));
        }

        public DataSet GetNewUploads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel)
        {
            lock (_store)
                return Result(Uploads(T("Uploads").Select("UploadedById=" + userId + " AND DeletedOn IS NULL").Where(u => (DateTime)u["UploadedOn"] >= Since(lastRecordDate))),
                    Deleted(lastRefreshDateForDel));
        }

        public DataSet GetUploadRecordById(string fileId)
        {
            lock (_store) return Result(Uploads(new[] { Upload(fileId) }.Where(u => u != null)));
        }

        public DataSet GetUploadNotes(string fileId)
        {
            lock (_store)
                return Result(Select(T("Notes"), Upload(fileId) == null ? "FALSE" : "FileId='" + fileId.Replace("'", "''") + "'", "Note", "AddedBy", "DateAdded"));
        }

        public DataSet GetAllDownloads(int userId)
        {
            lock (_store) return Result(Downloads(userId, DateTime.MinValue));
        }

        public DataSet GetNewDownloads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel)
        {
            lock (_store) return Result(Downloads(userId, Since(lastRecordDate)), Deleted(lastRefreshDateForDel));
        }

        public DataSet GetFileRecordViaPin(string accessPin)
        {
            lock (_store)
            {
                DataTable result = NewTable(DownloadColumns);
                foreach (DataRow u in T("Uploads").Rows)
                    if (u["AccessPin"].ToString() == accessPin && u["AccessType"].ToString() == "ContactsOrPin" && u["DeletedOn"] is DBNull && u["UploadStatus"].ToString() == "Uploaded")
                        AddDownload(result, u);
                return Result(result);
            }
        }

        public DataSet GetFileAccessUserIDs(string fileId)
        {
            lock (_store)
            {
                DataTable result = NewTable("UserId:int");
                foreach (DataRow a in Access(fileId))
                    result.Rows.Add(a["UserId"]);
                return Result(result);
            }
        }

        public bool CheckFileAvailable(string fileId)
        {
            lock (_store)
            {
                DataRow u = Upload(fileId);
                return u != null && u["UploadStatus"].ToString() == "Uploaded" && System.IO.File.Exists(Archive(fileId));
            }
        }

        public DataSet AddUpload(string fileName, string fileExt, string accessPin, string accessType, string uploadStatus, string uploadedBy, int uploadedById, string[] accessUsers, int[] accessUsersIds, string userNote, long orgSizeBytes)
        {
            lock (_store)
            {
                string fileId = Guid.NewGuid().ToString();
                if (accessPin == "" && accessType == "ContactsOrPin")
                    accessPin = GetNewPin();
                T("Uploads").Rows.Add(fileId, fileName, fileExt, accessPin, accessType, uploadStatus, 0, 0, "", orgSizeBytes, uploadedBy, uploadedById, DateTime.Now, "0", null);
                AddAccess(fileId, accessUsersIds);
                Note(fileId, "Uploaded by " + uploadedBy + " on " + Now(), "System");
                if (!string.IsNullOrEmpty(userNote))
                    Note(fileId, userNote, uploadedBy);
                Save();
                return GetUploadRecordById(fileId);
            }
        }

        public bool UpdateUpload(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage)
        {
            lock (_store)
            {
                DataRow u = Upload(fileId);
                if (u == null)
                    throw new Exception("This file is deleted.");
                u["SizeKB"] = sizeKB;
                u["SizeStr"] = sizeStr;
                u["UploadStatus"] = uploadStatus;
                u["UploadPercentage"] = uploadPercentage;
                if (uploadStatus == "Uploaded")
                    u["UploadedOn"] = DateTime.Now;
                Save();
                return true;
            }
        }

        public bool UpdateUpload2(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds, int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts)
        {
            return UpdateUpload3(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage, accessUsersIds, uploadedById, fileName, fileExt, serverName, serverIP, port, passKey, userNote, sendEmailToContacts, false);
        }

        /// <summary>
        /// The final update. With sendEmailToContacts each contact gets a mail with a goDownload.txt
        /// (server, login and the file) attached.
        /// </summary>
        public bool UpdateUpload3(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds, int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts, bool sendEmailOnNote)
        {
            lock (_store)
            {
                DataRow upload = Upload(fileId);
                if (upload != null)
                    upload["SendEmailOnNote"] = sendEmailOnNote ? "1" : "0";
                UpdateUpload(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage);
                DataRow uploader = User(uploadedById);
                if (!sendEmailToContacts || uploadStatus != "Uploaded")
                    return true;
                foreach (DataRow contact in accessUsersIds.Where(id => id != uploadedById).Select(User).Where(c => c != null))
                {
                    string goDownload = goLib.Classes.Utils.GetEncryptedString(string.Join("|", serverName, serverIP, port, passKey, contact["Username"],
                        goLib.Classes.Utils.GetDecryptedString(contact["HashPass"].ToString()), contact["UserId"], contact["IsAdmin"], fileId));
                    _store.Mail(contact["Email"].ToString(), "New file: " + fileName + fileExt,
                        "Dear " + contact["FirstName"] + " " + contact["Surname"] + "," + Environment.NewLine + Environment.NewLine +
                        (uploader == null ? "" : uploader["Username"]) + " has sent you " + fileName + fileExt + " on " + serverName + "." + Environment.NewLine +
                        (string.IsNullOrEmpty(userNote) ? "" : "Note: " + userNote + Environment.NewLine) +
                        "Save the attached goDownload.txt in goTransfer's data folder, or open goTransfer, to download it.",
                        "goDownload.txt", goDownload);
                }
                return true;
            }
        }

        public bool AddFileAccessNewUsers(string fileId, string[] accessUsers, int[] accessUsersIds, int sharedById, string sharedByName, string serverIP)
        {
            lock (_store)
            {
                if (Upload(fileId) == null)
                    throw new Exception("This file is deleted.");
                AddAccess(fileId, accessUsersIds);
                Note(fileId, "Shared by " + sharedByName + " on " + Now(), "System");
                Save();
                return true;
            }
        }

        public void AddFileAccessUser(string fileId, int userId, string addedByPin)
        {
            lock (_store)
            {
                if (Upload(fileId) == null || Access(fileId).Any(a => (int)a["UserId"] == userId))
                    throw new Exception("This file is already added in list");
                AddAccess(fileId, new[] { userId });
                Save();
            }
        }

        public void AddUploadNote(string fileId, string addedBy, int addedById, DateTime? dateAdded, string note)
        {
            lock (_store)
            {
                DataRow upload = Upload(fileId);
                if (upload == null)
                    throw new Exception("This file is deleted.");
                Note(fileId, note, addedBy, dateAdded);
                if (addedById != (int)upload["UploadedById"])
                    MailUploader(upload, addedBy + " added a note: " + note);
                Save();
            }
        }

        public void AddAutoDownloadNote(string downloadedBy, string fileId)
        {
            lock (_store)
            {
                DataRow upload = Upload(fileId);
                if (upload == null)
                    return;
                string note = "Downloaded by " + downloadedBy + " on " + Now();
                Note(fileId, note, "System");
                MailUploader(upload, note);
                Save();
            }
        }

        public bool DeleteFile(string fileId)
        {
            lock (_store)
            {
                DataRow upload = Upload(fileId);
                if (upload == null)
                    return false;
                upload["DeletedOn"] = DateTime.Now;
                System.IO.File.Delete(Archive(fileId));
                Save();
                return true;
            }
        }

        public string GetNewPin()
        {
            lock (_store)
            {
                Random random = new Random();
                string pin;
                do
                    pin = random.Next(100000, 1000000).ToString();
                while (T("Uploads").Rows.Cast<DataRow>().Any(u => u["AccessPin"].ToString() == pin && u["DeletedOn"] is DBNull));
                return pin;
            }
        }
        #endregion

        #region Server
        public void Dispose()
        {
        }

        public DateTime GetServerDate(DateTime localDate)
        {
            throw new NotSupportedException();
        }

        public string GetServerLocalDateOnly()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        public void SendTestEmail(string toName, string toEmail)
        {
            _store.Mail(toEmail, "goTransfer test mail", "Dear " + toName + "," + Environment.NewLine + "this is a test mail from " + _store.ServerName + ".");
        }

        /// <summary>The licence server cannot be had: every licence check fails.</summary>
        public int GetLicencedUsersNumber()
        {
            throw new Exception("INVALID_LICENCE");
        }

        public string GetGoTServerName()
        {
            return _store.ServerName;
        }
        #endregion
    }
}
