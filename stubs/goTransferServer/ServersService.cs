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

        /// <summary>A new table of these columns; "Name:int" is an int column, the others text.</summary>
        private static DataTable NewTable(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column.Split(':')[0], column.EndsWith(":int") ? typeof(int) : typeof(string));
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
        public DataSet GetAllUploads(int userId) { throw new NotSupportedException(); }
        public DataSet GetNewUploads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel) { throw new NotSupportedException(); }
        public DataSet GetUploadRecordById(string fileId) { throw new NotSupportedException(); }
        public DataSet GetUploadNotes(string fileId) { throw new NotSupportedException(); }
        public DataSet GetAllDownloads(int userId) { throw new NotSupportedException(); }
        public DataSet GetNewDownloads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel) { throw new NotSupportedException(); }
        public DataSet GetFileRecordViaPin(string accessPin) { throw new NotSupportedException(); }
        public DataSet GetFileAccessUserIDs(string fileId) { throw new NotSupportedException(); }
        public bool CheckFileAvailable(string fileId) { throw new NotSupportedException(); }
        public DataSet AddUpload(string fileName, string fileExt, string accessPin, string accessType, string uploadStatus, string uploadedBy, int uploadedById, string[] accessUsers, int[] accessUsersIds, string userNote, long orgSizeBytes) { throw new NotSupportedException(); }
        public bool UpdateUpload(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage) { throw new NotSupportedException(); }
        public bool UpdateUpload2(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds, int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts) { throw new NotSupportedException(); }
        public bool UpdateUpload3(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds, int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts, bool sendEmailOnNote) { throw new NotSupportedException(); }
        public bool AddFileAccessNewUsers(string fileId, string[] accessUsers, int[] accessUsersIds, int sharedById, string sharedByName, string serverIP) { throw new NotSupportedException(); }
        public void AddFileAccessUser(string fileId, int userId, string addedByPin) { throw new NotSupportedException(); }
        public void AddUploadNote(string fileId, string addedBy, int addedById, DateTime? dateAdded, string note) { throw new NotSupportedException(); }
        public void AddAutoDownloadNote(string downloadedBy, string fileId) { throw new NotSupportedException(); }
        public bool DeleteFile(string fileId) { throw new NotSupportedException(); }
        public string GetNewPin() { throw new NotSupportedException(); }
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
