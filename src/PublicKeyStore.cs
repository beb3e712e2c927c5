/*
 * Holds a fixed RSA public key as an XML RSAKeyValue string with Modulus and Exponent elements,
 * the form Crypto.EncryptFile reads through RSA.FromXmlString to seal each file's AES key.
 */
namespace Talratix.PublicKey
{
    public static class PublicKeyStore
    {
        //--- The recipient's RSA 2048-bit public key
        public const string Key = "<RSAKeyValue><Modulus>wROzswKDohv5AB/Tp5OGBXI7vyDd4nsqvp/4wkSa6ES50xm9Pfo6yBkITBkSPXyJfVuku5V/zMMCur5unAl0RAh0USV/q4MST64Q5AfSzqZYvmveyUaRm1uQHqfwPFF2ogm92wgCEuPJvux7YKtFaWosVVk1yWXBh5bs+ouWZt5cIVvdvvFW28LQBfLm+WyK90F1Lai4iSfcLo8/B2MiDX0+DXy2+8hr9DhcEIe2UcW0cTmQdenQjck3yv0MBxc7tN4KCXlfTtacfswKGC6E3rQwK+aoDI4bMHzA1LD5oqL04akGOzDV5LAKwgBncYWMBgMHldbWwWe1NahJ92WmNw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
    }
}
