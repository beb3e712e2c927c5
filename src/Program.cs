/*
 * Encrypts a single file from the command line, using the key held in PublicKeyStore.Key. Main
 * accepts exactly two arguments: the input file path, then the output path. It checks that the
 * input file exists and that the output's directory exists, then passes both paths and the key to
 * Crypto.EncryptFile. A wrong argument count prints the usage text. A failed check or an exception
 * during encryption prints a message and sets exit code 1; success sets 0.
 */
using System;
using System.IO;
using System.Linq;
using Talratix.Encryption;
using Talratix.PublicKey;

namespace TalmeRel
{

    class Program
    {
        static void Main(string[] args)
        {

            Console.WriteLine("Talratix Command Line file encryption tool\n\n");

            int intArgsCount = args.Count();            
            string strPlainTextFilePath = "";
            string strCypherFilePath = "";
            bool blnExecute = true;

            //--- Reading the arguments passed to the application at startup
            switch (intArgsCount)
            {
                // Only exactly two arguments are accepted; any other count, including zero, falls
                // to the usage branch.
                case 2:
                    strPlainTextFilePath = args[0];
                    strCypherFilePath = args[1];
                    break;

                default:
                    blnExecute = false;
                    DisplayUsage();
                    break;
            }

            
            if (blnExecute == true)
            {                
                //Validate input file path exists
                if (!File.Exists(strPlainTextFilePath))
                {
                    Console.WriteLine("Specified plaintext file path is not valid");
                    // The output check still runs after this one fails, so both error messages can
                    // print together.
                    blnExecute = false;
                }

                //Validate output directory exists
                string directory = Path.GetDirectoryName(strCypherFilePath);
                // A bare file name such as "out.bin" gives an empty directory, so the current
                // directory "." is checked instead.
                if (!Directory.Exists(directory == "" ? "." : directory))
                {
                    Console.WriteLine("Specified cypher file path is not valid");
                    blnExecute = false;
                }
            }


            if (blnExecute == true)
            {
                //--- Perform file Encryption operation
                try
                {
                    var objCrypto = new Crypto();
                    objCrypto.EncryptFile(strPlainTextFilePath, strCypherFilePath, PublicKeyStore.Key);
                    Environment.ExitCode = 0;
                }
                catch (Exception ex)
                {
                    // ex.ToString() prints the exception type, message and stack trace, not just
                    // the message.
                    Console.WriteLine("Encrypt failed: " + ex.ToString());                    
                    Environment.ExitCode = 1;
                }
            }
            else
            {
                Console.WriteLine("\nProcess Halted\n");
                Environment.ExitCode = 1;
            }
        }

        private static void DisplayUsage()
        {
            Console.WriteLine("USAGE:\n");
            Console.WriteLine("\tC:>TalmeRel <plaintextFilePath> <cypherFilePath> \n");
            Console.WriteLine("\t<plaintextFilePath> = The fully qualified path for the decrypted file\n");
            Console.WriteLine("\t<cypherFilePath> = The fully qualified path to the encrypted file\n\n");
        }
    }
}
