// Part of the goTransfer server stand-in: its store, a DataSet saved as store.xml in the data
// folder, the folder of uploaded archives, and the outbox where each e-mail is written as a file.
using System;
using System.Data;
using System.IO;

namespace goTransferServer
{
    class Store
    {
        public readonly DataSet Data = new DataSet("goTransferServer");
        public readonly string FilesFolder;
        public readonly string OutboxFolder;
        public readonly string ServerName;
        private readonly string _file;

        public Store(string folder, string serverName, string adminUsername, string adminPassword, string adminEmail)
        {
            _file = Path.Combine(folder, "store.xml");
            FilesFolder = Path.Combine(folder, "files");
            OutboxFolder = Path.Combine(folder, "outbox");
            Directory.CreateDirectory(OutboxFolder);
            ServerName = serverName;

            Table("UserTypes", "UserTypeId++", "UserType");
            Table("Titles", "TitleId++", "Title");
            Table("Companies", "CompanyId++", "CompanyName");
            Table("Groups", "GroupId++", "GroupName", "GuestGroup");
            Table("Users", "UserId++", "UserTypeId:int", "TitleId:int", "FirstName", "Surname", "CompanyId:int", "Email", "Username", "HashPass", "IsAdmin", "CanAddGuest", "AddedById:int");
            Table("GroupMembers", "GroupId:int", "UserId:int");
            Table("GuestAccess", "GuestId:int", "StaffId:int");
            Table("Uploads", "FileId", "FileName", "FileExt", "AccessPin", "AccessType", "UploadStatus", "UploadPercentage:int", "SizeKB:int", "SizeStr", "OrgSizeBytes:long",
                "UploadedBy", "UploadedById:int", "UploadedOn:date", "SendEmailOnNote", "DeletedOn:date");
            Table("FileAccess", "FileId", "UserId:int", "AddedOn:date");
            Table("Notes", "FileId", "Note", "AddedBy", "DateAdded:date");

            if (File.Exists(_file))
            {
                Data.ReadXml(_file);
                return;
            }
            this["UserTypes"].Rows.Add(null, "Staff");
            this["UserTypes"].Rows.Add(null, "Guest");
            this["Groups"].Rows.Add(null, "Guests", "1");
            this["Titles"].Rows.Add(null, "Mr");
            this["Companies"].Rows.Add(null, serverName);
            this["Users"].Rows.Add(null, 1, 1, "Admin", "", 1, adminEmail, adminUsername, goLib.Classes.Utils.GetEncryptedString(adminPassword), "1", "1", 0);
            Save();
        }

        public DataTable this[string table]
        {
            get { return Data.Tables[table]; }
        }

        /// <summary>
        /// Columns are text unless named "Name:int", "Name:long" or "Name:date"; "Name++" is an int that numbers new rows.
        /// </summary>
        private void Table(string name, params string[] columns)
        {
            DataTable table = Data.Tables.Add(name);
            foreach (string column in columns)
            {
                DataColumn c = table.Columns.Add(column.Split(':')[0].TrimEnd('+'), ColumnType(column));
                if (column.EndsWith("++"))
                {
                    c.AutoIncrement = true;
                    c.AutoIncrementSeed = 1;
                    c.Unique = true;
                }
            }
        }

        public static Type ColumnType(string column)
        {
            return column.EndsWith(":int") || column.EndsWith("++") ? typeof(int) : column.EndsWith(":long") ? typeof(long)
                : column.EndsWith(":date") ? typeof(DateTime) : typeof(string);
        }

        public void Save()
        {
            Data.WriteXml(_file + ".new");
            File.Delete(_file);
            File.Move(_file + ".new", _file);
        }

        /// <summary>
        /// Writes an e-mail into the outbox; an attachment is written beside it under its own name.
        /// </summary>
        public void Mail(string to, string subject, string body, string attachmentName = null, string attachment = null)
        {
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string text = "To: " + to + Environment.NewLine + "Subject: " + subject + Environment.NewLine;
            if (attachmentName != null)
            {
                File.WriteAllText(Path.Combine(OutboxFolder, name + "-" + attachmentName), attachment);
                text += "Attachment: " + name + "-" + attachmentName + Environment.NewLine;
            }
            File.WriteAllText(Path.Combine(OutboxFolder, name + ".txt"), text + Environment.NewLine + body + Environment.NewLine);
        }
    }
}
