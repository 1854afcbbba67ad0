using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public sealed partial class FtpClient
{
    private string host;

    private int port;

    private string remotePath;

    private string userName;

    private string password;

    private bool connected;

    private string message;

    private string reply;

    private int replyCode;

    private Socket controlSocket;

    private FtpClient.TransferMode transferMode;

    private byte[] buffer = new byte[BlockSize];

    private Encoding encoding = Encoding.GetEncoding(StringTable.ays(1503802770));

    public FtpClient()
    {
        this.host = string.Empty;
        this.remotePath = string.Empty;
        this.userName = string.Empty;
        this.password = string.Empty;
        this.port = 21;
        this.connected = false;
    }

    public FtpClient(string host, string remotePath, string userName, string password, int port, bool passive = false)
    {
        this.host = host;
        this.remotePath = remotePath;
        this.userName = userName;
        this.password = password;
        this.port = port;
        this.Connect();
    }

    private static int BlockSize = 512;

    public string GetHost()
    {
        string result = this.host;
        return result;
    }

    public void SetHost(string value)
    {
        this.host = value;
    }

    public int GetPort()
    {
        int result = this.port;
        return result;
    }

    public void SetPort(int value)
    {
        this.port = value;
    }

    public string GetUser()
    {
        string result = this.userName;
        return result;
    }

    public void SetUser(string value)
    {
        this.userName = value;
    }

    public void SetPassword(string value)
    {
        this.password = value;
    }

    public void SetAccount(string value)
    {
        this.password = value;
    }

    public bool IsConnected()
    {
        bool result = this.connected;
        return result;
    }

    public void Connect()
    {
        this.controlSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        IPEndPoint endPoint = new IPEndPoint(Array.Find(Dns.GetHostAddresses(this.GetHost()), a => a.AddressFamily == AddressFamily.InterNetwork), this.port);
        try
        {
            this.controlSocket.Connect(endPoint);
        }
        catch (Exception)
        {
            throw new IOException(StringTable.ays(1503800961));
        }
        this.ReadReply();
        if (this.replyCode != 220)
        {
            this.Disconnect();
            throw new IOException(this.reply.Substring(4));
        }
        this.SendCommand(StringTable.ays(1503801081) + this.userName);
        if (this.replyCode != 331 && this.replyCode != 230)
        {
            this.CloseSocket();
            throw new IOException(this.reply.Substring(4));
        }
        if (this.replyCode != 230)
        {
            this.SendCommand(StringTable.ays(1503801077) + this.password);
            if (this.replyCode != 230 && this.replyCode != 202)
            {
                this.CloseSocket();
                throw new IOException(this.reply.Substring(4));
            }
        }
        this.connected = true;
        if (!string.IsNullOrEmpty(this.remotePath))
        {
            this.ChangeDirectory(this.remotePath);
        }
    }

    public void Disconnect()
    {
        if (this.controlSocket != null)
        {
            this.SendCommand(StringTable.ays(1503801025));
        }
        this.CloseSocket();
    }

    public void SetTransferMode(FtpClient.TransferMode transType)
    {
        if (transType == FtpClient.TransferMode.BIN)
        {
            this.SendCommand(StringTable.ays(1503801052));
        }
        else
        {
            this.SendCommand(StringTable.ays(1503801129));
        }
        if (this.replyCode != 200)
        {
            throw new IOException(this.reply.Substring(4));
        }
        this.transferMode = transType;
    }

    public FtpClient.TransferMode GetTransferMode()
    {
        FtpClient.TransferMode result = this.transferMode;
        return result;
    }

    public string[] ListDirectory(string mask)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        Socket socket = this.OpenDataSocket();
        this.SendCommand(StringTable.ays(1503801126) + mask);
        if (this.replyCode != 150 && this.replyCode != 125 && this.replyCode != 226)
        {
            throw new IOException(this.reply.Substring(4));
        }
        this.message = string.Empty;
        int num;
        do
        {
            num = socket.Receive(this.buffer, this.buffer.Length, SocketFlags.None);
            this.message += this.encoding.GetString(this.buffer, 0, num);
        }
        while (num > 0);
        string[] result = this.message.Split(new char[]
        {
            '\n'
        });
        socket.Close();
        if (this.replyCode != 226)
        {
            this.ReadReply();
            if (this.replyCode != 226)
            {
                throw new IOException(this.reply.Substring(4));
            }
        }
        return result;
    }

    public long GetFileSize(string fileName)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SendCommand(StringTable.ays(1503801138) + Path.GetFileName(fileName));
        long num = 0L;
        if (this.replyCode == 213)
        {
            num = long.Parse(this.reply.Substring(4));
        }
        else
        {
            throw new IOException(this.reply.Substring(4));
        }
        return num;
    }

    public void DeleteFile(string fileName)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SendCommand(StringTable.ays(1503801102) + fileName);
        if (this.replyCode != 250)
        {
            throw new IOException(this.reply.Substring(4));
        }
    }

    public void RenameFile(string currentFileName, string newFileName)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SendCommand(StringTable.ays(1503801114) + currentFileName);
        if (this.replyCode != 350)
        {
            throw new IOException(this.reply.Substring(4));
        }
        this.SendCommand(StringTable.ays(1503801110) + newFileName);
        if (this.replyCode != 250)
        {
            throw new IOException(this.reply.Substring(4));
        }
    }

    public void DownloadDirectoryListing(string remoteDirectory, string localDirectory)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        string[] array = this.ListDirectory(remoteDirectory);
        foreach (string text in array)
        {
            if (!text.Equals(string.Empty))
            {
                if (text.LastIndexOf(StringTable.ays(1503817911)) > -1)
                {
                    this.DownloadFile(text.Replace(StringTable.ays(1503809730), string.Empty), localDirectory, text.Replace(StringTable.ays(1503809730), string.Empty));
                }
            }
        }
    }

    public void DownloadFile(string currentfilename, string localfilepath, string newfilename)
    {
        if (newfilename.StartsWith(StringTable.ays(1503801186)))
        {
            string[] array = newfilename.Split(new char[]
            {
                ' '
            });
            currentfilename = (newfilename = array[array.Length - 1]);
            if (!this.connected)
            {
                this.Connect();
            }
            this.SetTransferMode(FtpClient.TransferMode.BIN);
            if (newfilename.Equals(string.Empty))
            {
                newfilename = currentfilename;
            }
            newfilename = Path.GetFileName(newfilename);
            if (!File.Exists(newfilename))
            {
                Stream stream = File.Create(newfilename);
                stream.Close();
            }
            FileStream fileStream = new FileStream(localfilepath + StringTable.ays(1503819831) + newfilename, FileMode.Create);
            Socket socket = this.OpenDataSocket();
            this.SendCommand(StringTable.ays(1503801211) + currentfilename);
            if (this.replyCode != 150 && this.replyCode != 125 && this.replyCode != 226 && this.replyCode != 250)
            {
                throw new IOException(this.reply.Substring(4));
            }
            int num = 0;
            int num2;
            do
            {
                num2 = socket.Receive(this.buffer, this.buffer.Length, SocketFlags.None);
                num += num2;
                fileStream.Write(this.buffer, 0, num2);
            }
            while (num2 > 0);
            fileStream.Close();
            if (socket.Connected)
            {
                socket.Close();
            }
            if (this.replyCode != 226 && this.replyCode != 250)
            {
                this.ReadReply();
                if (this.replyCode != 226 && this.replyCode != 250)
                {
                    throw new IOException(this.reply.Substring(4));
                }
            }
        }
    }

    public void SaveFile(string remoteFileName, string localPath, string localFile)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SetTransferMode(FtpClient.TransferMode.BIN);
        if (localFile.Equals(string.Empty))
        {
            localFile = remoteFileName;
        }
        if (!File.Exists(localFile))
        {
            Stream stream = File.Create(localFile);
            stream.Close();
        }
        FileStream fileStream = new FileStream(localPath + StringTable.ays(1503819831) + localFile, FileMode.Create);
        Socket socket = this.OpenDataSocket();
        this.SendCommand(StringTable.ays(1503801211) + remoteFileName);
        if (this.replyCode != 150 && this.replyCode != 125 && this.replyCode != 226 && this.replyCode != 250)
        {
            throw new IOException(this.reply.Substring(4));
        }
        int num;
        do
        {
            num = socket.Receive(this.buffer, this.buffer.Length, SocketFlags.None);
            fileStream.Write(this.buffer, 0, num);
        }
        while (num > 0);
        fileStream.Close();
        if (socket.Connected)
        {
            socket.Close();
        }
        if (this.replyCode != 226 && this.replyCode != 250)
        {
            this.ReadReply();
            if (this.replyCode != 226 && this.replyCode != 250)
            {
                throw new IOException(this.reply.Substring(4));
            }
        }
    }

    public void ResumeDownloadFile(string remoteFileName, string localPath, string localFile, long offset)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SetTransferMode(FtpClient.TransferMode.BIN);
        FileStream fileStream = new FileStream(localPath + StringTable.ays(1503819831) + localFile, FileMode.Append);
        Socket socket = this.OpenDataSocket();
        this.SendCommand(StringTable.ays(1503801207) + offset.ToString());
        this.SendCommand(StringTable.ays(1503801211) + remoteFileName);
        if (this.replyCode != 150 && this.replyCode != 125 && this.replyCode != 226 && this.replyCode != 250)
        {
            throw new IOException(this.reply.Substring(4));
        }
        int num;
        do
        {
            num = socket.Receive(this.buffer, this.buffer.Length, SocketFlags.None);
            fileStream.Write(this.buffer, 0, num);
        }
        while (num > 0);
        fileStream.Close();
        if (socket.Connected)
        {
            socket.Close();
        }
        if (this.replyCode != 226 && this.replyCode != 250)
        {
            this.ReadReply();
            if (this.replyCode != 226 && this.replyCode != 250)
            {
                throw new IOException(this.reply.Substring(4));
            }
        }
    }

    public void DownloadFiles(string localDirectory, string pattern)
    {
        string[] files = Directory.GetFiles(localDirectory, pattern);
        foreach (string fileName in files)
        {
            this.UploadFile(fileName);
        }
    }

    public void UploadFile(string fileName)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SetTransferMode(FtpClient.TransferMode.BIN);
        Socket socket = this.OpenDataSocket();
        this.SendCommand(StringTable.ays(1503801155) + Path.GetFileName(fileName));
        if (this.replyCode != 125 && this.replyCode != 150)
        {
            throw new IOException(this.reply.Substring(4));
        }
        FileStream fileStream = new FileStream(fileName, FileMode.Open);
        int num;
        while ((num = fileStream.Read(this.buffer, 0, this.buffer.Length)) > 0)
        {
            socket.Send(this.buffer, num, SocketFlags.None);
        }
        fileStream.Close();
        if (socket.Connected)
        {
            socket.Close();
        }
        if (this.replyCode != 226 && this.replyCode != 250)
        {
            this.ReadReply();
            if (this.replyCode != 226 && this.replyCode != 250)
            {
                throw new IOException(this.reply.Substring(4));
            }
        }
    }

    public void CreateDirectory(string dirName)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SendCommand(StringTable.ays(1503801183) + dirName);
        if (this.replyCode != 257)
        {
            throw new IOException(this.reply.Substring(4));
        }
    }

    public void RemoveDirectory(string dirName)
    {
        if (!this.connected)
        {
            this.Connect();
        }
        this.SendCommand(StringTable.ays(1503801258) + dirName);
        if (this.replyCode != 250)
        {
            throw new IOException(this.reply.Substring(4));
        }
    }

    public void ChangeDirectory(string joinDir)
    {
        if (!joinDir.Equals(StringTable.ays(1503817911)) && !joinDir.Equals(string.Empty))
        {
            if (!this.connected)
            {
                this.Connect();
            }
            this.SendCommand(StringTable.ays(1503801253) + joinDir);
            if (this.replyCode != 250)
            {
                throw new IOException(this.reply.Substring(4));
            }
            this.remotePath = joinDir;
        }
    }

    private void ReadReply()
    {
        this.message = string.Empty;
        this.reply = this.ReadResponseLine();
        this.replyCode = int.Parse(this.reply.Substring(0, 3));
    }

    private Socket OpenDataSocket()
    {
        this.SendCommand(StringTable.ays(1503801264));
        if (this.replyCode != 227)
        {
            throw new IOException(this.reply.Substring(4));
        }
        int num = this.reply.IndexOf('(');
        int num2 = this.reply.IndexOf(')');
        string text = this.reply.Substring(num + 1, num2 - num - 1);
        int[] array = new int[6];
        int length = text.Length;
        int num3 = 0;
        string text2 = string.Empty;
        for (int i = 0; i < length; i++)
        {
            char c = char.Parse(text.Substring(i, 1));
            if (char.IsDigit(c))
            {
                text2 += c.ToString();
            }
            else if (c != ',')
            {
                throw new IOException(StringTable.ays(1503801227) + this.reply);
            }
            if (c == ',' || i + 1 == length)
            {
                try
                {
                    array[num3++] = int.Parse(text2);
                    text2 = string.Empty;
                }
                catch (Exception)
                {
                    throw new IOException(StringTable.ays(1503801227) + this.reply);
                }
            }
            if (num3 > 6)
            {
                break;
            }
        }
        string str = array[0].ToString() + StringTable.ays(1503817911) + array[1] + StringTable.ays(1503817911) + array[2] + StringTable.ays(1503817911) + array[3];
        int dataPort = (array[4] << 8) + array[5];
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(str), dataPort);
        try
        {
            socket.Connect(remoteEP);
        }
        catch (Exception)
        {
            throw new IOException(StringTable.ays(1503801323));
        }
        return socket;
    }

    private void CloseSocket()
    {
        if (this.controlSocket != null)
        {
            this.controlSocket.Close();
            this.controlSocket = null;
        }
        this.connected = false;
    }

    private string ReadResponseLine()
    {
        int count;
        while ((count = this.controlSocket.Receive(this.buffer, this.buffer.Length, SocketFlags.None)) > 0)
        {
            this.message += this.encoding.GetString(this.buffer, 0, count);
            if (count < this.buffer.Length)
            {
                break;
            }
        }
        string[] array = this.message.Split(new char[]
        {
            '\n'
        });
        if (this.message.Length > 2)
        {
            this.message = array[array.Length - 2];
        }
        else
        {
            this.message = array[0];
        }
        string result;
        if (!this.message.Substring(3, 1).Equals(StringTable.ays(1503818329)))
        {
            result = this.ReadResponseLine();
        }
        else
        {
            result = this.message;
        }
        return result;
    }

    private void SendCommand(string cmd)
    {
        byte[] bytes = this.encoding.GetBytes((cmd + StringTable.ays(1503817065)).ToCharArray());
        this.controlSocket.Send(bytes, bytes.Length, SocketFlags.None);
        this.ReadReply();
    }
}
