/*
 * Reversibly scrambles strings: encode XORs trimmed text with the constant key, then
 * Base64-encodes its UTF-8 bytes, and decode undoes those steps in reverse order and trims the
 * result.
 */
using UnityEngine;
using System;
using System.Text;

public class EncryptManager {

	public const string KEY = @"YOUR_XOR_KEY";

	static EncryptManager instance;

	public static string decode(string text){
		byte[] textAsByte = Convert.FromBase64String(text);
		string tmp = System.Text.Encoding.UTF8.GetString(textAsByte);
		string ret = xorMessage(tmp);
		return ret.Trim();
	}

	public static string encode(string text){
		byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(xorMessage(text.Trim()));
		string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
		return returnValue;
	}

	static string xorMessage(string message)
	{
		try{
			if (message == null)
				return null;
			char[] key = KEY.ToCharArray();
			char[] msg = message.ToCharArray();
			int msgLen = msg.Length;
			int keyLen = key.Length;
			char[] newMsg = new char[msgLen];
			for (int i = 0; i < msgLen; i ++){
				// The key repeats across the message, so with a 12-character key the 13th
				// character uses key[0]. An empty key makes the modulo throw, and the catch
				// returns null.
				newMsg[i] = (char)(msg[i]^key[i % keyLen]);
			}
			
			msg = null;
			key = null;
			return new string(newMsg);
		}catch(Exception){
			return null;
		}
		
	}
}
