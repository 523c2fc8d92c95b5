/*
 * Checks helpers of the shared library: login-type parsing, reason messages, directory names, URL
 * helpers, an observable collection with bulk add, progress-reporting streams and the string and
 * file logs. Each test builds its own objects. The file-log test uses a nested FileLog subclass
 * whose path gets a fresh Guid once per run, and it deletes that file after reading it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Bratenix.Chaos.BLL.Common.Enums;
using Bratenix.Chaos.Common;
using Bratenix.Chaos.Common.Collections;
using Bratenix.Chaos.Common.Globalization;
using Bratenix.Chaos.Common.Log;
using Bratenix.Chaos.Common.Result;
using Xunit;

namespace Chaosfunc.Tests.Library
{
    public class ChaosCommonTests
    {
        [Theory]
        [InlineData("PW2", true, LoginType.pw2)]
        [InlineData("PW2", false, LoginType.pw1)]
        [InlineData("okänd", true, LoginType.pw1)]
        public void LoginTypeParser_ParsesPw2AndDefaultsToPw1(string text, bool ignoreCase, LoginType expected)
        {
            // "PW2" maps to pw2 only when case is ignored; a case-sensitive mismatch or unknown
            // text falls back to pw1, and toString then parse returns the same type.
            var parser = new LoginTypeParser();
            var type = parser.parse(text, ignoreCase);
            Assert.Equal(expected, type);
            Assert.Equal(type, parser.parse(parser.toString(type)));
        }

        [Fact]
        public void ResultReasonMessages_ExistForEveryReasonInBothLanguages()
        {
            // Besides one spot check, every ResultReason must have non-empty text in every
            // language table, so a reason added without messages fails here.
            Assert.Equal("Felaktigt anrop", ResultReasonMessageDictionary.Messages[LocalLangauge.sv][ResultReason.BadRequest]);
            foreach (ResultReason reason in Enum.GetValues(typeof(ResultReason)))
                foreach (var table in ResultReasonMessageDictionary.Messages.Values)
                    Assert.False(string.IsNullOrEmpty(table[reason]), reason.ToString());
        }

        [Theory]
        [InlineData(4, "Bilder")]
        [InlineData(5, "")]
        public void DirectoryName_FollowsDocumentTypeOrder(int documentType, string expected)
        {
            // Type 4 has the name Bilder; type 5 has none and yields an empty string.
            Assert.Equal(expected, ChaosStrings.DirectoryName(documentType));
        }

        [Theory]
        [InlineData("http://h/api/", "/a/b", "http://h/api/a/b")]
        [InlineData("", "a", "a")]
        [InlineData("http://h", null, "http://h")]
        public void CombineUrls_JoinsWithOneSlash(string baseUrl, string relUrl, string expected)
        {
            // Rows: the slash shared by both sides appears once, an empty base returns the
            // relative part as is, and a null relative part returns the base.
            Assert.Equal(expected, UrlHelper.CombineUrls(baseUrl, relUrl));
        }

        [Fact]
        public void UrlHelper_FindsCommonPathAndRoundTripsBase64()
        {
            var paths = new List<string> { "content/styles/site.css", "content/Scripts/Jquery/myscript.js", "content/styles/views/home.less" };
            // Whole path segments are compared: con versus content gives an empty result, and
            // style versus styles stops at content.
            Assert.Equal("content", UrlHelper.FindCommonPath("/", paths));
            Assert.Equal("content/styles", UrlHelper.FindCommonPath("/", new List<string> { "content/styles/a.css", "content/styles/b.css" }));
            Assert.Equal("", UrlHelper.FindCommonPath("/", new List<string> { "con/a/bb/c.css", "content/a.css" }));
            Assert.Equal("content", UrlHelper.FindCommonPath("/", new List<string> { "content/style/abc.css", "content/styles/b.css" }));
            // Non-ASCII letters and query characters survive encode then decode.
            Assert.Equal("Växjö?a=1", UrlHelper.Base64DecodeString(UrlHelper.Base64EncodeString("Växjö?a=1")));
        }

        [Fact]
        public void ObservableCollectionEx_AddRangeRaisesOneReset()
        {
            var list = new ObservableCollectionEx<int>();
            var actions = new List<NotifyCollectionChangedAction>();
            list.CollectionChanged += (s, e) => actions.Add(e.Action);

            // Two Resets are expected across the two AddRange calls (the null one throwing
            // NullReferenceException), then one Add for the single Add, and the list holds 1 to 4.
            list.AddRange(new[] { 1, 2, 3 });
            Assert.Throws<NullReferenceException>(() => list.AddRange(null));
            list.Add(4);

            Assert.Equal(new[] { 1, 2, 3, 4 }, list);
            Assert.Equal(new List<NotifyCollectionChangedAction> { NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Add }, actions);
        }

        [Fact]
        public void ProgressStream_ReportsPositionOnReadAndWrite()
        {
            var reported = new List<(long, long)>();
            // Reading the 10-byte stream with a 4-byte buffer reports (4,10), (8,10), (10,10) and
            // a final (10,10) for the zero-byte read; Seek reports nothing, and writing 3 bytes at
            // 2 reports (5,10).
            var stream = new ProgressStream(new MemoryStream(new byte[10]));
            stream.OnProgressChanged += (s, e) => reported.Add((e.Position, e.Length));

            var buffer = new byte[4];
            while (stream.Read(buffer, 0, buffer.Length) > 0) { }
            stream.Seek(2, SeekOrigin.Begin);
            stream.Write(buffer, 0, 3);

            Assert.Equal(new[] { (4L, 10L), (8L, 10L), (10L, 10L), (10L, 10L), (5L, 10L) }, reported);
            Assert.Equal(5, stream.Position);
        }

        [Fact]
        public void ProgressChunkStream_SeeksAndReadsWithinItsChunk()
        {
            var data = new byte[25];
            for (int i = 0; i < data.Length; i++) data[i] = (byte)i;
            // Trace: the first Read fills buffer 5 to 14 with bytes 0 to 9 and returns 10, the
            // chunk's length; after Next, Seek(2, Begin) returns underlying position 17 and
            // Seek(3, Current) 20, Position reads 5 within the chunk, and the last 5 bytes, 20 to
            // 24, are read.
            var chunk = new ProgressChunkStream(new MemoryStream(data), 10, 5);
            var buffer = new byte[20];

            Assert.Equal(10, chunk.Read(buffer, 5, 20));
            Assert.Equal(14, buffer[14]);
            chunk.Next();
            Assert.Equal(17, chunk.Seek(2, SeekOrigin.Begin));
            Assert.Equal(20, chunk.Seek(3, SeekOrigin.Current));
            Assert.Equal(5, chunk.Position);
            Assert.Equal(5, chunk.Read(buffer, 0, 20));
            Assert.Equal(20, buffer[0]);
        }

        [Fact]
        public void StringLog_WritesSwedishLevelsAndSummary()
        {
            // The first line is the Start entry at Information; an exception's message is appended
            // after a colon, a null one adds nothing, and the fifth line counts 2 errors and 1
            // warning.
            var log = new StringLog("Start");
            log.LogWarning("Varning 1");
            log.LogError("Fel 1", new Exception("orsak"));
            log.LogError("Fel 2", null);

            var lines = log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.EndsWith(";Information;Start", lines[0]);
            Assert.EndsWith(";Varning;Varning 1", lines[1]);
            Assert.EndsWith(";Fel;Fel 1: orsak", lines[2]);
            Assert.EndsWith(";Fel;Fel 2", lines[3]);
            Assert.EndsWith(";Information;2 fel, 1 varningar", lines[4]);
        }

        [Fact]
        public void FileLog_AppendsEntriesAtOrAboveItsLevel()
        {
            // At Warning level the first message is skipped, leaving two lines; the error line
            // holds the outer and inner exception messages followed by the stack trace.
            var log = WarningFileLog.Instance;
            log.LogMessage("hoppas över");
            log.LogWarning("varning");
            log.LogError("fel", new Exception("yttre", new Exception("inre")));

            var lines = File.ReadAllLines(WarningFileLog.FilePath);
            // The file is deleted before the asserts run, so it is removed even when one fails.
            File.Delete(WarningFileLog.FilePath);
            Assert.Equal(2, lines.Length);
            Assert.Contains(";Warning;varning;Process=", lines[0]);
            Assert.Contains(";Error;fel. Exception: yttre: inre StackTrace:", lines[1]);
        }

        public class WarningFileLog : FileLog<WarningFileLog>
        {
            /// <summary>
            /// The Guid makes the path unique per run, so no earlier file contents are read back.
            /// </summary>
            public static readonly string FilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "chaos-filelog-" + Guid.NewGuid() + ".log");

            public WarningFileLog()
            {
                LogLevel = LogLevel.Warning;
                Path = FilePath;
            }
        }
    }
}
