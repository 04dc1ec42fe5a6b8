/*
 * Runs the MES link in MQTT mode (ConnectType 2) against a broker process started for each test on
 * a free port. A subscriber process on every topic records each line it prints into seen. The
 * constructor starts both processes before switching ConnectType; Dispose switches back to 1,
 * stops the program's MQTT service and kills both processes, so the shared TCP link is in place
 * for the next test. TcpLinkTests checks the default TCP mode against App.Mes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace MesWork.Tests
{
    public class MesLinkTests : IDisposable
    {
        private readonly int port = App.FreePort();
        private readonly List<string> seen = new List<string>();
        private Process broker;
        private Process sub;

        public MesLinkTests()
        {
            try
            {
                // If this throws, the processes it already started must be killed here.
                StartBroker();
            }
            catch (Exception)
            {
                // xunit runs no Dispose when the constructor throws.
                Stop(sub);
                Stop(broker);
                throw;
            }
            // Set only after the broker is ready, so a failed start leaves the shared link in TCP
            // mode.
            MesWorkForm.ConnectType = 2;
        }

        public void Dispose()
        {
            MesWorkForm.ConnectType = 1;
            try
            {
                Run(() => (Task)App.Call("DisConnectService"));
            }
            finally
            {
                Stop(sub);
                Stop(broker);
            }
        }

        private static void Stop(Process process)
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
            }
        }

        /// <summary>Waits for one of the program's async methods away from the test's synchronization context.</summary>
        private static void Run(Func<Task> method) => Assert.True(Task.Run(method).Wait(10000));

        /// <summary>
        /// Reads the private static online flag by reflection.
        /// </summary>
        private static bool OnLine => App.Field<bool>(typeof(MesWorkForm), "OnLine_Mqtt");

        private void StartBroker()
        {
            broker = Process.Start(new ProcessStartInfo("mosquitto", "-p " + port) { UseShellExecute = false, RedirectStandardError = true });
            // Any subscriber left from before the broker restart is killed, and seen is cleared so
            // old lines can't satisfy later waits.
            Stop(sub);
            lock (seen) seen.Clear();
            App.Until(() =>
            {
                Thread.Sleep(100);
                // The subscriber is restarted whenever it has exited, which it does while the
                // broker is not yet accepting connections.
                if (sub == null || sub.HasExited)
                {
                    sub = Process.Start(new ProcessStartInfo("mosquitto_sub", "-p " + port + " -v -t #") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                    sub.OutputDataReceived += (s, e) => { lock (seen) seen.Add(e.Data); };
                    sub.BeginOutputReadLine();
                }
                // A probe that comes back as "probe ready" (topic, space, payload with -v) proves
                // both the broker and the subscription are working.
                Publish("probe", "ready");
                lock (seen) return seen.Contains("probe ready");
            });
        }

        /// <summary>
        /// Topic and text go into the argument string unquoted, so neither may contain spaces.
        /// </summary>
        private void Publish(string topic, string text) =>
            Process.Start(new ProcessStartInfo("mosquitto_pub", "-p " + port + " -t " + topic + " -m " + text) { UseShellExecute = false }).WaitForExit();

        /// <summary>
        /// The null check is needed because OutputDataReceived passes null when the stream ends.
        /// </summary>
        private void WaitSeen(string text) => App.Until(() => { lock (seen) return seen.Exists(l => l != null && l.StartsWith(text)); });

        [Fact]
        public void Mqtt_PublishesOnTheMessagesTopic_ReplaysOnRequest_AndStops()
        {
            Run(() => App.Form.StartAsync("127.0.0.1:" + port + ",UT_SUB"));
            App.Until(() => OnLine);

            MesWorkForm.SendMsg("a?b");
            // A message of four '?'-separated parts is expected on the topic in the third part
            // with the fourth part as payload.
            MesWorkForm.SendMsg("a?b?UT/TOPIC?payload-1");
            WaitSeen("UT/TOPIC payload-1");

            // A request on the client's own topic must be answered with a tag message, which shows
            // the program subscribed.
            Publish("UT_SUB", "DT|B_C_DT_WebLoaded");
            WaitSeen("DT_C_B_TAG {\"DeviceCode\":\"OP1000\",\"TagID\":\"71000010\",\"TagValue\":\"T20261214-001\"}");

            Run(() => (Task)App.Call("DisConnectService"));
            App.Until(() => !OnLine);
        }

        [Fact]
        public void Mqtt_ConnectsAndSubscribesAgainAfterTheBrokerRestarts()
        {
            Run(() => App.Form.StartAsync("127.0.0.1:" + port + ",UT_SUB2"));
            App.Until(() => OnLine);
            // The broker is killed and the program must notice it is offline before a new broker
            // starts on the same port.
            broker.Kill();
            broker.WaitForExit();
            App.Until(() => !OnLine);

            StartBroker();
            App.Until(() => OnLine);
            Publish("UT_SUB2", "DT|B_C_DT_WebLoaded");
            // An answered request after the restart shows the program both reconnected and
            // subscribed again.
            WaitSeen("DT_C_B_TAG {\"DeviceCode\":\"OP1010\"");
        }
    }

    public class TcpLinkTests
    {
        [Fact]
        public void Tcp_SendsToThePeer_AndThePeersRequestIsHandled()
        {
            int mark = App.Mes.Mark();
            MesWorkForm.SendMsg("over tcp");
            App.Mes.Wait(mark, "over tcp");
            App.Mes.Send("DT|B_C_DT_WebLoaded");
            App.Mes.Wait(mark, "DT_C_B_TAG?{\"DeviceCode\":\"OP1000\",\"TagID\":\"71000010\"");

            HslCommunication.Enthernet.NetComplexClient client = MesWorkForm.complexClient;
            // Connecting again to the same port under another host name must keep the existing
            // client object.
            App.Call("ClientConnection", "localhost:" + App.Mes.Port + ",X");
            Assert.Same(client, MesWorkForm.complexClient);
        }
    }
}
