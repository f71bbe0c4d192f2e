/*
 * Wraps a remote data-access object so the desktop client can sign users in, manage titles,
 * companies, groups and users, and track uploads, downloads, notes and file access on one server.
 * The constructor opens a client connection and binds the IServers proxy. Each public method other
 * than Dispose then clears the error text and forwards one call through that proxy. Its catch
 * first rebuilds the proxy and repeats the call once when the message mentions
 * ObjectNotFoundException. Otherwise it reports a licence or refused-connection message to
 * Common.SetServerStatusToOffline with ServerIP, or just records the text. Results come back as
 * defaults on failure, so the error text, reset at the start of each wrapper, is the only failure
 * signal.
 */
using System;
using System.Data;
using System.Linq;

namespace DALTENIA.DAC
{
    /// <summary>
    /// Client-side wrapper around the remote Servers object. Every public method clears
    /// ErrorMessage, calls the proxy, and catches every exception itself. On failure it returns a
    /// default value (false, 0, "", an empty DataSet, or the local clock) and leaves the reason in
    /// ErrorMessage. Callers must read ErrorMessage to tell a failure from a genuine false or empty
    /// result.
    /// </summary>
    class Servers : IDisposable
    {
        /// <summary>
        /// This is the connection to the remote server. Dispose releases it, and the Disconnected
        /// handler is attached to it.
        /// </summary>
        belviVexDataAccessLib.Client.DataAccessClientCore client;

        /// <summary>
        /// This proxy is rebuilt by CreateServerObjectProxy whenever a call fails with
        /// ObjectNotFoundException. The client connection is kept across rebuilds.
        /// </summary>
        IServers iServer;

        /// <summary>
        /// This counts the rebuilds of the call in progress, so that a call is repeated only once.
        /// </summary>
        int proxyRebuilds;
        
        /// <summary>
        /// This is the lookup key for Common.TblServers and Common.SetServerStatusToOffline. It is
        /// not exposed outside this class.
        /// </summary>
        private string ServerIP { get; set; }
        /// <summary>
        /// This is set only after the proxy has been created successfully, so a failed constructor
        /// leaves it at 0. It is internal, so other classes in the assembly can read or replace it
        /// without going through the constructor.
        /// </summary>
        internal int Port { get; set; }
        /// <summary>
        /// This follows the same rule as Port. It stays null when the constructor threw before
        /// reaching the assignments, because string fields start as null.
        /// </summary>
        internal string PassKey { get; set; }

        /// <summary>
        /// This is read only by GetAllUsersFullInfo, to switch to the guest-restricted query.
        /// </summary>
        internal bool IsGuestUser; 

        /// <summary>
        /// This must match the server's exception message exactly, because it is compared with ==,
        /// not Contains.
        /// </summary>
        readonly string InvalidLicence_Msg = "INVALID_LICENCE";

        /// <summary>
        /// This is the backing field for ErrorMessage, and only this class writes it. Each wrapper
        /// sets it to "" on entry, then to an exception message or a rewritten message in its
        /// catch.
        /// </summary>
        private string error ="";
        /// <summary>
        /// There is one shared field for all calls on this instance, so it reflects only the most
        /// recent call. It is empty after a call that succeeded.
        /// </summary>
        public string ErrorMessage
        {
            // There is no setter, so a caller cannot clear the text itself. The next wrapper call
            // clears it as its first step.
            get { return error; }
        }
        
        /// <summary>
        /// Construction never throws. If the client or proxy cannot be created, the reason is left
        /// in ErrorMessage and the object is still returned, so callers should test ErrorMessage
        /// right after constructing.
        /// </summary>
        public Servers(string ip, int port, string passKey)
        {
            error = "";
            try
            {
                // If this throws, client and iServer both stay null and no handler is attached.
                // Every later wrapper call then fails with a null-reference message that matches
                // none of the special checks, so it only lands in ErrorMessage and never reaches
                // Common.
                client = new belviVexDataAccessLib.Client.DataAccessClientCore(ip, port, passKey, true);
                // The handler only shows a message. It neither marks the server offline nor
                // rebuilds the proxy.
                client.Disconnected += new Action<belviVexDataAccessLib.Client.DataAccessClientCore>(client_Disconnected);
                // The proxy is created before the fields below are set, so a failure here skips
                // them.
                CreateServerObjectProxy();
                // These are assigned only after the proxy has been created. A failed constructor
                // therefore leaves ServerIP, Port and PassKey at their defaults.
                ServerIP = ip;
                Port = port;
                PassKey = passKey;
            }
            catch (Exception ex)
            {
                // Only the message is kept, and the exception object is dropped. Unlike the
                // wrappers, this catch never calls Common.SetServerStatusToOffline, so a refused
                // connection during construction does not mark the server offline.
                error = ex.Message;
            }
        }

        /// <summary>
        /// This is attached in the constructor. The argument is the client that raised the event,
        /// and the handler ignores it.
        /// </summary>
        void client_Disconnected(belviVexDataAccessLib.Client.DataAccessClientCore obj)
        {
            // MessageBox.Show is modal, so the thread that raised Disconnected waits here until
            // the user closes the box. The handler changes no state. iServer is left as it is, and
            // the next wrapper call surfaces its own failure.
            System.Windows.Forms.MessageBox.Show("client disconnected");
        }

        /// <summary>
        /// This binds iServer to the remote object by name. Every method calls it again when the
        /// old proxy reports ObjectNotFoundException.
        /// </summary>
        private void CreateServerObjectProxy()
        {
            // Any exception from the client propagates out of this method. The constructor's catch
            // receives it on first creation, and a wrapper's inner catch receives it on a rebuild.
            iServer = this.client.CreateServerObjectProxy<IServers>("DALTENIADac.Servers");
        }

