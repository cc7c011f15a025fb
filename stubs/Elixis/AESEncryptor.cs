// Stand-in for the Elixis AESEncryptor plug-in: decrypts nothing (the game reads its plain XML files on the editor branch).
using System;

namespace Elixis
{
	public class AESEncryptor
	{
		public AESEncryptor(string key)
		{
		}

		public string Decrypt(string text)
		{
			throw new NotSupportedException("The AESEncryptor stand-in decrypts nothing; read the plain files instead.");
		}
	}
}
