using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calranex.Unity.Connection.ADListSyncher;
using Calranex.Utility;
using IBM.Data.Informix;
using Xunit;

// The pages share static Default instances, the settings database and the logged-in server.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ADListSyncher.Tests
{
    /// <summary>
    /// One settings database, one log and one Connection login for the whole test run, against the
    /// stand-in servers that stubs/ldap/start.sh and stubs/connection-db/start.sh start.
    /// </summary>
    internal static class TestEnvironment
    {
        internal const string Server = "localhost";
        internal const string CxnLogin = "cucadmin";
        internal const string CxnPassword = "cucadmin";
        internal const string Dc = "localhost:3890";
        internal const string DcLogin = "Administrator";
        internal const string DcPassword = "Passw0rd";
        internal const string SalesGroupDn = "cn=Sales,ou=Groups,dc=example,dc=local";
        internal const string PartitionName = "Demo Partition";

        private static bool _started;

        internal static void Start()
        {
            // Each test runs on a thread of its own: the pages' async handlers resume on its message loop.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            if (_started) return;
            _started = true;
            Logger.SuppressPopups = true;
            Logger.StartLogging("ADListSyncherTests");
            // The settings database beside the program, fresh: a silent run started by a test reads it too.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.mdb"));
            Assert.True(SettingsAccessDatabaseFunctions.OpenSettingsDatabase());
            Assert.True(GlobalItems.CurrentConnectionServer.LoginDatabase(Server, CxnLogin, CxnPassword));
            ConnectionListFunctions.AttachToDb(GlobalItems.CurrentConnectionServer.DatabaseFunctions);
        }

        /// <summary>A unique name for data a test makes itself.</summary>
        internal static string Unique(string pPrefix)
        {
            return pPrefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Creates a Connection list through the program's data layer; returns its object id.</summary>
        internal static string CreateList(string pAlias, bool pAllowContacts)
        {
            Start();
            var db = GlobalItems.CurrentConnectionServer.DatabaseFunctions;
            string partitionId = db.GetSingleValueFromQuery("SELECT objectid FROM vw_partition WHERE name=?", true, "", new object[] { PartitionName });
            db.StartNewCommand("csp_distributionlistcreate");
            db.AddCommandParam("pAlias", IfxType.NVarChar, pAlias);
            db.AddCommandParam("pAllowContacts", IfxType.SmallInt, pAllowContacts ? "1" : "0");
            db.AddCommandParam("pAllowForeignMessage", IfxType.SmallInt, "0");
            db.AddCommandParam("pDisplayName", IfxType.VarChar, pAlias);
            db.AddCommandParam("pPartitionObjectID", IfxType.VarChar, partitionId);
            db.AddCommandParam("pIsPublic", IfxType.VarChar, "1");
            string objectId;
            Assert.True(db.ExecuteProc(out objectId).Successful);
            return objectId;
        }

        /// <summary>The aliases of a Connection list's members, nested lists flattened.</summary>
        internal static List<string> Members(string pListObjectId)
        {
            var members = new List<ConnectionUser>();
            ConnectionListFunctions.GetGroupMembers(pListObjectId, true, ref members);
            return members.Select(m => m.Alias.ToLowerInvariant()).OrderBy(a => a).ToList();
        }
    }

    /// <summary>Drives the pages as a user would: private handlers, message boxes, the message loop.</summary>
    internal static class Ui
    {
        /// <summary>Runs the message loop until the condition holds (async handlers resume on it).</summary>
        internal static void Pump(Func<bool> pUntil, int pTimeoutMs = 60000)
        {
            var deadline = DateTime.Now.AddMilliseconds(pTimeoutMs);
            while (!pUntil())
            {
                Assert.True(DateTime.Now < deadline, "timed out waiting for the page");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action, answering every message box it shows with pAnswer; returns their texts.
        /// </summary>
        internal static List<string> Answering(DialogResult pAnswer, Action pAction)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        var field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        texts.Add(field == null ? box.Text : (string)field.GetValue(box));
                        box.DialogResult = pAnswer;
                    }
                };
                timer.Start();
                pAction();
                timer.Stop();
            }
            return texts;
        }

        /// <summary>Calls a (private) method of a page, e.g. a click handler.</summary>
        internal static object Call(object pTarget, string pMethod, params object[] pArgs)
        {
            var method = pTarget.GetType().GetMethod(pMethod, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            Assert.NotNull(method);
            return method.Invoke(pTarget, pArgs);
        }

        /// <summary>Clicks a (private) handler with plain event arguments.</summary>
        internal static object Click(object pTarget, string pHandler)
        {
            return Call(pTarget, pHandler, pTarget, EventArgs.Empty);
        }

        /// <summary>Reads a (private) field of a page, e.g. one of its controls.</summary>
        internal static T Field<T>(object pTarget, string pName)
        {
            var field = pTarget.GetType().GetField(pName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Assert.NotNull(field);
            return (T)field.GetValue(pTarget);
        }
    }
}
