// Stand-in for the robot and EDM devices: a TCP server on 127.0.0.1 that answers requests from a TAB-separated reply file.
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace DeviceSim
{
    public class ReplyServer : TcpServer
    {
        private readonly string replyFile;

        public ReplyServer(int port, string replyFile) : base(port)
        {
            this.replyFile = replyFile;
        }

        protected override void Serve(NetworkStream stream)
        {
            byte[] buffer = new byte[4096];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                // Complete lines get "reply\n"; a trailing piece without "\n" is a raw request answered without newline.
                string[] parts = Encoding.UTF8.GetString(buffer, 0, n).Split('\n');
                StringBuilder answer = new StringBuilder();
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    answer.Append(Lookup(parts[i].TrimEnd('\r'))).Append('\n');
                }
                if (parts[parts.Length - 1].Length > 0)
                {
                    answer.Append(Lookup(parts[parts.Length - 1]));
                }
                byte[] data = Encoding.UTF8.GetBytes(answer.ToString());
                stream.Write(data, 0, data.Length);
            }
        }

        // The file is read anew for every request, so edits take effect at once.
        private string Lookup(string request)
        {
            foreach (string line in File.ReadAllLines(replyFile, Encoding.UTF8))
            {
                string[] cols = line.Split(new[] { '\t' }, 2);
                if (cols[0] == request)
                {
                    return cols.Length > 1 ? cols[1] : "";
                }
            }
            return "";
        }
    }
}
