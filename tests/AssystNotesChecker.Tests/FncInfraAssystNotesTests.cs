using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace AssystNotesChecker.Tests
{
    /// <summary>
    /// The AssystNotes identity read from the INI file and the messages posted to the status service, whose two
    /// hosts are answered here by <see cref="StatusService"/> (no call leaves this machine).
    /// </summary>
    public class FncInfraAssystNotesTests
    {
        private const string Guid = "5b0c6a4e-1f2d-4c3b-9a8e-7d6f5e4c3b2a";
        private const string Svc1 = "https://svc1.statusupdates.example/";
        private const string Svc2 = "https://svc2.statusupdates.example/";
        private static readonly string _iniFile;

        static FncInfraAssystNotesTests()
        {
            // The identity is read once per process, so it is set before the first call.
            string appData = Path.Combine(Path.GetTempPath(), "anc-tests-" + System.Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("APPDATA", appData);
            Environment.SetEnvironmentVariable("USERNAME", "ph1234-usr01");
            Environment.SetEnvironmentVariable("COMPUTERNAME", "ph1234-us01");
            Environment.SetEnvironmentVariable("PRG", "ph1234");
            _iniFile = Path.Combine(appData, "Syrafen Health Solutions", "AssystNotes", "AssystNotes.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(_iniFile));
            File.WriteAllText(_iniFile, "[OTHER]\r\nGUID=not-this-one\r\n[CONFIG]\r\nIDName=PH1234\r\nGUID=" + Guid + "\r\n");
            WebRequest.RegisterPrefix(Svc1, StatusService.Instance);
            WebRequest.RegisterPrefix(Svc2, StatusService.Instance);
        }

        public FncInfraAssystNotesTests()
        {
            StatusService.Instance.Reset();
        }

        [Fact]
        public void GetAssystNotesuuid_ReadsTheGuidFromTheUsersIni_OrMinusOneWithoutIt()
        {
            Assert.Equal(Guid, Fnc_InfraAssystNotes.GetAssystNotesuuid());

            File.Move(_iniFile, _iniFile + ".off");
            try
            {
                Assert.Equal("-1", Fnc_InfraAssystNotes.GetAssystNotesuuid());
            }
            finally
            {
                File.Move(_iniFile + ".off", _iniFile);
            }
        }

        [Fact]
        public void SubPostANMessage_PostsTheProjectStatusToTheFirstService()
        {
            Post("ASSYSTNOTESCHECKER", 1, 8);

            Assert.Equal(new[] { Svc1 + "updatedbsvc.asp svc=apps&idx=PH1234&adrs=" + Fnc_InfraAssystNotes.FnSGetMyIp() + "&prj=ASSYSTNOTESCHECKER&acode=1&scode=8&uuid=" + Guid }, StatusService.Instance.Posted);
        }

        [Theory]
        [InlineData("no answer", 2)]   // svc1 does not confirm: the same message goes to svc2
        [InlineData("error", 1)]       // svc1 cannot be reached: the error text stops there
        public void SubPostANMessage_GoesToTheSecondServiceOnlyWhenTheFirstGivesNothing(string svc1Answer, int posts)
        {
            StatusService.Instance.Svc1Answer = svc1Answer == "error" ? null : "busy";

            Post("UPDASSYSTNOTES", 1000, 4);

            Assert.Equal(posts, StatusService.Instance.Posted.Count);
            Assert.EndsWith("&prj=UPDASSYSTNOTES&acode=1000&scode=4&uuid=" + Guid, StatusService.Instance.Posted[posts - 1]);
        }

        [Theory]
        [InlineData("", 1, 1)]
        [InlineData("ASSYSTNOTESCHECKER", 0, 1)]
        [InlineData("ASSYSTNOTESCHECKER", 10000, 1)]
        [InlineData("ASSYSTNOTESCHECKER", 1, 0)]
        public void SubPostANMessage_PostsNothingWithoutProjectOrWithAStateOrStatusOutOfRange(string project, short state, short status)
        {
            Post(project, state, status);

            Assert.Empty(StatusService.Instance.Posted);
        }

        [Fact]
        public void SetAssystNotesRole_PostsTheRoleWithTheMachineIndexOnce()
        {
            Fnc_InfraAssystNotes.SetAssystNotesRole("MAINAPPMSG", "1");

            string idx = "_!0_" + Fnc_InfraAssystNotes.FnSGetMyIp() + "_!1_PH1234-US01_!2_PH1234-USR01_!3_PH1234_!4_";
            Assert.Equal(new[] { Svc1 + "updaterole.asp idx=" + idx + "&role=MAINAPPMSG&rolev=1&uuid=" + Guid }, StatusService.Instance.Posted);
        }

        private static void Post(string project, short state, short status)
        {
            Fnc_InfraAssystNotes.SubPostANMessage(ref project, ref state, ref status);
        }

        /// <summary>
        /// Answers the status service's hosts: records "URL BODY" of each post; svc1 answers
        /// <see cref="Svc1Answer"/> (null: a connection failure), svc2 "update done".
        /// </summary>
        private sealed class StatusService : IWebRequestCreate
        {
            public static readonly StatusService Instance = new StatusService();

            public List<string> Posted { get; } = new List<string>();

            public string Svc1Answer { get; set; }

            public void Reset()
            {
                Posted.Clear();
                Svc1Answer = "update done";
            }

            public WebRequest Create(Uri uri)
            {
                return new Request(uri, this);
            }

            private sealed class Request : WebRequest
            {
                private readonly Uri _uri;
                private readonly StatusService _service;
                private readonly MemoryStream _body = new MemoryStream();

                public Request(Uri uri, StatusService service)
                {
                    _uri = uri;
                    _service = service;
                }

                public override string Method { get; set; }

                public override long ContentLength { get; set; }

                public override string ContentType { get; set; }

                public override ICredentials Credentials { get; set; }

                public override Stream GetRequestStream()
                {
                    return _body;
                }

                public override WebResponse GetResponse()
                {
                    _service.Posted.Add(_uri + " " + Encoding.ASCII.GetString(_body.ToArray()));
                    string answer = _uri.Host.StartsWith("svc1") ? _service.Svc1Answer : "update done";
                    if (answer == null)
                    {
                        throw new WebException("no route to host", WebExceptionStatus.ConnectFailure);
                    }

                    return new Response(answer);
                }
            }

            private sealed class Response : WebResponse
            {
                private readonly string _answer;

                public Response(string answer)
                {
                    _answer = answer;
                }

                public override Stream GetResponseStream()
                {
                    return new MemoryStream(Encoding.ASCII.GetBytes(_answer));
                }

                public override void Close()
                {
                }
            }
        }
    }
}