        /// <summary>
        /// Sign-in succeeds only when the server returns exactly one row. Zero or several rows
        /// return false with ErrorMessage left empty, which is how a wrong username or password
        /// looks to the caller.
        /// </summary>
        public bool AuthUser(string username, string pass, out string userRole, out int userId, out bool isGuest, out bool isLicencedSystem)
        {
            error = "";
            // Out parameters must be assigned on every path before a return, so all four get their
            // failure values up front. An exception later leaves them at these values, unless the
            // retry path overwrites them.
            userRole = "";
            userId = 0;
            isGuest = false;
            // This stays true unless the licence or refused-connection branch is hit. That lets
            // callers tell "server unusable" apart from "bad credentials".
            isLicencedSystem = true;
            try
            {
                // Both credentials go to the server in one call. The check happens there, and this
                // method only interprets the rows that come back.
                DataSet ds = iServer.AuthUser(username, pass);
                    // A null DataSet returns false without touching ErrorMessage, which looks the
                    // same as a wrong password.
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count == 1)
                        {
                            // If any of these columns is missing or not numeric, the exception is
                            // caught below and sign-in fails with its message in ErrorMessage.
                            userId = int.Parse(ds.Tables[0].Rows[0]["UserId"].ToString());
                            // IsAdmin is read through ToString, so a DBNull value gives "" and the
                            // user becomes USER instead of raising an error.
                            string isAdmin = ds.Tables[0].Rows[0]["IsAdmin"].ToString();
                            // UserTypeId goes through int.Parse. A DBNull value gives "", so
                            // FormatException is thrown and caught below. In that case userId has
                            // already been set from the row, yet the method returns false.
                            int userTypeId = int.Parse(ds.Tables[0].Rows[0]["UserTypeId"].ToString());
                            // IsAdmin is compared as text. Only the exact string "1" gives ADMIN,
                            // and any other value, including "True", gives USER.
                            if (isAdmin == "1") userRole = "ADMIN";
                            else userRole = "USER";

                            // A UserTypeId of 2 marks a guest. Every other type id leaves isGuest
                            // false.
                            if (userTypeId == 2) isGuest = true;

                            // This is the only path that returns true. Here userRole, userId and
                            // isGuest carry the row's values, and isLicencedSystem keeps its
                            // preset true.
                            return true;
                        }
                        else return false;
                    }
                    else
                        return false;
                
            }
            catch (Exception ex)
            {
                // Each method handles a failure in the same order. First, an
                // ObjectNotFoundException in the message rebuilds the proxy and repeats the same
                // call once from the top. Otherwise, a licence or refused-connection failure marks
                // this server offline. Anything else is only recorded in ErrorMessage.
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    // The test read proxyRebuilds as 0 and left it at 1. If the repeated call hits
                    // ObjectNotFoundException again, its own test reads 1 and fails. That call
                    // then falls through to the offline or generic branch instead of rebuilding a
                    // second time.
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeated call clears error and runs its own catch, so its result and
                        // its ErrorMessage are what the caller sees. The inner catch below mostly
                        // sees failures from CreateServerObjectProxy itself.
                        return AuthUser(username, pass, out userRole, out userId, out isGuest, out isLicencedSystem);
                    }
                    catch (Exception ex1)
                    {
                        // This is reached when CreateServerObjectProxy throws, so the repeated
                        // call never ran. The out values keep the failure defaults set at the top
                        // of this call.
                        error = ex1.Message;
                        return false;
                    }
                    finally { proxyRebuilds = 0; }
                }

                // The invalid-licence case is an exact match on the whole message. The
                // refused-connection case is a substring match on the socket error text. A message
                // worded differently falls through to the generic branch and does not mark the
                // server offline.
                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    // A message of exactly INVALID_LICENCE lands here. INVALID_LICENCE followed by
                    // a trailing space would not, and would take the generic branch with
                    // isLicencedSystem still true.
                    isLicencedSystem = false;                                     
                    // ServerIP is the key Common uses to find this server's entry when flagging it
                    // offline.
                    Common.SetServerStatusToOffline(ServerIP);
                    // The raw message is kept after the offline mark, so a caller can compare
                    // ErrorMessage with the same licence text to tell the two offline causes
                    // apart.
                    error = ex.Message;
                    return false;
                }
                else
                {
                    // Any other exception ends here without touching the server's status. That
                    // includes a FormatException from a bad UserId or UserTypeId column.
                    error = ex.Message;
                    return false;
                }

            }
        }


         /// <summary>
         /// This does the same checks as AuthUser, but the server also sets the new password in the
         /// same call. The out values are filled from the row it returns.
         /// </summary>
         public bool AuthUser_And_UpdatePswd(string username,string pass,string newPassword,out string userRole, out int userId, out bool isGuest,
             out bool isLicencedSystem)
        {
            error = "";
            userRole = "";
            userId = 0;
            isGuest = false;
            // This is preset to true, as in AuthUser. Only the licence or refused-connection
            // branch below sets it to false.
            isLicencedSystem = true; 
            try
            {
                // Username, current password and new password travel together in one request. This
                // wrapper only counts the rows that come back and cannot tell from them whether
                // the new password was stored.
                DataSet ds = iServer.AuthUser_And_UpdatePswd(username,pass,newPassword);                
                    if (ds.Tables[0].Rows.Count == 1)
                    {
                        // Row parsing matches AuthUser. UserId and UserTypeId must parse as
                        // integers, or the catch below records the FormatException message.
                        userId = int.Parse(ds.Tables[0].Rows[0]["UserId"].ToString());
                        string isAdmin = ds.Tables[0].Rows[0]["IsAdmin"].ToString();
                        int userTypeId = int.Parse(ds.Tables[0].Rows[0]["UserTypeId"].ToString());
                        // An IsAdmin value of "1" gives ADMIN. Anything else, such as "0", "True"
                        // or "", gives USER.
                        if (isAdmin == "1") userRole = "ADMIN";
                        else userRole = "USER";

                        // For example, UserTypeId 2 sets isGuest, while 1 or 3 leaves it false.
                        if (userTypeId == 2) isGuest = true;

                        return true;
                    }
                    else return false;
                
            }
            catch (Exception ex)
            {
                // The && short-circuits, so proxyRebuilds is incremented only when the message
                // names ObjectNotFoundException. Other failures leave the counter untouched.
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The out arguments are passed straight through. Whatever the repeated
                        // call assigns, success values or its own failure defaults, is what this
                        // call's caller receives.
                        return AuthUser_And_UpdatePswd(username, pass, newPassword, out userRole, out userId, out isGuest, out isLicencedSystem);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        // The proxy was not rebuilt, so the next call on this instance meets the
                        // same stale proxy and may take this retry path again.
                        return false;
                    }
                    finally { proxyRebuilds = 0; }
                }

                // The checks run in the same order as in AuthUser. The licence test is an exact
                // comparison, and the refused-connection test is a substring search.
                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    isLicencedSystem = false;
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return false;
                }
                else
                {
                    // The generic branch leaves isLicencedSystem true. A false return with that
                    // flag still true therefore means a credential or data problem, not an
                    // unusable server.
                    error = ex.Message;
                    return false;
                }

            }
        }

        /// <summary>
        /// Like the other list methods, this returns the server's DataSet unchanged on success and
        /// an empty DataSet on failure.
        /// </summary>
        public DataSet GetAllUserTypes()
        {
            // Like the other DataSet readers, this hands the proxy's result straight back from
            // inside the try. A null from the server is passed on as null, not replaced by an
            // empty DataSet.
            error = "";                       
            try
            {
                DataSet ds = iServer.GetAllUserTypes();                 
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeated call returns either the server's DataSet or its own empty
                        // DataSet with its own ErrorMessage. This frame adds nothing to either.
                        return GetAllUserTypes();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        // An empty DataSet has no tables. Callers must check ErrorMessage or
                        // Tables.Count before reading Tables[0].
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                // The raw message is still recorded after the offline mark. The empty DataSet,
                // together with ErrorMessage, tells the caller why no data came back.
                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;                    
                    return new DataSet();
                }

            }
        }

        /// <summary>
        /// This reads the title list in one call with no arguments. Titles are changed through
        /// AddTitle, UpdateTitle and DeleteTitle below, which pass text or ids to the server
        /// unchanged.
        /// </summary>
        public DataSet GetAllTitles()
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetAllTitles();
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The recursion is bounded. The repeated call sees proxyRebuilds at 1, so
                        // one GetAllTitles makes at most two remote calls and one rebuild.
                        return GetAllTitles();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    // Marking the server offline does not disable this instance. Nothing in this
                    // class checks that status, so the next wrapper call still goes to the same
                    // proxy.
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }

            }
        }

        /// <summary>
        /// Every failure path creates a fresh empty DataSet, not a shared one, so a caller may fill
        /// or change what it gets back.
        /// </summary>
        public DataSet GetAllCompanies()
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetAllCompanies();
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // If the first proxy was stale, this call runs against the new proxy just
                        // created. The rebuilt proxy then stays in iServer for all later calls on
                        // this instance.
                        return GetAllCompanies();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    // ServerIP is the address given to the constructor. If construction failed
                    // part-way, it is still null here and that null is what Common receives.
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }

            }
        }

        /// <summary>
        /// This fetches every group with no user filter. GetAllGroupsAndGuestAddPermission is the
        /// variant that takes a user id.
        /// </summary>
        public DataSet GetAllGroups()
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetAllGroups();
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // If CreateServerObjectProxy itself throws, the inner catch records that
                        // message and the original ObjectNotFoundException text is lost.
                        return GetAllGroups();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    // The offline mark comes before the error text is stored, so if
                    // SetServerStatusToOffline throws, that exception leaves this method uncaught
                    // and error keeps "".
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }
            }
        }

        /// <summary>
        /// This is a separate remote call from GetAllGroups. The wrapper adds only the shared error
        /// handling.
        /// </summary>
        public DataSet GetAllGuestsGroups()
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetAllGuestsGroups();
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The finally after this call resets proxyRebuilds to 0 whether the repeat
                        // succeeded or not, so the next wrapper call may rebuild again.
                        return GetAllGuestsGroups();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }
            }
        }


        /// <summary>
        /// userId is passed through as-is. The server decides which groups and guest-add
        /// permissions it returns for that user.
        /// </summary>
        public DataSet GetAllGroupsAndGuestAddPermission(int userId)
        {
            error = "";
            try
            {
                // userId is an int with no range check, so 0 or a negative value is sent to the
                // server as it is.
                DataSet ds = iServer.GetAllGroupsAndGuestAddPermission(userId);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The same userId is passed on the retry, so the repeated request is
                        // identical to the one that failed.
                        return GetAllGroupsAndGuestAddPermission(userId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }
            }
        }

        public DataSet GetAllUsersFullInfo()
        {
            error = "";
            try
            {
                // IsGuestUser is set from outside this class. Guests get only the staff they have
                // access to, not the full user list.
                if (IsGuestUser)
                {
                    int guestId = 0;

                    // The guest's user id is read from the shared server table, matching on this
                    // server's IP. Only the first matching row is used. If no row matches, guestId
                    // stays 0 and that 0 is sent to the server.
                    DataRow[] rows = Common.TblServers.Select("ServerIP='" + ServerIP + "'");
                    foreach (DataRow row in rows)
                    {
                        // int.Parse throws when UserId is DBNull or not numeric. The
                        // FormatException is caught below as a generic failure, and no remote call
                        // is made.
                        guestId = int.Parse(row["UserId"].ToString());
                        break;
                    }

                    // This branch sends the id read from Common.TblServers, not an id from the
                    // caller. IsGuestUser must be set before the call for this branch to run.
                    DataSet ds = iServer.GetGuestsAccessStaffFullInfo(guestId);
                    return ds;
                }
                else
                {
                    // The non-guest branch asks for the full user list and passes no id.
                    DataSet ds = iServer.GetAllUsersFullInfo();
                    return ds;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The retried call reads IsGuestUser again, so it takes the same branch
                        // unless the flag changed in between.
                        return GetAllUsersFullInfo();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                // A refused connection here marks the server offline on both branches, whether
                // IsGuestUser chose the guest query or the full list.
                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }
            }
        }

        /// <summary>
        /// This fetches the user-name list in one call with no arguments, under the same retry and
        /// offline rules as the other readers.
        /// </summary>
        public DataSet GetAllUsers_Usernames()
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetAllUsers_Usernames();
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The result of the repeat is returned as it is. A second
                        // ObjectNotFoundException inside it reaches the generic branch, so
                        // ErrorMessage then holds that text.
                        return GetAllUsers_Usernames();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }

            }
        }

        /// <summary>
        /// userId is forwarded unchanged, and the group ids come back as a DataSet.
        /// GetDistinctUsersForGroupIds below takes group ids as one string instead.
        /// </summary>
        public DataSet GetUserGroupsIds(int userId)
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetUserGroupsIds(userId);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetUserGroupsIds(userId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }


            }
        }

        /// <summary>
        /// groupIds is a single string passed unchanged. This wrapper does not split, check or
        /// quote it, so its format is whatever the server accepts.
        /// </summary>
        public DataSet GetDistinctUsersForGroupIds(string groupIds)
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetDistinctUsersForGroupIds(groupIds);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetDistinctUsersForGroupIds(groupIds);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }
            }
        }


        /// <summary>
        /// The guest id comes from the caller here. The guest branch of GetAllUsersFullInfo reads
        /// the id from Common.TblServers instead.
        /// </summary>
        public DataSet GetGuestAccessStaff(int guestId)
        {
            error = "";
            try
            {
                DataSet ds = iServer.GetGuestAccessStaff(guestId);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // guestId is passed again unchanged on the repeat.
                        return GetGuestAccessStaff(guestId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }

            }
        }

        /// <summary>
        /// A void wrapper returns nothing on failure. ErrorMessage is "" afterwards only when the
        /// first call or its single repeat went through.
        /// </summary>
        public void AddTitle(string title)
        {
            error = "";                       
            try
            {
                iServer.AddTitle(title);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // Its return value is void, so nothing is passed back. The return after
                        // the finally only stops this catch from reaching the branches below.
                        AddTitle(title);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    // This return keeps the offline and generic branches below from overwriting
                    // whatever ErrorMessage the retried call left behind.
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                   
                }
                else
                {
                    // The generic branch stores the server's text unchanged. There is no special
                    // rewriting for titles as there is for users.
                    error = ex.Message;                    
                }

            }
        }

        /// <summary>
        /// titleId and title go to the server unchanged. There is no check here that the id exists
        /// or that the text is not empty.
        /// </summary>
        public void UpdateTitle(int titleId, string title)
        {
            error = "";
            try
            {
                iServer.UpdateTitle(titleId, title);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat sends the same id and text again.
                        UpdateTitle(titleId, title);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                   
                }
                else
                {
                    error = ex.Message;                    
                }

            }
        }

        /// <summary>
        /// This deletes by id only. The server's outcome is visible only through the absence or
        /// presence of an exception.
        /// </summary>
        public void DeleteTitle(int titleId)
        {
            error = "";            
            try
            {
                iServer.DeleteTitle(titleId);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // If this repeat fails again with ObjectNotFoundException, its catch takes
                        // the generic branch and ErrorMessage ends up holding that text.
                        DeleteTitle(titleId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// The company name is passed as it is. Duplicate or empty names are left for the server to
        /// accept or reject by throwing.
        /// </summary>
        public void AddCompany(string company)
        {
            error = "";
            try
            {
                iServer.AddCompany(company);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The finally after this call resets the counter shared by every method on
                        // this instance, so a later AddCompany starts with a fresh single retry.
                        AddCompany(company);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// companyId and company are forwarded unchanged, in the same order as UpdateTitle's
        /// arguments.
        /// </summary>
        public void UpdateCompany(int companyId, string company)
        {
            error = "";
            try
            {
                iServer.UpdateCompany(companyId, company);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        UpdateCompany(companyId, company);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// This deletes by id. A server-side refusal only shows as an exception message in
        /// ErrorMessage, because there is no return value.
        /// </summary>
        public void DeleteCompany(int companyId)
        {
            error = "";
            try
            {
                iServer.DeleteCompany(companyId);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        DeleteCompany(companyId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// The group name is sent unchanged. Like the other void wrappers, the outcome is visible
        /// only through ErrorMessage.
        /// </summary>
        public void AddGroup(string groupName)
        {
            error = "";
            try
            {
                iServer.AddGroup(groupName);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        AddGroup(groupName);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// groupId and groupName are forwarded together. Nothing here checks that the id came from
        /// GetAllGroups.
        /// </summary>
        public void UpdateGroup(int groupId, string groupName)
        {
            error = "";
            try
            {
                iServer.UpdateGroup(groupId, groupName);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        UpdateGroup(groupId, groupName);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// This deletes by id. The failure handling is the same as DeleteTitle and DeleteCompany.
        /// </summary>
        public void DeleteGroup(int groupId)
        {
            error = "";
            try
            {
                iServer.DeleteGroup(groupId);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        DeleteGroup(groupId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// This returns false both when the server refuses the user and when the call fails. Only
        /// ErrorMessage tells the two apart.
        /// </summary>
        public bool AddUser(DataSet dsUserInfo)
        {
            error = "";
            // ok starts false and is set only by the proxy's return value. Every catch path that
            // does not return early therefore reaches the final return with false.
            bool ok = false;
            try
            {
                // dsUserInfo is sent as it is. Its tables and columns are whatever the server
                // expects, and they are not checked here.
                ok = iServer.AddUser(dsUserInfo);
                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat's bool is returned directly, so this frame skips the message
                        // rewriting below. The repeated call does its own rewriting.
                        return AddUser(dsUserInfo);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        // ok is still false here, because the first proxy call threw before
                        // assigning it.
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }
                
                // Order matters here. A message containing both the refused-connection text and
                // USERNAME_ALREADY_EXIST is handled by this branch, so it marks the server offline
                // and stays raw.
                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                   
                }
                else if (ex.Message.Contains("USERNAME_ALREADY_EXIST"))
                {
                    string msg = ex.Message;
                    // The text after the first '#' is taken as the user name. For example,
                    // "USERNAME_ALREADY_EXIST#user1" gives "user1". Without a '#', IndexOf is -1,
                    // Substring(0) returns the whole message, and that whole message ends up
                    // inside the brackets.
                    string userName = msg.Substring(msg.IndexOf("#") + 1);
                    // The name is embedded without trimming. For example,
                    // "USERNAME_ALREADY_EXIST#bob " keeps the trailing space inside the brackets.
                    error = "Username [" + userName + "] Already Exist Please Choose another Username";                    
                }
                else
                {
                    error = ex.Message;
                }

            }
            return ok;
        }

        /// <summary>
        /// This returns the new user's id, or 0 on any failure. A failure also leaves the reason in
        /// ErrorMessage.
        /// </summary>
        public int AddUser_UserIdRtn(DataSet dsUserInfo)
        {
            error = "";
            int newUserId = 0;
            try
            {
                // On success the server's id is returned unchanged, and 0 remains the failure
                // value.
                newUserId = iServer.AddUser_UserIdRtn(dsUserInfo);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat also applies its own limit, offline and duplicate-name
                        // handling, so its rewritten message is what the caller sees.
                        return AddUser_UserIdRtn(dsUserInfo);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        // newUserId is still 0 here.
                        return newUserId;
                    }
                    finally { proxyRebuilds = 0; }
                }


                // This is tested before the offline check so a licence user-limit reply gets its
                // own message instead of the raw server text.
                if (ex.Message.Contains("LICENCED_USERSNUM_LIMIT_REACHED"))
                {
                    string msg = ex.Message;
                    // The server appends the limit after a '#'. For example,
                    // "LICENCED_USERSNUM_LIMIT_REACHED#25" gives maxUsrs = "25". Without a '#',
                    // IndexOf returns -1 and the whole message is used.
                    string maxUsrs = msg.Substring(msg.IndexOf("#") + 1);
                    // The rewritten text replaces the server's. A caller looking for
                    // LICENCED_USERSNUM_LIMIT_REACHED in ErrorMessage will not find it.
                    error = "Maximum number of users allowed with current licence agreement is " + maxUsrs + ". Please change licence agreement from server to add more users.";
                }
                else if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    // This is tested second, so a message containing the limit marker never marks
                    // the server offline, even if it also contains the refusal text.
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else if (ex.Message.Contains("USERNAME_ALREADY_EXIST"))
                {
                    string msg = ex.Message;
                    string userName = msg.Substring(msg.IndexOf("#") + 1);
                    // The wording matches AddUser's, so both methods produce the same message for
                    // a duplicate name.
                    error = "Username [" + userName + "] Already Exist Please Choose another Username";
                }
                else
                {
                    error = ex.Message;
                }

            }
            return newUserId;
        }
        
        /// <summary>
        /// This returns false on failure. A server reply carrying INVALID_RECORD_MAY_ENTER is
        /// turned into a message naming the user.
        /// </summary>
        public bool UpdateUser(DataSet dsUserInfo)
        {
            error = "";
            bool ok = false;
            try
            {
                // ok takes the server's bool. False with an empty ErrorMessage means the server
                // answered and declined.
                ok = iServer.UpdateUser(dsUserInfo);
               
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeated call's result, including its INVALID_RECORD_MAY_ENTER
                        // rewriting, is returned unchanged.
                        return UpdateUser(dsUserInfo);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    
                }
                else if (ex.Message.Contains("INVALID_RECORD_MAY_ENTER"))
                {
                    string msg = ex.Message;
                    // Same '#' split as in AddUser. "INVALID_RECORD_MAY_ENTER#user1" yields
                    // "user1".
                    string userName = msg.Substring(msg.IndexOf("#") + 1);
                    // Note the spaces inside the brackets, which AddUser's message does not have.
                    // "INVALID_RECORD_MAY_ENTER#user1" becomes "You have Invalid User [ user1 ]".
                    error = "You have Invalid User [ " + userName + " ]. Please contact your Administrator.";
                }
                else
                {
                    error = ex.Message;
                }

            }
            return ok;
        }

        /// <summary>
        /// All arguments go to the server unchanged. The server uses them to send the login
        /// details.
        /// </summary>
        public bool ResendLoginDetails(string serverIP,int port,string passKey,string firstName,string surName, string email, string userName,string pass, int userId,
            string isAdmin,int senderId)
        {
            error = "";
            bool ok = false;
            try
            {
                // serverIP, port and passKey are parameters of this call, not the ServerIP, Port
                // and PassKey stored on this instance. The stored ServerIP is still the one
                // reported offline if this fails.
                ok = iServer.ResendLoginDetails(serverIP,port,passKey,firstName,surName,email,userName,pass,userId,isAdmin,senderId);

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // All eleven arguments are passed again in the same order, including the
                        // password.
                        return ResendLoginDetails(serverIP, port, passKey, firstName, surName, email, userName, pass, 
                        userId,isAdmin,senderId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;

                }
                else if (ex.Message.Contains("INVALID_RECORD_MAY_ENTER"))
                {
                    string msg = ex.Message;
                    // This uses a separate local name because userName is already a parameter of
                    // this method.
                    string userName1 = msg.Substring(msg.IndexOf("#") + 1);
                    // This produces the same message format as UpdateUser, with spaces inside the
                    // brackets.
                    error = "You have Invalid User [ " + userName1 + " ]. Please contact your Administrator.";
                }
                else
                {
                    error = ex.Message;
                }

            }
            return ok;
        }

        /// <summary>
        /// This returns the server's bool. False with an empty ErrorMessage means the server
        /// declined, and false with text means the call failed.
        /// </summary>
        public bool DeleteUser(int userId)
        {
            error = "";
            bool ok = false;
            try
            {
                ok = iServer.DeleteUser(userId);
                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeated DeleteUser sends the same id. Its result and ErrorMessage
                        // are what the caller sees.
                        return DeleteUser(userId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                   
                }
                else
                {
                    error = ex.Message;
                    
                }

            }
            return ok;
        }

        /// <summary>
        /// The level number comes from the server. 0 is also what any failure returns.
        /// </summary>
        public int VerifySuperUser(string username, string password)
        {
            error = "";
            int userLvl = 0; 
            try
            {
                // Both credentials go to the server, and the level it returns is passed back
                // without mapping.
                userLvl = iServer.VerifySuperUser(username,password);                
                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // On the retry path, a failure of the repeat still yields 0 from the
                        // repeat's own local.
                        return VerifySuperUser(username, password);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return userLvl;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
            return userLvl;
        }

        /// <summary>
        /// This returns "" on failure, so an empty PIN should be treated as an error.
        /// </summary>
        public string GetNewPin()
        {
            error = "";
            string newPin = "";
            try
            {
                // The PIN text is produced by the server. This wrapper checks neither its length
                // nor its format.
                newPin = iServer.GetNewPin();                
                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat returns its own newPin, which is either the server's PIN or
                        // "".
                        return GetNewPin();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                        return newPin;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;                    
                }

            }

            return newPin;
        }


        public DataSet GetAllUploads(int userId)
        {
            error = "";
            try
            {
                // userId is forwarded unchanged. The upload rows come back exactly as the server
                // built them.
                DataSet ds = iServer.GetAllUploads( userId);
                return ds;

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The same userId is sent again after the proxy rebuild.
                        return GetAllUploads(userId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message; ;                        
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message; ;                    
                    return new DataSet();
                }
                else
                {
                    error = ex.Message; ;                    
                    return new DataSet();
                }

            }
           
        }

        /// <summary>
        /// lastRecordDate may be null, and both markers are passed through unchanged. The server
        /// decides what counts as new since these markers.
        /// </summary>
        public DataSet GetNewUploads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel)
        {
            error = "";
            try
            {
                // A null lastRecordDate is sent as null, not replaced with a default date.
                // lastRefreshDateForDel is a string and is not parsed here.
                DataSet ds = iServer.GetNewUploads(userId, lastRecordDate, lastRefreshDateForDel);
                return ds;

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat passes the same markers, so it asks for the same range as the
                        // call that failed.
                        return GetNewUploads(userId, lastRecordDate, lastRefreshDateForDel);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message; ;                        
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message; ;                    
                    return new DataSet();
                }
                else
                {
                    error = ex.Message; ;                    
                    return new DataSet();
                }

            }

        }

        public DataSet GetAllDownloads(int userId)
        {
            error = "";
            try
            {
                // This is the download counterpart of GetAllUploads, taking the same single
                // userId.
                DataSet ds = iServer.GetAllDownloads(userId);
                return ds;

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetAllDownloads(userId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message; ;                        
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message; ;                    
                    return new DataSet();
                }
                else
                {
                    error = ex.Message; ;                    
                    return new DataSet();
                }

            }

        }

        public DataSet GetNewDownloads(int userId, DateTime? lastRecordDate, string lastRefreshDateForDel)
        {
            error = "";
            try
            {
                // This mirrors GetNewUploads argument for argument: the same userId, nullable date
                // and string marker.
                DataSet ds = iServer.GetNewDownloads(userId, lastRecordDate, lastRefreshDateForDel);
                return ds;

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetNewDownloads(userId, lastRecordDate, lastRefreshDateForDel);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message; ;                        
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message; ;                    
                    return new DataSet();
                }
                else
                {
                    error = ex.Message; ;                    
                    return new DataSet();
                }

            }

        }
        
        public DataSet GetFileRecordViaPin(string accessPin)
        {
            error = "";
            try
            {
                // accessPin is passed unchanged. An unknown PIN is whatever the server returns for
                // it, or an exception that lands in ErrorMessage.
                DataSet ds = iServer.GetFileRecordViaPin(accessPin);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetFileRecordViaPin(accessPin);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;                    
                    return new DataSet();
                }

            }
        }

        public DataSet GetFileAccessUserIDs(string fileId)
        {
            error = "";
            try
            {
                // fileId is a string here, as in every file method of this class.
                DataSet ds = iServer.GetFileAccessUserIDs(fileId);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetFileAccessUserIDs(fileId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;                    
                    return new DataSet();
                }

            }
        }

        /// <summary>
        /// false means either that the file is unavailable or that the call failed. Check
        /// ErrorMessage to distinguish.
        /// </summary>
        public bool CheckFileAvailable(string fileId)
        {
            error = "";            
            try
            {
                // The proxy's bool is returned straight from inside the try, so there is no local
                // default. Each catch path returns false explicitly.
                return iServer.CheckFileAvailable(fileId);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeated check returns the server's answer or false, and its own
                        // ErrorMessage tells the two apart.
                        return CheckFileAvailable(fileId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                        return false;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                   
                    return false;
                }
                else
                {
                    error = ex.Message;                    
                    return false;
                }

            }
        }

        /// <summary>
        /// The access user names and ids arrays are passed as given. This method does not check
        /// that their lengths match.
        /// </summary>
        public DataSet AddUpload(string fileName, string fileExt, string accessPin, string accessType, string uploadStatus, string uploadedBy, int uploadedById,
            string[] accessUsers, int[] accessUsersIds, string userNote,long orgSizeBytes)
        {
            error = "";            
            try
            {
                // All eleven values go to the server in one call. The returned DataSet is handed
                // back exactly as the server built it.
                DataSet ds = iServer.AddUpload(fileName, fileExt, accessPin, accessType, uploadStatus, uploadedBy, uploadedById, accessUsers, accessUsersIds, userNote, orgSizeBytes);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // Every argument, including both access arrays, is sent again unchanged on
                        // the repeat.
                        return AddUpload(fileName, fileExt, accessPin, accessType, uploadStatus, uploadedBy, uploadedById, accessUsers, accessUsersIds, userNote, orgSizeBytes);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        // This path returns at once. The two branches below instead fall through
                        // to the shared return after the catch.
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;                    
                }

            }
            // Reached only after a handled failure. Success returns from inside the try, so an
            // empty DataSet here always means the upload record was not added.
            return new DataSet();            
        }
        
        /// <summary>
        /// This is the short overload. It forwards only size, status and percentage to the remote
        /// UpdateUpload.
        /// </summary>
        public bool UpdateUpload(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage)
        {
            error = "";
            bool ok = false;
            try
            {
                // sizeKB and sizeStr are sent together. This wrapper does not check that they
                // describe the same size.
                ok = iServer.UpdateUpload(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage);
               
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // Calling with five arguments selects this same overload again, not one of
                        // the longer ones.
                        return UpdateUpload(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;                    
                }

            }
            return ok; 
        }
        /// <summary>
        /// This overload calls the remote UpdateUpload2. A retry re-enters this same overload, so
        /// the 15-argument form is kept.
        /// </summary>
        public bool UpdateUpload(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds,
            int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts)
        {
            error = "";
            bool ok = false;
            try
            {
                // The fifteen arguments map one to one onto UpdateUpload2, in the same order.
                // serverIP here is the caller's value, not the stored ServerIP.
                ok = iServer.UpdateUpload2 (fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage, accessUsersIds,
             uploadedById,  fileName,  fileExt,  serverName,  serverIP,  port,  passKey, userNote, sendEmailToContacts);

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // Passing all fifteen arguments makes overload resolution pick this method
                        // again rather than the sixteen-argument form.
                        return UpdateUpload(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage, accessUsersIds,
                             uploadedById, fileName, fileExt, serverName, serverIP, port, passKey, userNote, sendEmailToContacts);

                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
            return ok;
        }
        /// <summary>
        /// This overload adds sendEmailOnNote and calls the remote UpdateUpload3. A retry re-enters
        /// this same overload.
        /// </summary>
        public bool UpdateUpload(string fileId, int sizeKB, string sizeStr, string uploadStatus, int uploadPercentage, int[] accessUsersIds,
            int uploadedById, string fileName, string fileExt, string serverName, string serverIP, int port, string passKey, string userNote, bool sendEmailToContacts
             , bool sendEmailOnNote)
        {
            error = "";
            bool ok = false;
            try
            {
                // This sends sixteen arguments: the fifteen of UpdateUpload2, with sendEmailOnNote
                // added last.
                ok = iServer.UpdateUpload3(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage, accessUsersIds,
             uploadedById, fileName, fileExt, serverName, serverIP, port, passKey, userNote, sendEmailToContacts, sendEmailOnNote);

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The sixteen-argument repeat re-enters this overload, so the retry still
                        // calls UpdateUpload3.
                        return UpdateUpload(fileId, sizeKB, sizeStr, uploadStatus, uploadPercentage, accessUsersIds,
                             uploadedById, fileName, fileExt, serverName, serverIP, port, passKey, userNote, sendEmailToContacts, sendEmailOnNote);

                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
            return ok;
        }

        public DataSet GetUploadRecordById(string fileId)
        {
            error = "";   
            try
            {
                // fileId is forwarded unchanged, and the server's DataSet is returned as it is.
                DataSet ds = iServer.GetUploadRecordById(fileId);
                return ds;
                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetUploadRecordById(fileId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();    
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();   
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();    
                }

            }
        }

        public DataSet GetUploadNotes(string fileId)
        {
            error = "";
            try
            {
                // The notes come back as the server's DataSet. AddUploadNote and
                // AddAutoDownloadNote below are the two writers.
                DataSet ds = iServer.GetUploadNotes(fileId);
                return ds;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        return GetUploadNotes(fileId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return new DataSet();
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    return new DataSet();
                }
                else
                {
                    error = ex.Message;
                    return new DataSet();
                }

            }

        }

        public void AddUploadNote(string fileId, string addedBy, int addedById, string note)
        {
            error = "";
            try
            {
                // The fourth argument of the remote call is always passed as null from this
                // wrapper.
                iServer.AddUploadNote(fileId, addedBy, addedById,null, note);                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The retry calls this four-argument wrapper, not the remote method, so
                        // the null argument is inserted again on the repeat.
                        AddUploadNote(fileId, addedBy, addedById, note);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }


        }

        public void AddAutoDownloadNote(string downloadedBy, string fileId)
        {
            error = "";
            try
            {
                // The name comes before fileId here, which is the reverse of AddUploadNote, and
                // the server receives them in that order.
                iServer.AddAutoDownloadNote(downloadedBy, fileId);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat keeps the same argument order as the first call.
                        AddAutoDownloadNote(downloadedBy, fileId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }


        }

        /// <summary>
        /// On the retry path, the result of the repeated call is returned directly. Its
        /// ErrorMessage is preserved by the early return.
        /// </summary>
        public bool AddFileAccessNewUsers(string fileId, string[] accessUsers, int[] accessUsersIds, int sharedById,
                                                        string sharedByName, string serverIP)
        {
            error = "";
            bool ok = false;
            try
            {
                // accessUsers and accessUsersIds are forwarded as given. sharedById, sharedByName
                // and serverIP are passed alongside them unchanged.
                ok = iServer.AddFileAccessNewUsers (fileId, accessUsers,  accessUsersIds, sharedById,
                                                         sharedByName, serverIP);               
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // ok takes the repeated call's result, which already reflects that call's
                        // own error handling and ErrorMessage.
                        ok = AddFileAccessNewUsers(fileId, accessUsers, accessUsersIds, sharedById, sharedByName, serverIP);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        // This is reached only when CreateServerObjectProxy throws, because the
                        // repeated call catches its own exceptions.
                        ok = false;
                    }
                    finally { proxyRebuilds = 0; }
                    return ok;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                    ok = false;
                }
                else
                {
                    error = ex.Message;
                    ok = false;
                }

            }
            return ok;
        }
        
        /// <summary>
        /// This has no return value, so a failure is visible only through ErrorMessage.
        /// </summary>
        public void AddFileAccessUser(string fileId,int userId,string addedByPin)
        {
            error = "";
            try
            {
                // addedByPin travels with the file id and user id, and this wrapper does not check
                // the PIN.
                iServer.AddFileAccessUser(fileId, userId,addedByPin);                
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat sends the same three values again.
                        AddFileAccessUser(fileId, userId, addedByPin);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
        }

        /// <summary>
        /// This returns false on failure or when the server reports the file was not deleted.
        /// </summary>
        public bool DeleteFile(string fileId)
        {
            error = "";
            bool ok = false;
            try
            {
                // ok takes the server's answer, so false with an empty ErrorMessage means the
                // server reported that the file was not deleted.
                ok = iServer.DeleteFile(fileId);             
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat's bool is returned directly.
                        return DeleteFile (fileId);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return ok;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;                    
                }

            }
            return ok;
        }

        public DateTime GetServerDate(DateTime localDate)
        {
            error = "";
            // This is preset to the local clock, so on any failure the caller gets local time,
            // which looks like a valid server date. Check ErrorMessage before trusting it.
            DateTime sDT = DateTime.Now;
            try
            {
                // localDate is sent to the server. The server's DateTime replaces the preset local
                // value only when the call returns normally.
                sDT = iServer.GetServerDate(localDate);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat passes the same localDate, not a fresh DateTime.Now, so the
                        // server sees the original local time.
                        return GetServerDate(localDate);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                        // sDT still holds the DateTime.Now taken when this call started.
                        return sDT;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;                    
                }

            }
            return sDT;
        }

        /// <summary>
        /// This returns "" on failure. The date text is formatted by the server.
        /// </summary>
        public string GetServerLocalDateOnly()
        {
            error = "";
            string sDT = "";
            try
            {
                // The text is passed back unchanged, and this wrapper does not parse it.
                sDT = iServer.GetServerLocalDateOnly();
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeat returns its own string, either the server's text or "".
                        return GetServerLocalDateOnly();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                       
                        return sDT;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                   
                }
                else
                {
                    error = ex.Message;                   
                }

            }
            return sDT;
        }

        public void SendTestEmail(string toName, string toEmail)
        {
            error = "";            
            DateTime sDT = DateTime.Now;
            try
            {
                // toName and toEmail go to the server, which does the sending. A failure reaches
                // the caller only if the server throws, and then only through ErrorMessage.
                iServer.SendTestEmail(toName, toEmail);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {                        
                        CreateServerObjectProxy();
                        // The repeat sends the same name and address again.
                        SendTestEmail(toName, toEmail);
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;                        
                    }
                    finally { proxyRebuilds = 0; }
                    return;
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;                    
                }
                else
                {
                    error = ex.Message;                   
                }

            }
        }

        /// <summary>
        /// This returns "" on failure.
        /// </summary>
        public string GetGoTServerName()
        {
            error = "";
            string serverName = "";
            try
            {
                // The name is passed back unchanged, and "" stays the failure value.
                serverName = iServer.GetGoTServerName();
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("ObjectNotFoundException") && proxyRebuilds++ == 0)
                {
                    try
                    {
                        CreateServerObjectProxy();
                        // The repeated call's name, or its "" on failure, is returned directly.
                        return GetGoTServerName();
                    }
                    catch (Exception ex1)
                    {
                        error = ex1.Message;
                        return serverName;
                    }
                    finally { proxyRebuilds = 0; }
                }

                if (ex.Message == InvalidLicence_Msg || ex.Message.Contains("No connection could be made because the target machine actively refused"))
                {
                    Common.SetServerStatusToOffline(ServerIP);
                    error = ex.Message;
                }
                else
                {
                    error = ex.Message;
                }

            }
            return serverName;
        }
        
        /// <summary>
        /// Only the client is disposed. The proxy depends on it and is not used afterwards.
        /// </summary>
        public void Dispose()
        {
            // client can be null when the constructor failed before it was assigned.
            if (client != null)
                client.Dispose();
        }
        
    }
}
