/*
 * Serializes objects with MessagePack and saves or loads them as files under the app's persistent
 * data folder. Load returns null when the file is absent, and otherwise returns the unpacked
 * object, which the caller casts to the type it asked for.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using MsgPack;
using UnityEngine;

public class MsgPackHelper {
  private static byte[] DesKey;
  private static byte[] DesIV;

  static MsgPackHelper() {
    TripleDESCryptoServiceProvider tDES = new TripleDESCryptoServiceProvider();
    DesKey = tDES.Key;
    DesIV = tDES.IV;
  }

  /// <summary>
  /// A new ObjectPacker is made for each call, so no packer state is kept between calls.
  /// </summary>
  public static byte[] Pack(System.Object value) {
    var packer = new ObjectPacker();
    return packer.Pack(value);
  }

  /// <summary>
  /// 現在のデータをファイルとして保存する
  /// </summary>
  public static void Save(string path, System.Object value) {
    byte[] bytes = Pack(value);

    // The path is joined to the persistent data folder with "/", and any existing file at that
    // path is overwritten.
    File.WriteAllBytes(Application.persistentDataPath + "/" + path, bytes);

    Debug.Log("Saved MsgPack " + Application.persistentDataPath + "/" + path);
  }

  public static object UnPack(byte[] bytes, Type type) {
    var packer = new ObjectPacker();

    return packer.Unpack(type, bytes);
  }

  /// <summary>
  /// ファイル保存されているデータを読み込む
  /// </summary>
  public static object Load(string path, Type type) {
    // A missing file gives null rather than an exception, so callers can treat null as no saved
    // data yet.
    if (!File.Exists(Application.persistentDataPath + "/" + path)) {
      return null;
    }

    byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + path);
    Debug.Log("Loaded MsgPack " + Application.persistentDataPath + "/" + path);

    return UnPack(bytes, type);
  }
}
