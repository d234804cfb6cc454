/*
 * Tests the program's scheduled silent mode in two ways: the argument parser is called directly,
 * and an end-to-end test runs the built executable under mono against a pairing it saves first.
 * The end-to-end test then checks the list members, the log and CSV files the run wrote, and the
 * mail it sent. The mail goes to SmtpSink, a one-session SMTP listener on a free loopback port.
 * That port is saved into the notification settings before the child process starts, and the test
 * waits on the sink's Done event after the process exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Calranex.Unity.Connection.ADListSyncher;
using Calranex.Utility;
using Xunit;

namespace ADListSyncher.Tests
{
    /// <summary>The scheduled (silent) run, as its own process, and its command line.</summary>
    public class SilentRunTests
    {
        public SilentRunTests()
        {
            // The constructor runs for every test, but Start sets up the database and login only
            // on its first call; later calls just ensure the thread's synchronization context.
            TestEnvironment.Start();
        }

        /// <summary>
        /// A server with ScheduleSet yields both parts, a bare server yields an empty set, and an
        /// empty command line returns false with both outputs empty.
        /// </summary>
        [Theory]
        [InlineData("/Silent=[localhost,ScheduleSet=Nightly]", true, "localhost", "Nightly")]
        [InlineData("/Silent=[localhost]", true, "localhost", "")]
        [InlineData("", false, "", "")]
        public void ParseSilentArguments_SetOrWholeServerOrInteractive(string pCommandLine, bool pSilent, string pServer, string pSet)
        {
            string server;
            string set;
            Assert.Equal(pSilent, Program.ParseSilentArguments(pCommandLine, out server, out set));
            Assert.Equal(pServer, server);
            Assert.Equal(pSet, set);
        }

        [Fact]
        public void SilentRun_SyncsTheSet_WritesLogAndCsv_MailsZippedLog_Exits()
        {
            string server = SavedPairingJobTests.Server;
            string set = TestEnvironment.Unique("Silent");
            string alias = TestEnvironment.Unique("silent");
            string id = SavedPairingJobTests.MakePairing(alias, set, MembershipSyncMode.AddAndRemoveMembers, MembershipType.UsersOnly, SavedPairingJobTests.LogonIdRule);
            SettingsAccessDatabaseFunctions.SaveConnectionServerLogin(server, TestEnvironment.CxnLogin, TestEnvironment.CxnPassword);
            string binDir = AppDomain.CurrentDomain.BaseDirectory;
            string logDir = Path.Combine(binDir, "Logs");
            // One second is taken off so a log or CSV stamped within the current second still
            // passes the later >= checks.
            DateTime started = DateTime.Now.AddSeconds(-1);

            using (var smtp = new SmtpSink())
            {
                // Port is read from the live listener and saved before the process starts, so the
                // child mails to this sink; the subject placeholder should come back as the server
                // name, which the Subject assertion checks.
                ExtendedSettingsAccessDatabaseFunctions.SaveEmailNotificationSettings("localhost", "smtpuser", "smtp-secret", smtp.Port,
                    "Sync of %Connection_Server%", "syncher@example.local", "admin@example.local", true, false);
                var output = new StringBuilder();
                // The exe path is quoted so a directory with spaces stays one argument; the switch
                // has the same shape as the first parser case.
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(binDir, "ConnectionADListSyncher.exe") + "\" /Silent=[" + server + ",ScheduleSet=" + set + "]")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = binDir
                };
                // MONO_IOMAP=all lets mono resolve Windows-style paths and differing file-name
                // case.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process run = Process.Start(start))
                {
                    // These handlers run on other threads, so every access to the builder,
                    // including the failure messages below, takes its lock.
                    run.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    run.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    run.BeginOutputReadLine();
                    run.BeginErrorReadLine();
                    // Allows four minutes; on timeout the child is killed and the captured output
                    // goes into the failure message.
                    if (!run.WaitForExit(240000))
                    {
                        run.Kill();
                        lock (output) Assert.Fail("the silent run did not end by itself:\n" + output);
                    }
                    // The untimed wait after a timed one also waits for the redirected output
                    // streams to finish.
                    run.WaitForExit();
                }
                if (!smtp.Done.Wait(10000))
                    lock (output) Assert.Fail("no mail arrived:\n" + output);

                Assert.Equal(SavedPairingJobTests.SalesMembers, TestEnvironment.Members(id));
                // Single requires exactly one main log newer than the start, leaving out the
                // _Summary.log file.
                string log = Directory.GetFiles(logDir, "ConnectionADListSyncher_*.log").Single(f => File.GetLastWriteTime(f) >= started && !f.EndsWith("_Summary.log"));
                Assert.Contains(alias, File.ReadAllText(log));
                // Older or parallel CSV files can match the pattern, so the one mentioning this
                // test's alias is chosen.
                string csv = Directory.GetFiles(logDir, "Results_" + server + "_*.CSV").Where(f => File.GetLastWriteTime(f) >= started)
                    .Select(File.ReadAllText).Single(t => t.Contains(alias));
                Assert.Contains(",AddAndRemoveMembers," + alias + ",\"" + TestEnvironment.SalesGroupDn + "\",0,3,3,3,0,", csv);

                Assert.Equal("smtpuser", smtp.Login);
                Assert.Equal("smtp-secret", smtp.Password);
                Assert.Contains("<syncher@example.local>", smtp.MailFrom);
                Assert.Contains("<admin@example.local>", smtp.RcptTo);
                Assert.Contains("Subject: Sync of " + server, smtp.Data);
                Assert.Contains("ADListSync_Log_" + server + ".ZIP", smtp.Data);
                Assert.Contains("UEsDB", smtp.Data); // a base64 zip starts "PK\x03\x04"
            }
        }

        /// <summary>
        /// An SMTP server on 127.0.0.1 taking one mail: it offers AUTH LOGIN and PLAIN and records
        /// the login, envelope and message.
        /// </summary>
        private sealed class SmtpSink : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reports once Start has run.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Set on QUIT or when the session ends any other way, so the test's wait never depends
            /// on a clean goodbye.
            /// </summary>
            internal readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            /// <summary>
            /// Written by the server thread and read by the test only after Done has been waited
            /// on.
            /// </summary>
            internal string Login, Password, MailFrom, RcptTo, Data;

            internal SmtpSink()
            {
                _listener.Start();
                // A background thread, so a sink that never gets a client does not keep the test
                // process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            internal int Port
            {
                get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
            }

            private static string FromBase64(string pText)
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(pText.Trim()));
            }

            private void Serve()
            {
                try
                {
                    // Only one client is accepted; a second mail would never be read.
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    using (var reader = new StreamReader(stream, Encoding.ASCII))
                    using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        // Sends a 334 continuation with a base64 prompt and returns the client's
                        // raw answer line.
                        Func<string, string> ask = prompt =>
                        {
                            writer.WriteLine("334 " + prompt);
                            return reader.ReadLine();
                        };
                        writer.WriteLine("220 localhost ESMTP");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // At most three parts, so for AUTH words[1] is the mechanism and
                            // words[2] an optional initial response kept whole.
                            string[] words = line.Split(new[] { ' ' }, 3);
                            switch (words[0].ToUpperInvariant())
                            {
                                case "EHLO":
                                    // The dashed lines form one multi-line EHLO reply; advertising
                                    // AUTH leads the client to log in.
                                    writer.WriteLine("250-localhost\r\n250-AUTH LOGIN PLAIN\r\n250 OK");
                                    break;
                                case "AUTH":
                                    if (words[1].Equals("PLAIN", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // A PLAIN payload is authorization id, login and password
                                        // separated by NUL, so indexes 1 and 2 hold the login and
                                        // password; without an initial response the sink asks with
                                        // an empty prompt.
                                        string[] plain = FromBase64(words.Length > 2 ? words[2] : ask("")).Split('\0');
                                        Login = plain[1];
                                        Password = plain[2];
                                    }
                                    else
                                    {
                                        // With LOGIN the user name may come as the initial
                                        // response; the password is always prompted for.
                                        Login = FromBase64(words.Length > 2 ? words[2] : ask("VXNlcm5hbWU6"));
                                        Password = FromBase64(ask("UGFzc3dvcmQ6"));
                                    }
                                    writer.WriteLine("235 2.7.0 Authentication successful");
                                    break;
                                case "MAIL":
                                    MailFrom = line;
                                    writer.WriteLine("250 OK");
                                    break;
                                case "RCPT":
                                    RcptTo = line;
                                    writer.WriteLine("250 OK");
                                    break;
                                case "DATA":
                                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                    var data = new StringBuilder();
                                    // Collects lines until a lone "." or the connection closes.
                                    while ((line = reader.ReadLine()) != null && line != ".")
                                        data.AppendLine(line);
                                    Data = data.ToString();
                                    writer.WriteLine("250 OK");
                                    break;
                                case "QUIT":
                                    writer.WriteLine("221 Bye");
                                    // The return skips the final Set below, so QUIT sets Done
                                    // here.
                                    Done.Set();
                                    return;
                                default:
                                    writer.WriteLine("250 OK");
                                    break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // a broken session shows as the missing values the test asserts on
                }
                // Reached when the client disconnects without QUIT or the session throws.
                Done.Set();
            }

            public void Dispose()
            {
                // Stopping the listener also ends a pending accept with an exception, which the
                // catch absorbs before Done is set.
                _listener.Stop();
            }
        }
    }
}
