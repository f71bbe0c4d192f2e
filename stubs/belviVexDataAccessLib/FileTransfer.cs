// Stand-in for belviVexDataAccessLib's file transfer, which no registry serves: files move between
// goTransfer and a goTransfer server's folder over one TCP connection on the server's port + 1.
// A request is the pass key, "GET" or "PUT" and the file name; the answer "" means yes, else the error.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace belviVexDataAccessLib.FTClient
{
    public interface IFileTransfer
    {
    }

    public class FileTransferEventArgs : EventArgs
    {
        private readonly double _bytesPerSecond;

        public FileTransferEventArgs(int progressValue, double bytesPerSecond)
        {
            ProgressValue = Math.Max(0, Math.Min(100, progressValue));
            _bytesPerSecond = bytesPerSecond;
        }

        public int ProgressValue { get; private set; }

        public string GetTransferSpeedString()
        {
            if (_bytesPerSecond >= 1024 * 1024) return (_bytesPerSecond / (1024 * 1024)).ToString("0.0") + " MB";
            return (_bytesPerSecond / 1024).ToString("0.0") + " KB";
        }
    }

    public class RenameFileEventArgs : EventArgs
    {
        public bool RenameFile { get; set; }
    }

    public class FileTransferClient : IFileTransfer, IDisposable
    {
        private readonly string _ip;
        private readonly int _port;
        private readonly string _passKey;
        private TcpClient _tcp;
        private volatile bool _cancelled;

        public FileTransferClient(string ip, int port, string passKey)
        {
            _ip = ip;
            _port = port;
            _passKey = passKey;
        }

        public event Action<FileTransferEventArgs> ReportProgress;
        public event EventHandler Disconnected;
        public event Action<FileTransferClient, string> DownloadFailed;
        public event Action<IFileTransfer, string> DownloadCompleted;
        public event EventHandler<RenameFileEventArgs> RenameFile;
        public event Action<FileTransferClient, string> UploadFailed;
        public event Action<IFileTransfer, string> UploadCompleted;

        public bool IsCompleted { get; private set; }

        /// <summary>Fetches remoteFileName into localPath; returns at once when cancelled, throws when it fails.</summary>
        public void Download(string localPath, string remoteFileName, int connections, bool resume)
        {
            string partPath = localPath + ".part";
            try
            {
                NetworkStream stream = Request("GET", remoteFileName);
                long length = new BinaryReader(stream).ReadInt64();
                using (FileStream file = File.Create(partPath))
                    Copy(stream, file, length);
                if (_cancelled) return;
                RenameFileEventArgs rename = new RenameFileEventArgs();
                if (RenameFile != null) RenameFile(this, rename);
                if (rename.RenameFile)
                {
                    File.Delete(localPath);
                    File.Move(partPath, localPath);
                }
                IsCompleted = true;
                if (DownloadCompleted != null) DownloadCompleted(this, localPath);
            }
            catch (Exception ex)
            {
                if (_cancelled) return;
                if (DownloadFailed != null) DownloadFailed(this, ex.Message);
                throw;
            }
            finally
            {
                File.Delete(partPath);
                Close();
            }
        }

        /// <summary>Sends localPath as remoteFileName; returns at once when cancelled, throws when it fails.</summary>
        public void Upload(string localPath, string remoteFileName, int connections, bool resume)
        {
            try
            {
                NetworkStream stream = Request("PUT", remoteFileName);
                using (FileStream file = File.OpenRead(localPath))
                {
                    new BinaryWriter(stream).Write(file.Length);
                    Copy(file, stream, file.Length);
                }
                if (_cancelled) return;
                string error = new BinaryReader(stream).ReadString();
                if (error != "") throw new IOException(error);
                IsCompleted = true;
                if (UploadCompleted != null) UploadCompleted(this, localPath);
            }
            catch (Exception ex)
            {
                if (_cancelled) return;
                if (UploadFailed != null) UploadFailed(this, ex.Message);
                throw;
            }
            finally
            {
                Close();
            }
        }

        public void Cancel()
        {
            _cancelled = true;
            Close();
        }

        public void Dispose()
        {
            Close();
        }

        private NetworkStream Request(string command, string fileName)
        {
            _tcp = new TcpClient(_ip, _port);
            NetworkStream stream = _tcp.GetStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(_passKey);
            writer.Write(command);
            writer.Write(fileName);
            string error = new BinaryReader(stream).ReadString();
            if (error != "") throw new IOException(error);
            return stream;
        }

        private void Copy(Stream from, Stream to, long length)
        {
            byte[] buffer = new byte[64 * 1024];
            long done = 0;
            int lastPercent = -1;
            DateTime started = DateTime.Now;
            while (done < length && !_cancelled)
            {
                int read = from.Read(buffer, 0, (int)Math.Min(buffer.Length, length - done));
                if (read == 0) throw new IOException("The connection was closed");
                to.Write(buffer, 0, read);
                done += read;
                int percent = (int)(done * 100 / length);
                if (percent != lastPercent && ReportProgress != null)
                    ReportProgress(new FileTransferEventArgs(percent, done / Math.Max(0.001, (DateTime.Now - started).TotalSeconds)));
                lastPercent = percent;
            }
        }

        private void Close()
        {
            TcpClient tcp = _tcp;
            _tcp = null;
            if (tcp != null)
            {
                tcp.Close();
                if (Disconnected != null) Disconnected(this, EventArgs.Empty);
            }
        }
    }
}

namespace belviVexDataAccessLib.FTServer
{
    /// <summary>The server side: keeps the files in one folder and serves them on 127.0.0.1:port.</summary>
    public class FileTransferServer
    {
        private readonly TcpListener _listener;
        private readonly string _passKey;
        private readonly string _folder;

        public FileTransferServer(int port, string passKey, string folder)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _passKey = passKey;
            _folder = folder;
            Directory.CreateDirectory(folder);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient tcp = _listener.AcceptTcpClient();
                    new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient tcp)
        {
            using (tcp)
            {
                try
                {
                    NetworkStream stream = tcp.GetStream();
                    BinaryReader reader = new BinaryReader(stream);
                    BinaryWriter writer = new BinaryWriter(stream);
                    string passKey = reader.ReadString(), command = reader.ReadString();
                    string path = Path.Combine(_folder, Path.GetFileName(reader.ReadString()));
                    string error = passKey != _passKey ? "Invalid pass key"
                        : command == "GET" && !File.Exists(path) ? "File not found" : "";
                    writer.Write(error);
                    if (error != "") return;
                    if (command == "GET")
                    {
                        using (FileStream file = File.OpenRead(path))
                        {
                            writer.Write(file.Length);
                            file.CopyTo(stream);
                        }
                    }
                    else
                    {
                        long length = reader.ReadInt64();
                        using (FileStream file = File.Create(path + ".part"))
                        {
                            byte[] buffer = new byte[64 * 1024];
                            for (long done = 0; done < length; )
                            {
                                int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, length - done));
                                if (read == 0) throw new IOException("The connection was closed");
                                file.Write(buffer, 0, read);
                                done += read;
                            }
                        }
                        File.Delete(path);
                        File.Move(path + ".part", path);
                        writer.Write("");
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
