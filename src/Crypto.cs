using System.IO;
using System.Security.Cryptography;

namespace Talratix.Encryption
{
    public class Crypto
    {
        public void EncryptFile(string strPlainTextFilePath, string strCypherFilePath, string strPublicKeyXml)
        {
            //--- A fresh AES-256 key and IV for each file
            using (Aes objAes = Aes.Create())
            using (RSA objRsa = RSA.Create())
            {
                objAes.KeySize = 256;

                //--- Seal the AES key with the public key
                objRsa.FromXmlString(strPublicKeyXml);
                byte[] bytSealedKey = objRsa.Encrypt(objAes.Key, RSAEncryptionPadding.OaepSHA256);

                //--- Write the sealed key, the IV, then the AES-256-CBC (PKCS7) cypher text of the plaintext file
                using (FileStream objPlainText = File.OpenRead(strPlainTextFilePath))
                using (FileStream objCypher = File.Create(strCypherFilePath))
                {
                    objCypher.Write(bytSealedKey, 0, bytSealedKey.Length);
                    objCypher.Write(objAes.IV, 0, objAes.IV.Length);
                    using (CryptoStream objCryptoStream = new CryptoStream(objCypher, objAes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        objPlainText.CopyTo(objCryptoStream);
                    }
                }
            }
        }
    }
}
