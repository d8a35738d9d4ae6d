/*
 * Provides a DES encrypt and decrypt pair that share one key-normalising rule and a fixed IV, plus
 * the application root path with a trailing slash. Encode and AppPath read HttpContext.Current, so
 * they work only inside a request.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DragonWebControls
{
	public class Common
	{
		private const string IV= "DragonDe";
		public Common()
		{
		}
		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="data">加密内容</param>
		/// <param name="Key">密钥</param>
		/// <returns></returns>
		public static string Encode(string data, string Key)
		{
			if(Key.Length==0) 
			{
				return string.Empty;
			}
			else 
			{
				// DES needs an 8-byte key, so longer keys are cut to their first 8 characters and
				// shorter ones are padded with 'A'; for example, "abc" becomes "abcAAAAA".
				if(Key.Length >= 8) 
				{
					Key = Key.Substring(0, 8);
				}
				else 
				{
					Key += new String('A', 8 - Key.Length);
				}
				byte[] bytesOfKey = Encoding.ASCII.GetBytes(Key);
				byte[] bytesOfIV = Encoding.ASCII.GetBytes(IV);
				DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
				MemoryStream stream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateEncryptor(bytesOfKey, bytesOfIV), CryptoStreamMode.Write);
				StreamWriter writer = new StreamWriter(cryptoStream);
				writer.Write(data);
				writer.Flush();
				// The writer flush must come first so that all text reaches the crypto stream
				// before the final padded block is written.
				cryptoStream.FlushFinalBlock();
				writer.Flush();
				// GetBuffer can be longer than the data, so only stream.Length bytes are
				// Base64-encoded, and the result is then URL-encoded.
				return HttpContext.Current.Server.UrlEncode(Convert.ToBase64String(stream.GetBuffer(), 0, (int) stream.Length));
			}
		}
		/// <summary>
		/// 解密
		/// </summary>
		/// <param name="data">解密内容</param>
		/// <param name="Key">密钥</param>
		/// <returns></returns>
		public static string Decode(string data, string Key)
		{
			if(Key.Length==0) 
			{
				return string.Empty;
			}
			else 
			{
				if(Key.Length >= 8)
				{
					Key = Key.Substring(0, 8);
				}
				else
				{
					Key += new String('A', 8 - Key.Length);
				}
				byte[] bytesOfKey = Encoding.ASCII.GetBytes(Key);
				byte[] bytesOfIV= Encoding.ASCII.GetBytes(IV);
				byte[] byteArray;
	
				try 
				{
					// The input is parsed as raw Base64 with no URL decoding. Invalid Base64
					// yields null, while a failure while decrypting below yields an empty string.
					byteArray = Convert.FromBase64String(data);
				}
				catch 
				{
					return null;
				}
				DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
				MemoryStream stream = new MemoryStream(byteArray);
				CryptoStream cryptoStream = new CryptoStream(stream, provider.CreateDecryptor(bytesOfKey, bytesOfIV), CryptoStreamMode.Read);
				StreamReader reader = new StreamReader(cryptoStream);
				try 
				{
					return reader.ReadToEnd();
				}
				catch 
				{
					return string.Empty;
				}
			}
		}

		public static string AppPath()
		{
			string appPath =System.Web.HttpContext.Current.Request.ApplicationPath;
			// A root of "/" is returned as is; a virtual directory such as "/app" becomes "/app/".
			switch (appPath) 
			{
				case "/":
					return "/";
				default:
					return appPath+"/";
			}
		}
	}
}
