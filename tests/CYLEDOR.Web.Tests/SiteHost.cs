/*
 * Starts a private copy of the site and gives tests one way to reach its SOAP services. The
 * constructor walks up to the folder with start.sh, copies the site folder into a temporary
 * folder, runs start.sh with freshly probed ports and polls tokens.aspx until it answers 400. Call
 * builds a SOAP 1.1 message by hand from the operation's reflected signature, adds the Identity
 * header and the x-api-key token, and reads the result and out values back with
 * DataContractSerializer. The helpers above Call add admin credentials, byte[] argument
 * serialization and modZipClass unpacking. xUnit shares one instance across the "Site" collection
 * and disposes it afterwards, which stops the site.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CYLEDOR.Web.Services;
using Model;
using Model.Helper;
using Model.Settings;
using Model.User;
using Mono.Data.Sqlite;
using Xunit;

namespace CYLEDOR.Web.Tests
{
    /// <summary>
    /// A copy of the built site started once a test run with start.sh, on free ports, with its own database and folders;
    /// called the way a caller does: a token, the Identity header and serialized arguments.
    /// </summary>
    public class SiteHost : IDisposable
    {
        /// <summary>
        /// Ends in a slash, so paths such as Site + "web.config" are built by plain concatenation.
        /// </summary>
        public readonly string Site = Path.Combine(Path.GetTempPath(), "cyledor-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly HttpClient Http = new HttpClient();
        /// <summary>
        /// FtpPort and SmsPort are public and fixed for the host's lifetime, while Start picks
        /// fresh FCGI, SMTP and EDIS ports on every run of start.sh.
        /// </summary>
        public readonly int FtpPort = FreePort();
        public readonly int SmsPort = FreePort();
        public readonly string Url;
        private readonly string _Repository;
        /// <summary>
        /// Filled by Run on first use, so the admin asks tokens.aspx for a token once per host.
        /// </summary>
        private string _AdminToken;

        public SiteHost()
        {
            // Starts from the test binaries' folder and climbs one parent at a time; the loop only
            // ends when a folder containing start.sh is found.
            _Repository = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(_Repository, "start.sh"))) _Repository = Path.GetDirectoryName(_Repository.TrimEnd('/'));
            int vHttpPort = FreePort();
            Url = "http://127.0.0.1:" + vHttpPort + "/";
            // The run's database, dbfiles and web.config then live under Site, apart from the
            // repository's site folder.
            Process.Start("cp", "-r " + Path.Combine(_Repository, "site") + " " + Site).WaitForExit();
            Start("", vHttpPort);
            // Polls once a second for up to 120 tries. A bare GET of tokens.aspx answers 400 once
            // the site is up, and Get gives 0 while nothing is listening. If 400 never comes, the
            // constructor returns anyway.
            for (int i = 0; i < 120 && Get("tokens.aspx") != 400; i++) Thread.Sleep(1000);
        }

        public string Setting(string vKey)
        {
            // Takes the value of the first add element with that key anywhere in the copied
            // web.config; First throws if no such key exists.
            return XDocument.Load(Site + "web.config").Descendants("add").First(a => (string)a.Attribute("key") == vKey).Attribute("value").Value;
        }

        /// <summary>
        /// A session token for the login, from tokens.aspx.
        /// </summary>
        public string Token(string vLoginName)
        {
            var oContent = new FormUrlEncodedContent(new[] { new System.Collections.Generic.KeyValuePair<string, string>("userid", EncryptionUtility.Encrypt(vLoginName)) });
            string vAnswer = Http.PostAsync(Url + "tokens.aspx", oContent).Result.Content.ReadAsStringAsync().Result;
            // The answer is JSON such as {"token":"abc"}; splitting on quotes gives "{", "token",
            // ":", "abc", "}", so index 3 is the token, and any field placed before it would shift
            // that index.
            return vAnswer.Split('"')[3];
        }

        public modUsers User(string vLoginName)
        {
            // DBFileDirectory points inside the copied site rather than the repository.
            return new modUsers { LoginName = vLoginName, DBFileDirectory = Site + "dbfiles/", DPID = "12000000" };
        }

        /// <summary>
        /// Calls a service operation; answers its result followed by its out values. A fault throws FaultException of modException.
        /// </summary>
        public object[] Call(Type vService, string vOperation, modUsers vUser, string vToken, params object[] vArguments)
        {
            // Single throws if the service has no contract operation of that name or has more than
            // one overload of it.
            MethodInfo oMethod = vService.GetMethods().Single(m => m.Name == vOperation && m.IsDefined(typeof(OperationContractAttribute)));
            // The SOAP action comes from WCF's own description of the service contract, so it
            // matches what the service dispatches on.
            string vAction = ContractDescription.GetContract(vService).Operations.Find(vOperation).Messages[0].Action;
            Message oRequest = Message.CreateMessage(MessageVersion.Soap11, vAction, new Body(oMethod, vArguments));
            // The header is named Identity, its namespace is the encrypted constant and its value
            // is the user's serialized bytes, so every call carries the whole modUsers.
            oRequest.Headers.Add(MessageHeader.CreateHeader("Identity", EncryptionUtility.Encrypt("CYLEDOR"), Serialization.Server.Serialize(vUser).ZipFileBytes));
            var oHttp = new HttpRequestMessageProperty();
            // A null token leaves the x-api-key header out entirely, which is the missing-token
            // case in SessionTests.
            if (vToken != null) oHttp.Headers["x-api-key"] = vToken;
            oRequest.Properties[HttpRequestMessageProperty.Name] = oHttp;
            // Quotas are raised to int.MaxValue so large DataTables and byte arrays in replies
            // stay under the size limits.
            var oBinding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(5) };
            oBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            // A fresh factory and channel are built for every call, and the factory is closed
            // after the reply has been read.
            IChannelFactory<IRequestChannel> oFactory = oBinding.BuildChannelFactory<IRequestChannel>();
            oFactory.Open();
            IRequestChannel oChannel = oFactory.CreateChannel(new EndpointAddress(Url + "Services/" + vService.Name + ".svc"));
            oChannel.Open();
            Message oReply = oChannel.Request(oRequest);
            if (oReply.IsFault)
            {
                // The fault detail is read as modException and rethrown typed, so tests can match
                // on Detail.Message.
                MessageFault oFault = MessageFault.CreateFault(oReply, int.MaxValue);
                throw new FaultException<modException>(oFault.GetDetail<modException>(), oFault.Reason);
            }
            XmlDictionaryReader oReader = oReply.GetReaderAtBodyContents();
            // Steps into the response wrapper. The result and out values follow as children in the
            // empty namespace, named after the operation with Result appended and after the out
            // parameters, e.g. getDocumentIDResult.
            oReader.ReadStartElement();
            var vValues = new System.Collections.Generic.List<object>();
            // A void operation still gets a null slot, so index 0 is always the return value and
            // out values start at index 1.
            vValues.Add(oMethod.ReturnType == typeof(void) ? null : new DataContractSerializer(oMethod.ReturnType, vOperation + "Result", "").ReadObject(oReader));
            // Out parameters have by-ref types, so GetElementType gives the type to read; they are
            // read in declaration order.
            foreach (ParameterInfo p in oMethod.GetParameters().Where(p => p.IsOut))
                vValues.Add(new DataContractSerializer(p.ParameterType.GetElementType(), p.Name, "").ReadObject(oReader));
            oFactory.Close();
            return vValues.ToArray();
        }

        /// <summary>
        /// Calls an operation as the seeded admin: a byte[] parameter gets its value serialized, a modZipClass answer is read back.
        /// </summary>
        public object[] Run(Type vService, string vOperation, params object[] vArguments)
        {
            ParameterInfo[] vParameters = vService.GetMethod(vOperation).GetParameters().Where(p => !p.IsOut).ToArray();
            // Arguments are matched by position to the non-out parameters only. A non-null
            // argument whose parameter is byte[] is serialized first, so tests pass the object
            // itself.
            object[] vAnswer = Call(vService, vOperation, User("admin"), _AdminToken ?? (_AdminToken = Token("admin")),
                vArguments.Select((a, i) => vParameters[i].ParameterType == typeof(byte[]) && a != null ? Bytes(a) : a).ToArray());
            // A modZipClass result is replaced by the object its bytes deserialize to, usually a
            // DataTable.
            if (vAnswer[0] is modZipClass) vAnswer[0] = Serialization.Server.Deserialize(((modZipClass)vAnswer[0]).ZipFileBytes);
            return vAnswer;
        }

        public object Data(string vOperation, params object[] vArguments)
        {
            // Only the return value is kept; any out values are dropped.
            return Run(typeof(DataOperations), vOperation, vArguments)[0];
        }

        public object Utility(string vOperation, params object[] vArguments)
        {
            return Run(typeof(UtilityService), vOperation, vArguments)[0];
        }

        public DataTable UtilityTable(string vOperation, params object[] vArguments)
        {
            return (DataTable)Utility(vOperation, vArguments);
        }

        public DataTable Table(string vOperation, params object[] vArguments)
        {
            return (DataTable)Data(vOperation, vArguments);
        }

        /// <summary>
        /// The message of the fault that a DataOperations operation answers.
        /// </summary>
        public string Refusal(string vOperation, params object[] vArguments)
        {
            return Refusal(typeof(DataOperations), vOperation, vArguments);
        }

        public string Refusal(Type vService, string vOperation, params object[] vArguments)
        {
            // Fails the test unless the call faults with modException, and then answers the
            // fault's message.
            return Assert.Throws<FaultException<modException>>(() => Run(vService, vOperation, vArguments)).Detail.Message;
        }

        /// <summary>
        /// Opens the account in the branch HO once a run, through the client master.
        /// </summary>
        public void Client(Model.Masters.modClientMaster vClient)
        {
            // Test class constructors call this before every test, so the branch and client saves
            // repeat; Record.Exception swallows any fault from them.
            Record.Exception(() => Data("BranchMasterConfiguration", new Model.Masters.modBranch { CBRANCHCODE = "HO", CBRANCHNAME = "Head Office" }));
            vClient.CBRANCHCODE = "HO";
            Record.Exception(() => Data("ClientMasterConfiguration", vClient));
        }

        public static byte[] Bytes(object vValue)
        {
            // Gives the same zipped bytes that Deserialize reads back and that Call puts in the
            // Identity header.
            return Serialization.Server.Serialize(vValue).ZipFileBytes;
        }

        /// <summary>
        /// Runs SQL on the site's database (made by the first call), for the masters that only imported files fill.
        /// </summary>
        public void Sql(string vSql)
        {
            // Opens a fresh connection for each call. Tests sometimes pass several statements
            // joined by semicolons in one string.
            using (var oConnection = new SqliteConnection("Data Source=" + Site + "App_Data/cyledor.db"))
            {
                oConnection.Open();
                new SqliteCommand(vSql, oConnection).ExecuteNonQuery();
            }
        }

        public int Get(string vPath)
        {
            // A refused connection surfaces from Result as AggregateException and is reported as
            // 0, which the constructor's poll treats as not ready yet.
            try { return (int)Http.GetAsync(Url + vPath).Result.StatusCode; }
            catch (AggregateException) { return 0; }
        }

        public void Dispose()
        {
            // Runs start.sh stop; the port is passed as 0, though Start still probes fresh ports
            // for the other variables.
            Start("stop", 0);
            // Setting KEEP to any value leaves the copied site on disk after the run.
            if (Environment.GetEnvironmentVariable("KEEP") == null) Directory.Delete(Site, true);
        }

        private void Start(string vArgument, int vHttpPort)
        {
            // Standard output is read to the end before waiting, so a full pipe cannot stall the
            // script. Start returns when start.sh exits, not when the site answers.
            var oStart = new ProcessStartInfo("bash", "start.sh " + vArgument) { WorkingDirectory = _Repository, UseShellExecute = false, RedirectStandardOutput = true };
            // start.sh gets the copied site and every port through environment variables.
            oStart.EnvironmentVariables["SITE"] = Site;
            oStart.EnvironmentVariables["HTTP_PORT"] = vHttpPort.ToString();
            oStart.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
            oStart.EnvironmentVariables["FTP_PORT"] = FtpPort.ToString();
            oStart.EnvironmentVariables["SMTP_PORT"] = FreePort().ToString();
            oStart.EnvironmentVariables["SMS_PORT"] = SmsPort.ToString();
            oStart.EnvironmentVariables["EDIS_PORT"] = FreePort().ToString();
            Process oProcess = Process.Start(oStart);
            oProcess.StandardOutput.ReadToEnd();
            oProcess.WaitForExit();
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the OS choose a free port; the listener stops at once, so the
            // port is released again before the site binds it.
            var oListener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            oListener.Start();
            int vPort = ((System.Net.IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();
            return vPort;
        }

        /// <summary>
        /// Writes the request body as one element named after the operation in the empty namespace,
        /// holding each in-parameter as a child named after it. base(true) marks the body as
        /// buffered.
        /// </summary>
        private class Body : BodyWriter
        {
            private readonly MethodInfo _Method;
            private readonly object[] _Arguments;

            public Body(MethodInfo vMethod, object[] vArguments) : base(true)
            {
                _Method = vMethod;
                _Arguments = vArguments;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter vWriter)
            {
                vWriter.WriteStartElement(_Method.Name, "");
                int i = 0;
                // _Arguments is indexed over in-parameters only, the same mapping Run uses. Extra
                // arguments are ignored, as when Call is given null, null for DoWork.
                foreach (ParameterInfo p in _Method.GetParameters().Where(p => !p.IsOut))
                    new DataContractSerializer(p.ParameterType, p.Name, "").WriteObject(vWriter, _Arguments[i++]);
                vWriter.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Every class marked [Collection("Site")] gets the same SiteHost, and xUnit runs the classes
    /// of one collection one after another.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteHost>
    {
    }
}
