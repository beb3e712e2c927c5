/*
 * Tests the TalmeRel program end to end by launching its built DLL through dotnet in a temporary
 * directory. Also checks Crypto.EncryptFile directly by decrypting its output with a freshly
 * generated RSA key pair. Each test starts with a directory holding only notes.txt, so file counts
 * and relative paths resolve against a known state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Talratix.Encryption;
using Xunit;

namespace TalmeRel.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// xUnit constructs a new instance for each test, so every test gets its own temporary
        /// directory.
        /// </summary>
        private readonly string strDir = Directory.CreateTempSubdirectory().FullName;

        public ProgramTests()
        {
            File.WriteAllText(Path.Combine(strDir, "notes.txt"), "line one\nline two\n");
        }

        //--- Runs the built TalmeRel.dll in strDir as a user does
        private (int, string) Run(params string[] args)
        {
            var objInfo = new ProcessStartInfo("dotnet", args.Prepend(Path.Combine(AppContext.BaseDirectory, "TalmeRel.dll"))) { WorkingDirectory = strDir, RedirectStandardOutput = true };
            using (Process objProcess = Process.Start(objInfo))
            {
                // Reading all output before WaitForExit keeps the child process from blocking on a
                // full output pipe.
                string strOutput = objProcess.StandardOutput.ReadToEnd();
                objProcess.WaitForExit();
                return (objProcess.ExitCode, strOutput);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EncryptsAFile(bool blnBareName)
        {
            string strCypher = Path.Combine(strDir, "notes.enc");
            Assert.Equal(0, Run("notes.txt", blnBareName ? "notes.enc" : strCypher).Item1);
            // The expected size is 256 bytes of sealed key, a 16-byte IV, and the 18-byte notes
            // text padded by PKCS7 to 32 bytes.
            Assert.Equal(256 + 16 + 32, new FileInfo(strCypher).Length);
        }

        [Fact]
        public void CypherFileOpensWithThePrivateKey()
        {
            string strPlainText = Path.Combine(strDir, "notes.txt");
            string strCypher = Path.Combine(strDir, "notes.enc");
            using (RSA objRsa = RSA.Create(2048))
            using (Aes objAes = Aes.Create())
            {
                new Crypto().EncryptFile(strPlainText, strCypher, objRsa.ToXmlString(false));
                byte[] bytCypher = File.ReadAllBytes(strCypher);
                // The slices follow the written layout: bytes 0 to 255 hold the sealed AES key,
                // 256 to 271 the IV, and the rest the cypher text.
                objAes.Key = objRsa.Decrypt(bytCypher[..256], RSAEncryptionPadding.OaepSHA256);
                Assert.Equal(File.ReadAllBytes(strPlainText), objAes.DecryptCbc(bytCypher[272..], bytCypher[256..272]));
            }
        }

        [Fact]
        public void WrongArgumentCountShowsUsage()
        {
            (int intExit, string strOutput) = Run("notes.txt");
            Assert.Equal(1, intExit);
            Assert.Contains("USAGE:", strOutput);
            Assert.Contains("Process Halted", strOutput);
        }

        [Theory]
        [InlineData("missing/notes.enc")]
        [InlineData("")]
        public void RefusesMissingPaths(string strCypher)
        {
            (int intExit, string strOutput) = Run("missing.txt", strCypher);
            Assert.Equal(1, intExit);
            Assert.Contains("Specified plaintext file path is not valid", strOutput);
            Assert.Contains("Specified cypher file path is not valid", strOutput);
            // Only notes.txt remains, so neither invalid path led to a file being written.
            Assert.Single(Directory.GetFiles(strDir));
        }

        [Fact]
        public void ReportsAFailedEncryption()
        {
            (int intExit, string strOutput) = Run("notes.txt", strDir + "/");
            Assert.Equal(1, intExit);
            Assert.Contains("Encrypt failed: System.", strOutput);
        }
    }
}
