/*
 * Parses text of the form key{value}key{value} into a Hashtable. For example, "a{1}b{2}" splits on
 * '}' into "a{1", "b{2" and "", giving a=1 and b=2.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Hashtable操作に使うクラス
/// </summary>
public class HashtableHelper : ScriptableObject {
  public static Hashtable ParseStrToTable(string text, char delimline = '}', char delimval = '{')
  {
    Hashtable hashTable = new Hashtable();

    // Carriage returns, newlines and tabs are removed first, so neither keys nor values can
    // contain them.
    text = text.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);

    string[] lines = text.Split(delimline);
    if (lines.Length == 0)
      return hashTable;

    foreach (string line in lines) {
      string[] line_valset = line.Split(delimval);
      // Pieces that do not split into exactly two parts are dropped, such as the empty trailing
      // piece or a value that contains '{'. A repeated key keeps its last value.
      if (line_valset.Length == 2) {
        hashTable[line_valset[0]] = line_valset[1];
      }
    }

    return hashTable;
  }
}
