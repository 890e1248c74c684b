/*
 * Exercises FileHelper's read and write methods with xUnit, using a fresh temporary file path for
 * each test. xUnit builds a new instance per test, so each test gets its own path, and Dispose
 * removes that file afterwards. The tests cover Base64 round trips, named text encodings matched
 * regardless of letter case, overwriting, and the exceptions thrown for bad input.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using IBM.RPA.MetaBot.File;
using Xunit;

namespace Tests
{
    public class FileHelperTests : IDisposable
    {
        /// <summary>
        /// Only a unique name is chosen here; no file exists until a test writes one.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            // File.Delete does not throw when the file is missing, so tests that never create the
            // file still dispose cleanly.
            File.Delete(path);
        }

        [Fact]
        public void GetFileContentAsBase64StringReturnsTheFileBytes()
        {
            File.WriteAllBytes(path, new byte[] { 0, 1, 254, 255 });
            // The four bytes encode to eight Base64 characters, with "==" padding the last partial
            // group.
            Assert.Equal("AAH+/w==", FileHelper.GetFileContentAsBase64String(path));
        }

        [Fact]
        public void GetFileContentAsStringReadsTheNamedEncoding()
        {
            // Encoding.GetBytes adds no byte order mark, so the reader must be told the encoding
            // by name.
            File.WriteAllBytes(path, Encoding.Unicode.GetBytes("héllo"));
            Assert.Equal("héllo", FileHelper.GetFileContentAsString(path, "Unicode"));
        }

        [Fact]
        public void WriteBase64StringToTemporaryFileWritesANewFileWithTheExtension()
        {
            string written = FileHelper.WriteBase64StringToTemporaryFile("AAH+/w==", "pdf");
            byte[] content = File.ReadAllBytes(written);
            // The file is deleted before the asserts because it is not at the instance path, so
            // Dispose would leave it behind.
            File.Delete(written);
            Assert.StartsWith(Path.GetTempPath(), written);
            Assert.EndsWith(".pdf", written);
            Assert.Equal(new byte[] { 0, 1, 254, 255 }, content);
        }

        [Fact]
        public void WriteStringToFileOverwritesTheFile()
        {
            // The old text is longer than the new one, so this checks that the file is truncated
            // and not just overwritten at the start.
            File.WriteAllText(path, "a longer old text");
            FileHelper.WriteStringToFile("new", path, "ASCII");
            Assert.Equal("new", File.ReadAllText(path));
        }

#pragma warning disable SYSLIB0001
        public static TheoryData<string, Encoding> Encodings = new TheoryData<string, Encoding>
        {
            { "ascii", Encoding.ASCII },
            { "bigEndianUNICODE", Encoding.BigEndianUnicode },
            { "Utf-7", Encoding.UTF7 },
            { "utf-8", Encoding.UTF8 },
            { "uTF-32", Encoding.UTF32 },
            { "unicode", Encoding.Unicode },
        };
#pragma warning restore SYSLIB0001

        [Theory]
        [MemberData(nameof(Encodings))]
        public void EachNameWritesThatEncodingsBytes(string name, Encoding encoding)
        {
            FileHelper.WriteStringToFile("héllo", path, name);
            // The expected bytes are the encoding's preamble followed by the text; ASCII and UTF-7
            // have an empty preamble.
            Assert.Equal(encoding.GetPreamble().Concat(encoding.GetBytes("héllo")), File.ReadAllBytes(path));
        }

        [Fact]
        public void AnUnknownEncodingNameThrowsOnReadAndWrite()
        {
            Assert.Throws<ArgumentNullException>(() => FileHelper.GetFileContentAsString(path, "Latin1"));
            Assert.Throws<ArgumentNullException>(() => FileHelper.WriteStringToFile("x", path, "Latin1"));
        }

        [Fact]
        public void InvalidBase64ThrowsFormatException()
        {
            Assert.Throws<FormatException>(() => FileHelper.WriteBase64StringToTemporaryFile("not base64!", "pdf"));
        }
    }
}
