/*
 * Tests MD5Code: a file hashes to lowercase hex, a missing file raises exactly Exception with a
 * fixed message prefix, and decrypt with the same key reverses encrypt.
 */
using System;
using System.IO;
using Xunit;

namespace ADGoMaster.Tests
{
    public class MD5CodeTests
    {
        [Fact]
        public void GetMD5HashFromFile_GivesTheContentsMD5()
        {
            string file = Path.GetTempFileName();
            // WriteAllText writes UTF-8 without a byte order mark, so the file holds exactly the
            // bytes of abc.
            File.WriteAllText(file, "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new MD5Code().GetMD5HashFromFile(file));
            File.Delete(file);
        }

        [Fact]
        public void GetMD5HashFromFile_MissingFileThrows()
        {
            Exception ex = Assert.Throws<Exception>(() => new MD5Code().GetMD5HashFromFile(Guid.NewGuid().ToString()));
            Assert.StartsWith("GetMD5HashFromFile() fail,error:", ex.Message);
        }

        [Fact]
        public void Decrypt_UndoesEncrypt()
        {
            MD5Code code = new MD5Code();
            Assert.Equal("更新abc", code.decrypt(code.encrypt("更新abc", 7), 7));
        }
    }
}
