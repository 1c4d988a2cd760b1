/*
 * Text helpers for an MD5 hex digest and for UTF-8 Base64 encoding and decoding.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;


/// <summary>
/// Base64やMd5等を行うプログラム
/// </summary>
public class StringHelper : ScriptableObject {

  /// <summary>
  /// MD5 arguments
  /// </summary>
  /// <param name="strToEncrypt">Encrypt string.</param>
  public static string MD5(string strToEncrypt)
  {
    UTF8Encoding ue = new UTF8Encoding();
    byte[] bytes = ue.GetBytes(strToEncrypt);
    // MD5CryptoServiceProviderオブジェクトを作成
    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

    // ハッシュ値を計算
    byte[] hashBytes = md5.ComputeHash(bytes);

    // byte型配列を16進数の文字列に変換
    string hashString = string.Empty;

    for (int i = 0; i < hashBytes.Length; ++i){
      // Each byte is written in lowercase hex and padded to two characters. For example, 0x0a
      // gives "a" and then "0a". The 16 MD5 bytes therefore give 32 characters, so the final
      // PadLeft does not change the result.
      hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
    }
    
    return hashString.PadLeft(32, '0');
  }

  /// <summary>
  /// Base64変換
  /// </summary>
  /// <param name="str">変換する文字列</param>
  /// <returns>変換後の文字列</returns>
  public static string ToBase64(string str){
    byte[] enStr = System.Text.Encoding.UTF8.GetBytes(str);

    return System.Convert.ToBase64String(enStr);
  }

  /// <summary>
  /// Base64を文字列に変換
  /// </summary>
  /// <param name="str">変換するBase64文字列</param>
  /// <returns>変換後の文字列</returns>
  public static string FromBase64(string str){
    // Input that is not valid Base64 makes Convert.FromBase64String throw a FormatException.
    byte[] enStr = System.Convert.FromBase64String(str);
    
    return System.Text.Encoding.UTF8.GetString(enStr);
  }


}
