// Stand-in for the robot and EDM devices: starts one ReplyServer per "port=replyfile" argument and runs forever.
using System;
using System.Threading;

namespace DeviceSim
{
    public class Program
    {
        public static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                string[] pair = arg.Split(new[] { '=' }, 2);
                new ReplyServer(int.Parse(pair[0]), pair[1]).Start();
                Console.WriteLine("DeviceSim listening on 127.0.0.1:" + pair[0] + " with " + pair[1]);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
